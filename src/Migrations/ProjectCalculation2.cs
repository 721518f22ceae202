/*
 * Reshapes ProjectCalculationUsers and adds tables for editable project calculation inputs.
 * ProjectCalculationUsers trades its composite key for a new Guid Id, and UserId turns from a
 * required string into a nullable Guid; the three foreign keys on UserId are dropped first and
 * added back last with Restrict. PropertyBluePrints holds definitions, keyed by a string Id, that
 * each input in OwnerSections and GCSections points to. Each of those two section tables belongs
 * to at most one project calculation. Down undoes these changes, restoring the composite key and
 * the cascading foreign keys.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalculation2 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// The order matters: constraints on UserId go first, then the key that contains it, then
        /// the column change, and only then the new key and the constraints again.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three foreign keys all sit on UserId; they are dropped so the key and column
            // changes below run with no constraint on the column.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers");

            // Second of the three foreign keys on UserId, added back under the same name at the
            // end of Up.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers");

            // Third of the three foreign keys on UserId, also added back at the end.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers");

            // UserId is part of this key, and a primary key column cannot be nullable, so the key
            // has to go before UserId becomes nullable.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers");

            // Only the CLR type changes, to Guid, and nullability, to allowed; no store type is
            // given, so the provider's mapping for Guid decides the new column type.
            migrationBuilder.AlterColumn<Guid>(
                name: "UserId",
                table: "ProjectCalculationUsers",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "char(36)");

            // A required new column needs a value for rows already in the table, and each such row
            // gets Guid.Empty.
            migrationBuilder.AddColumn<Guid>(
                name: "Id",
                table: "ProjectCalculationUsers",
                nullable: false,
                defaultValue: Guid.Empty);

            // Id alone becomes the key, which needs distinct Id values across the existing rows.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers",
                column: "Id");

            // Created before the section tables, because their foreign keys point here. The key is
            // a string of up to 255 characters, so sections refer to blueprints by that string. No
            // store types are given, so the provider's defaults apply.
            migrationBuilder.CreateTable(
                name: "PropertyBluePrints",
                columns: table => new
                {
                    Id = table.Column<string>(maxLength: 255, nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    DataType = table.Column<string>(nullable: false),
                    DefaultValue = table.Column<string>(maxLength: 255, nullable: true),
                    IsSercetForAffiliate = table.Column<bool>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Options = table.Column<string>(nullable: true),
                    PropertyType = table.Column<string>(nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // Unlike the section tables, SerialNumber here has neither an identity
                    // annotation nor a unique constraint, so only Id is enforced.
                    table.PrimaryKey("PK_PropertyBluePrints", x => x.Id);
                });

            // Each input of an owner section is stored as four columns sharing a prefix: the
            // blueprint it follows, when and by whom it was last updated, and its value, typed per
            // input as double, int or string. All four are nullable, so an input can be wholly
            // absent. Ownership is a required string, and ProjectCalculationId is optional.
            migrationBuilder.CreateTable(
                name: "OwnerSections",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Ownership = table.Column<string>(nullable: false),
                    ProjectCalculationId = table.Column<Guid>(nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    AEFees_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    AEFees_UpdatedAt = table.Column<DateTime>(nullable: true),
                    AEFees_UpdatedBy = table.Column<string>(nullable: true),
                    AEFees_Value = table.Column<double>(nullable: true),
                    AnnualCostOfDebt_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    AnnualCostOfDebt_UpdatedAt = table.Column<DateTime>(nullable: true),
                    AnnualCostOfDebt_UpdatedBy = table.Column<string>(nullable: true),
                    AnnualCostOfDebt_Value = table.Column<double>(nullable: true),
                    AnnualCostOfEquity_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    AnnualCostOfEquity_UpdatedAt = table.Column<DateTime>(nullable: true),
                    AnnualCostOfEquity_UpdatedBy = table.Column<string>(nullable: true),
                    AnnualCostOfEquity_Value = table.Column<double>(nullable: true),
                    AvgDailyRate_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    AvgDailyRate_UpdatedAt = table.Column<DateTime>(nullable: true),
                    AvgDailyRate_UpdatedBy = table.Column<string>(nullable: true),
                    AvgDailyRate_Value = table.Column<int>(nullable: true),
                    ExteriorSkinBudget_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    ExteriorSkinBudget_UpdatedAt = table.Column<DateTime>(nullable: true),
                    ExteriorSkinBudget_UpdatedBy = table.Column<string>(nullable: true),
                    ExteriorSkinBudget_Value = table.Column<int>(nullable: true),
                    ImpactFees_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    ImpactFees_UpdatedAt = table.Column<DateTime>(nullable: true),
                    ImpactFees_UpdatedBy = table.Column<string>(nullable: true),
                    ImpactFees_Value = table.Column<double>(nullable: true),
                    LandCost_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    LandCost_UpdatedAt = table.Column<DateTime>(nullable: true),
                    LandCost_UpdatedBy = table.Column<string>(nullable: true),
                    LandCost_Value = table.Column<double>(nullable: true),
                    LoanToValue_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    LoanToValue_UpdatedAt = table.Column<DateTime>(nullable: true),
                    LoanToValue_UpdatedBy = table.Column<string>(nullable: true),
                    LoanToValue_Value = table.Column<int>(nullable: true),
                    MonthlyLeaseRate_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MonthlyLeaseRate_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MonthlyLeaseRate_UpdatedBy = table.Column<string>(nullable: true),
                    MonthlyLeaseRate_Value = table.Column<double>(nullable: true),
                    OccupancyRate_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    OccupancyRate_UpdatedAt = table.Column<DateTime>(nullable: true),
                    OccupancyRate_UpdatedBy = table.Column<string>(nullable: true),
                    OccupancyRate_Value = table.Column<int>(nullable: true),
                    OtherDevelopmentCosts_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    OtherDevelopmentCosts_UpdatedAt = table.Column<DateTime>(nullable: true),
                    OtherDevelopmentCosts_UpdatedBy = table.Column<string>(nullable: true),
                    OtherDevelopmentCosts_Value = table.Column<int>(nullable: true),
                    RevenueType_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    RevenueType_UpdatedAt = table.Column<DateTime>(nullable: true),
                    RevenueType_UpdatedBy = table.Column<string>(nullable: true),
                    RevenueType_Value = table.Column<string>(maxLength: 255, nullable: true),
                    TotalConstructionBudget_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TotalConstructionBudget_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalConstructionBudget_UpdatedBy = table.Column<string>(nullable: true),
                    TotalConstructionBudget_Value = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Sections are keyed by their own Guid; the tie to a calculation lives in
                    // ProjectCalculationId.
                    table.PrimaryKey("PK_OwnerSections", x => x.Id);
                    // MySQL needs the auto-increment SerialNumber to be indexed; this unique
                    // constraint provides that and makes it an alternate key.
                    table.UniqueConstraint("AK_OwnerSections_SerialNumber", x => x.SerialNumber);
                    // No onDelete is given, so the builder's default NoAction applies, which MySQL
                    // treats like Restrict: a calculation with an owner section cannot be deleted.
                    // ProjectCalculations must already exist for this key to be created.
                    table.ForeignKey(
                        name: "FK_OwnerSections_ProjectCalculations_ProjectCalculationId",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id");
                    // First of thirteen blueprint keys, one per owner input, all with the default
                    // delete action; AEFees holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_AEFees_PropertyBluePrintId",
                        column: x => x.AEFees_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // The name is cut with ~ to stay within MySQL's 64-character identifier limit;
                    // AnnualCostOfDebt holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_AnnualCostOfDebt_PropertyBl~",
                        column: x => x.AnnualCostOfDebt_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // AnnualCostOfEquity holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_AnnualCostOfEquity_Property~",
                        column: x => x.AnnualCostOfEquity_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // AvgDailyRate holds an int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_AvgDailyRate_PropertyBluePr~",
                        column: x => x.AvgDailyRate_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // ExteriorSkinBudget holds an int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_ExteriorSkinBudget_Property~",
                        column: x => x.ExteriorSkinBudget_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // ImpactFees holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_ImpactFees_PropertyBluePrin~",
                        column: x => x.ImpactFees_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // This name fits the 64-character limit whole, so it carries no ~; LandCost
                    // holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_LandCost_PropertyBluePrintId",
                        column: x => x.LandCost_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // LoanToValue holds an int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_LoanToValue_PropertyBluePri~",
                        column: x => x.LoanToValue_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // MonthlyLeaseRate holds a double.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_MonthlyLeaseRate_PropertyBl~",
                        column: x => x.MonthlyLeaseRate_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // OccupancyRate holds an int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_OccupancyRate_PropertyBlueP~",
                        column: x => x.OccupancyRate_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // OtherDevelopmentCosts holds an int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_OtherDevelopmentCosts_Prope~",
                        column: x => x.OtherDevelopmentCosts_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // RevenueType is the only owner input whose value is a string, of up to 255
                    // characters.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_RevenueType_PropertyBluePri~",
                        column: x => x.RevenueType_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Thirteenth and last owner blueprint key; TotalConstructionBudget holds an
                    // int.
                    table.ForeignKey(
                        name: "FK_OwnerSections_PropertyBluePrints_TotalConstructionBudget_Pro~",
                        column: x => x.TotalConstructionBudget_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                });

            // Same shape as OwnerSections: audit columns, a required Ownership, an optional
            // calculation link, an auto-numbered SerialNumber, and ten inputs of four prefixed
            // nullable columns each. ProjectState is the one string value; every other input holds
            // an int.
            migrationBuilder.CreateTable(
                name: "GCSections",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Ownership = table.Column<string>(nullable: false),
                    ProjectCalculationId = table.Column<Guid>(nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    DailyWorkingHours_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    DailyWorkingHours_UpdatedAt = table.Column<DateTime>(nullable: true),
                    DailyWorkingHours_UpdatedBy = table.Column<string>(nullable: true),
                    DailyWorkingHours_Value = table.Column<int>(nullable: true),
                    ExteriorSkinInstallDurationInWeeks_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    ExteriorSkinInstallDurationInWeeks_UpdatedAt = table.Column<DateTime>(nullable: true),
                    ExteriorSkinInstallDurationInWeeks_UpdatedBy = table.Column<string>(nullable: true),
                    ExteriorSkinInstallDurationInWeeks_Value = table.Column<int>(nullable: true),
                    MonthlyGCBudget_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MonthlyGCBudget_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MonthlyGCBudget_UpdatedBy = table.Column<string>(nullable: true),
                    MonthlyGCBudget_Value = table.Column<int>(nullable: true),
                    NumberOfUnitsOrKeys_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    NumberOfUnitsOrKeys_UpdatedAt = table.Column<DateTime>(nullable: true),
                    NumberOfUnitsOrKeys_UpdatedBy = table.Column<string>(nullable: true),
                    NumberOfUnitsOrKeys_Value = table.Column<int>(nullable: true),
                    PanelizedExteriorSkin_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    PanelizedExteriorSkin_UpdatedAt = table.Column<DateTime>(nullable: true),
                    PanelizedExteriorSkin_UpdatedBy = table.Column<string>(nullable: true),
                    PanelizedExteriorSkin_Value = table.Column<int>(nullable: true),
                    ProjectState_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectState_UpdatedAt = table.Column<DateTime>(nullable: true),
                    ProjectState_UpdatedBy = table.Column<string>(nullable: true),
                    ProjectState_Value = table.Column<string>(maxLength: 255, nullable: true),
                    TotalConstructionDurationMonths_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TotalConstructionDurationMonths_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalConstructionDurationMonths_UpdatedBy = table.Column<string>(nullable: true),
                    TotalConstructionDurationMonths_Value = table.Column<int>(nullable: true),
                    TotalGSF_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TotalGSF_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalGSF_UpdatedBy = table.Column<string>(nullable: true),
                    TotalGSF_Value = table.Column<int>(nullable: true),
                    WeeklyGCBudget_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    WeeklyGCBudget_UpdatedAt = table.Column<DateTime>(nullable: true),
                    WeeklyGCBudget_UpdatedBy = table.Column<string>(nullable: true),
                    WeeklyGCBudget_Value = table.Column<int>(nullable: true),
                    WorkingDaysOfWeek_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    WorkingDaysOfWeek_UpdatedAt = table.Column<DateTime>(nullable: true),
                    WorkingDaysOfWeek_UpdatedBy = table.Column<string>(nullable: true),
                    WorkingDaysOfWeek_Value = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by its own Guid, like OwnerSections.
                    table.PrimaryKey("PK_GCSections", x => x.Id);
                    // The same auto-increment rule applies, so SerialNumber gets its own unique
                    // constraint.
                    table.UniqueConstraint("AK_GCSections_SerialNumber", x => x.SerialNumber);
                    // Default delete action: a calculation with a GC section cannot be deleted.
                    table.ForeignKey(
                        name: "FK_GCSections_ProjectCalculations_ProjectCalculationId",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id");
                    // First of ten blueprint keys for the GC inputs, all with the default delete
                    // action.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_DailyWorkingHours_PropertyBlue~",
                        column: x => x.DailyWorkingHours_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Name cut with ~ at 64 characters; the column name itself is longer than
                    // most.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_ExteriorSkinInstallDurationInW~",
                        column: x => x.ExteriorSkinInstallDurationInWeeks_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the monthly budget input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_MonthlyGCBudget_PropertyBluePr~",
                        column: x => x.MonthlyGCBudget_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the units-or-keys input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_NumberOfUnitsOrKeys_PropertyBl~",
                        column: x => x.NumberOfUnitsOrKeys_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the panelized exterior skin input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_PanelizedExteriorSkin_Property~",
                        column: x => x.PanelizedExteriorSkin_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the string-valued project state input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_ProjectState_PropertyBluePrint~",
                        column: x => x.ProjectState_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the weekly budget input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_WeeklyGCBudget_PropertyBluePri~",
                        column: x => x.WeeklyGCBudget_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the construction duration input to its blueprint, its name again cut
                    // with ~.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_TotalConstructionDurationMonth~",
                        column: x => x.TotalConstructionDurationMonths_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Links the gross square footage input to its blueprint.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_TotalGSF_PropertyBluePrintId",
                        column: x => x.TotalGSF_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Tenth and last GC blueprint key.
                    table.ForeignKey(
                        name: "FK_GCSections_PropertyBluePrints_WorkingDaysOfWeek_PropertyBlue~",
                        column: x => x.WorkingDaysOfWeek_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                });

            // Three indexes, all on UserId, each named for one of the three foreign keys added
            // back at the end of Up.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_UserId",
                table: "ProjectCalculationUsers",
                column: "UserId");

            // Same column as the index above, under the name that pairs with the UserId1 foreign
            // key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_UserId1",
                table: "ProjectCalculationUsers",
                column: "UserId");

            // Same column again, paired by name with the UserId2 foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_UserId2",
                table: "ProjectCalculationUsers",
                column: "UserId");

            // One index per owner blueprint column, matching the thirteen foreign keys declared
            // with the table.
            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_AEFees_PropertyBluePrintId",
                table: "OwnerSections",
                column: "AEFees_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_AnnualCostOfDebt_PropertyBluePrintId",
                table: "OwnerSections",
                column: "AnnualCostOfDebt_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_AnnualCostOfEquity_PropertyBluePrintId",
                table: "OwnerSections",
                column: "AnnualCostOfEquity_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_AvgDailyRate_PropertyBluePrintId",
                table: "OwnerSections",
                column: "AvgDailyRate_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_ExteriorSkinBudget_PropertyBluePrintId",
                table: "OwnerSections",
                column: "ExteriorSkinBudget_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_ImpactFees_PropertyBluePrintId",
                table: "OwnerSections",
                column: "ImpactFees_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_LandCost_PropertyBluePrintId",
                table: "OwnerSections",
                column: "LandCost_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_LoanToValue_PropertyBluePrintId",
                table: "OwnerSections",
                column: "LoanToValue_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_MonthlyLeaseRate_PropertyBluePrintId",
                table: "OwnerSections",
                column: "MonthlyLeaseRate_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_OccupancyRate_PropertyBluePrintId",
                table: "OwnerSections",
                column: "OccupancyRate_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_OtherDevelopmentCosts_PropertyBluePrintId",
                table: "OwnerSections",
                column: "OtherDevelopmentCosts_PropertyBluePrintId");

            // Unique, so at most one owner section refers to a given calculation; MySQL lets any
            // number of rows hold NULL here, so sections without a calculation are unlimited.
            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_ProjectCalculationId",
                table: "OwnerSections",
                column: "ProjectCalculationId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_RevenueType_PropertyBluePrintId",
                table: "OwnerSections",
                column: "RevenueType_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OwnerSections_TotalConstructionBudget_PropertyBluePrintId",
                table: "OwnerSections",
                column: "TotalConstructionBudget_PropertyBluePrintId");

            // One index per GC blueprint column, matching its ten foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_GCSections_DailyWorkingHours_PropertyBluePrintId",
                table: "GCSections",
                column: "DailyWorkingHours_PropertyBluePrintId");

            // Name cut with ~ at 64 characters, like the matching foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_GCSections_ExteriorSkinInstallDurationInWeeks_PropertyBluePr~",
                table: "GCSections",
                column: "ExteriorSkinInstallDurationInWeeks_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_MonthlyGCBudget_PropertyBluePrintId",
                table: "GCSections",
                column: "MonthlyGCBudget_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_NumberOfUnitsOrKeys_PropertyBluePrintId",
                table: "GCSections",
                column: "NumberOfUnitsOrKeys_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_PanelizedExteriorSkin_PropertyBluePrintId",
                table: "GCSections",
                column: "PanelizedExteriorSkin_PropertyBluePrintId");

            // Unique, so each calculation has at most one GC section; NULL values are not limited.
            migrationBuilder.CreateIndex(
                name: "IX_GCSections_ProjectCalculationId",
                table: "GCSections",
                column: "ProjectCalculationId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_ProjectState_PropertyBluePrintId",
                table: "GCSections",
                column: "ProjectState_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_WeeklyGCBudget_PropertyBluePrintId",
                table: "GCSections",
                column: "WeeklyGCBudget_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_TotalConstructionDurationMonths_PropertyBluePrint~",
                table: "GCSections",
                column: "TotalConstructionDurationMonths_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_TotalGSF_PropertyBluePrintId",
                table: "GCSections",
                column: "TotalGSF_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_WorkingDaysOfWeek_PropertyBluePrintId",
                table: "GCSections",
                column: "WorkingDaysOfWeek_PropertyBluePrintId");

            // The three foreign keys come back under their old names but with Restrict instead of
            // the Cascade that Down restores, so after Up a user still referenced here cannot be
            // deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Second of the three restored foreign keys on UserId, also Restrict.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Third restored foreign key on UserId, also Restrict.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Down undoes Up: constraints first, then the new tables, then the new key, column and
        /// indexes, and finally the old key and foreign keys.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys on UserId go first, because they block the key and column changes
            // that follow.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers");

            // Second foreign key on UserId, added back at the end of Down.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers");

            // Third foreign key on UserId, added back at the end of Down.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers");

            // The section tables go before PropertyBluePrints, since their foreign keys point to
            // it.
            migrationBuilder.DropTable(
                name: "GCSections");

            // Dropping the table removes its foreign keys and indexes with it.
            migrationBuilder.DropTable(
                name: "OwnerSections");

            // Dropped last of the three, once nothing refers to it.
            migrationBuilder.DropTable(
                name: "PropertyBluePrints");

            // The Id key has to go before the Id column can be dropped.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers");

            // Dropped only after the foreign keys on UserId are gone, since MySQL keeps an index a
            // foreign key still needs.
            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId",
                table: "ProjectCalculationUsers");

            // Second of the three UserId indexes created by Up.
            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId1",
                table: "ProjectCalculationUsers");

            // Third of the three UserId indexes created by Up.
            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId2",
                table: "ProjectCalculationUsers");

            // Any Id values the rows held are lost.
            migrationBuilder.DropColumn(
                name: "Id",
                table: "ProjectCalculationUsers");

            // Must come before the key is restored, because a key column cannot be nullable; a row
            // with a null UserId stops the restore.
            migrationBuilder.AlterColumn<string>(
                name: "UserId",
                table: "ProjectCalculationUsers",
                type: "char(36)",
                nullable: false,
                oldClrType: typeof(Guid),
                oldNullable: true);

            // Restores the three-column key, so each user may appear once per calculation per
            // Discriminator value: the same user and calculation under two different Discriminator
            // values make two valid rows.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers",
                columns: new[] { "UserId", "ProjectCalculationId", "Discriminator" });

            // Cascade is back: deleting a user again removes that user's rows here, and NoAction
            // applies on update.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

            // Second restored foreign key on UserId, also cascading on delete.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

            // Third restored foreign key on UserId, also cascading on delete.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

        }
    }
}
