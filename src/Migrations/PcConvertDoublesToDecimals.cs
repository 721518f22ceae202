/*
 * Converts 32 columns in six tables from the floating-point double type to decimal(65,30), so
 * their values are stored as exact base-10 numbers rather than binary approximations. Each change
 * is its own AlterColumn call that names its table and column. Because no two calls touch the same
 * column, their order carries no dependency. Thirty-one of the columns stay nullable. The last
 * one, RealizationPercentage, stays non-nullable and keeps its default of 100, restated as a
 * decimal.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210108093047_PcConvertDoublesToDecimals")]
    public partial class PcConvertDoublesToDecimals : Migration
    {
        /// <summary>
        /// Nothing reaches the database inside this method; each AlterColumn call only adds an
        /// operation to migrationBuilder, and the provider turns the collected list into SQL
        /// afterwards.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // In decimal(65,30), 65 is the total digit count and 30 of those digits sit after the
            // point, leaving at most 35 before it. A stored 1.5 becomes 1.5 followed by 29 zeros,
            // while a double above 10^35 has no representation in the new type. The old* arguments
            // record the column's previous definition on the operation next to the new one.
            migrationBuilder.AlterColumn<decimal>(
                name: "AEFees_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // With nullable and oldNullable both true, existing NULLs stay legal, so rows without
            // a value need no default during the conversion.
            migrationBuilder.AlterColumn<decimal>(
                name: "AnnualCostOfDebt_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // The generic argument decimal is the new CLR type stored on the operation, and it
            // pairs with oldClrType so both sides of the type change are described.
            migrationBuilder.AlterColumn<decimal>(
                name: "AnnualCostOfEquity_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Same conversion as the other OwnerSections columns; only the column name differs.
            migrationBuilder.AlterColumn<decimal>(
                name: "ImpactFees_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Any fractional digits beyond the 30th in an existing value cannot be kept by the new
            // type.
            migrationBuilder.AlterColumn<decimal>(
                name: "LandCost_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Last of the six OwnerSections columns converted here.
            migrationBuilder.AlterColumn<decimal>(
                name: "MonthlyLeaseRate_Value",
                table: "OwnerSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // The only column altered in GCSections.
            migrationBuilder.AlterColumn<decimal>(
                name: "HoursPerBid_Value",
                table: "GCSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // A column with this same name also exists in SiteAndSubSections. Each call targets
            // its table by name, so the two columns are converted independently.
            migrationBuilder.AlterColumn<decimal>(
                name: "CYPerDumpster_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // First of the FactorySections columns after the dumpster one; all of them follow the
            // same nullable double-to-decimal pattern.
            migrationBuilder.AlterColumn<decimal>(
                name: "FactoryCostPerManHour_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Only the storage type changes. The column name and nullability stay as they were, so
            // code reading the column by name is unaffected by its position here.
            migrationBuilder.AlterColumn<decimal>(
                name: "FactoryOutputPanelDay_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // A fractional factor such as 0.05 has only two digits after the point, well within
            // the 30 the new type keeps.
            migrationBuilder.AlterColumn<decimal>(
                name: "FactoryWasteFactor_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Like the other columns here, oldType is the database type name of the existing
            // column and oldClrType its .NET counterpart.
            migrationBuilder.AlterColumn<decimal>(
                name: "FactoryWastePer1000SQFT_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Last of the six FactorySections columns.
            migrationBuilder.AlterColumn<decimal>(
                name: "StateFactoryWCRate_Value",
                table: "FactorySections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Starts the fifteen SiteAndSubSections columns, all converted with identical
            // arguments.
            migrationBuilder.AlterColumn<decimal>(
                name: "TraditionalEstimatedCostPerSQFT_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Nullable stays true here too, so a row that never had this value keeps NULL rather
            // than gaining a zero.
            migrationBuilder.AlterColumn<decimal>(
                name: "StateOnsiteLaborHourOverMH_Burdened_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // This column and the next are converted by separate calls, so each keeps its own
            // data.
            migrationBuilder.AlterColumn<decimal>(
                name: "StateOnsiteLaborWCRate_Traditional_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "StateOnsiteLaborWCRate_Prefab_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // This column and the next differ only in their name suffix, and each is altered
            // separately.
            migrationBuilder.AlterColumn<decimal>(
                name: "ScaffoldingCostPerSQFT_AZ_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "ScaffoldingCostPerSQFT_CA_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Mobilization and demobilization values are stored in separate columns, each
            // converted on its own.
            migrationBuilder.AlterColumn<decimal>(
                name: "ScaffoldingMobilization_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "ScaffoldingDeMobilization_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // A ratio such as 0.25 fits exactly in the decimal type, whereas double could only
            // approximate many such base-10 fractions.
            migrationBuilder.AlterColumn<decimal>(
                name: "TrucksRequiredPer1000SQFTofExterior_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "AveWeatherDelayPerMonth_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Waste factor and waste per 1000 SQFT are independent columns; neither conversion
            // depends on the other.
            migrationBuilder.AlterColumn<decimal>(
                name: "SiteWasteFactor_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "SiteWastePer1000SQFT_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Same column name as in FactorySections, but this call alters the SiteAndSubSections
            // copy.
            migrationBuilder.AlterColumn<decimal>(
                name: "CYPerDumpster_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "CostPerDumpster_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // Last of the SiteAndSubSections columns.
            migrationBuilder.AlterColumn<decimal>(
                name: "MaterialCostTotalJob_Value",
                table: "SiteAndSubSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // The only column altered in OtherSections.
            migrationBuilder.AlterColumn<decimal>(
                name: "WeightAveragePanel_Value",
                table: "OtherSections",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // The first three ProjectCalculations columns are nullable, so a row whose calculation
            // result has not been set keeps NULL in each.
            migrationBuilder.AlterColumn<decimal>(
                name: "CalculationResult_TotalAcceleratedRevenue",
                table: "ProjectCalculations",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "CalculationResult_TotalAnticipatedTimeSavings",
                table: "ProjectCalculations",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            migrationBuilder.AlterColumn<decimal>(
                name: "CalculationResult_TotalCostSaving",
                table: "ProjectCalculations",
                type: "decimal(65,30)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "double",
                oldNullable: true);

            // oldNullable is omitted and defaults to false, so this column was non-nullable before
            // and remains so. The default moves from the double 100.0 to the decimal 100m, so an
            // insert that leaves the column out still gets 100, now written as a value of the
            // column's own type.
            migrationBuilder.AlterColumn<decimal>(
                name: "RealizationPercentage",
                table: "ProjectCalculations",
                type: "decimal(65,30)",
                nullable: false,
                defaultValue: 100m,
                oldClrType: typeof(double),
                oldType: "double",
                oldDefaultValue: 100.0);
        }
    }
}
