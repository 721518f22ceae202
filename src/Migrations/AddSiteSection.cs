/*
 * Creates and removes one MySQL table, SiteAndSubSections, which holds site-level estimating
 * inputs tied to a project calculation. Up builds the table with a Guid key, audit columns and an
 * auto-numbered SerialNumber. It then adds 21 groups of four nullable columns, where each group
 * holds a value, the blueprint it came from, and who last changed it and when. Each group's
 * blueprint column gets a foreign key to PropertyBluePrints and a plain index, while the link to
 * ProjectCalculations gets a unique index. Down undoes all of this with a single table drop.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddSiteSection : Migration
    {
        /// <summary>
        /// Builds the schema in one pass: first the table with its columns and constraints, then
        /// the 22 indexes, which can only be added once the table exists. No rows are inserted, so
        /// the table starts empty and data in other tables is untouched.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is a Guid stored as char(36), which fits its hyphenated text form of 32 hex
            // digits plus 4 hyphens. CreationDate is the only required audit column, and
            // datetime(6) keeps microseconds. In each prefixed group, _PropertyBluePrintId is
            // varchar(255), _UpdatedBy is longtext and _UpdatedAt is datetime(6). _Value is int
            // for six groups (both crew sizes, crane picks, crane hours, mobilization days, panels
            // per truck) and double for the other 15. Every group column is nullable, so a row can
            // be saved with any input still unset. The bounded varchar is what lets the blueprint
            // IDs carry indexes and foreign keys, which MySQL cannot put on a whole longtext
            // column.
            migrationBuilder.CreateTable(
                name: "SiteAndSubSections",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false),
                    CreatedBy = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    ModificationDate = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ModifiedBy = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    TraditionalEstimatedCostPerSQFT_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    TraditionalEstimatedCostPerSQFT_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    TraditionalEstimatedCostPerSQFT_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    TraditionalEstimatedCostPerSQFT_Value = table.Column<double>(type: "double", nullable: true),
                    CrewSizeForTraditionalInstall_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CrewSizeForTraditionalInstall_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CrewSizeForTraditionalInstall_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CrewSizeForTraditionalInstall_Value = table.Column<int>(type: "int", nullable: true),
                    CranePicksPerHour_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CranePicksPerHour_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CranePicksPerHour_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CranePicksPerHour_Value = table.Column<int>(type: "int", nullable: true),
                    CraneHoursPerDay_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CraneHoursPerDay_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CraneHoursPerDay_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CraneHoursPerDay_Value = table.Column<int>(type: "int", nullable: true),
                    MobilizationAndDemobilizationDaysRequired_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    MobilizationAndDemobilizationDaysRequired_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    MobilizationAndDemobilizationDaysRequired_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    MobilizationAndDemobilizationDaysRequired_Value = table.Column<int>(type: "int", nullable: true),
                    CrewSizeToInstallPrefabricatedPanels_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CrewSizeToInstallPrefabricatedPanels_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CrewSizeToInstallPrefabricatedPanels_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CrewSizeToInstallPrefabricatedPanels_Value = table.Column<int>(type: "int", nullable: true),
                    StateOnsiteLaborHourOverMH_Burdened_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    StateOnsiteLaborHourOverMH_Burdened_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    StateOnsiteLaborHourOverMH_Burdened_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    StateOnsiteLaborHourOverMH_Burdened_Value = table.Column<double>(type: "double", nullable: true),
                    StateOnsiteLaborWCRate_Traditional_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    StateOnsiteLaborWCRate_Traditional_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    StateOnsiteLaborWCRate_Traditional_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    StateOnsiteLaborWCRate_Traditional_Value = table.Column<double>(type: "double", nullable: true),
                    StateOnsiteLaborWCRate_Prefab_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    StateOnsiteLaborWCRate_Prefab_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    StateOnsiteLaborWCRate_Prefab_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    StateOnsiteLaborWCRate_Prefab_Value = table.Column<double>(type: "double", nullable: true),
                    ScaffoldingCostPerSQFT_AZ_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ScaffoldingCostPerSQFT_AZ_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ScaffoldingCostPerSQFT_AZ_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    ScaffoldingCostPerSQFT_AZ_Value = table.Column<double>(type: "double", nullable: true),
                    ScaffoldingCostPerSQFT_CA_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ScaffoldingCostPerSQFT_CA_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ScaffoldingCostPerSQFT_CA_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    ScaffoldingCostPerSQFT_CA_Value = table.Column<double>(type: "double", nullable: true),
                    ScaffoldingMobilization_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ScaffoldingMobilization_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ScaffoldingMobilization_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    ScaffoldingMobilization_Value = table.Column<double>(type: "double", nullable: true),
                    ScaffoldingDeMobilization_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ScaffoldingDeMobilization_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ScaffoldingDeMobilization_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    ScaffoldingDeMobilization_Value = table.Column<double>(type: "double", nullable: true),
                    TrucksRequiredPer1000SQFTofExterior_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    TrucksRequiredPer1000SQFTofExterior_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    TrucksRequiredPer1000SQFTofExterior_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    TrucksRequiredPer1000SQFTofExterior_Value = table.Column<double>(type: "double", nullable: true),
                    PanelsPerTruck_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    PanelsPerTruck_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    PanelsPerTruck_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    PanelsPerTruck_Value = table.Column<int>(type: "int", nullable: true),
                    AveWeatherDelayPerMonth_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    AveWeatherDelayPerMonth_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    AveWeatherDelayPerMonth_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    AveWeatherDelayPerMonth_Value = table.Column<double>(type: "double", nullable: true),
                    SiteWasteFactor_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    SiteWasteFactor_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    SiteWasteFactor_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    SiteWasteFactor_Value = table.Column<double>(type: "double", nullable: true),
                    SiteWastePer1000SQFT_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    SiteWastePer1000SQFT_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    SiteWastePer1000SQFT_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    SiteWastePer1000SQFT_Value = table.Column<double>(type: "double", nullable: true),
                    CYPerDumpster_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CYPerDumpster_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CYPerDumpster_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CYPerDumpster_Value = table.Column<double>(type: "double", nullable: true),
                    CostPerDumpster_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CostPerDumpster_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    CostPerDumpster_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    CostPerDumpster_Value = table.Column<double>(type: "double", nullable: true),
                    MaterialCostTotalJob_PropertyBluePrintId = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    MaterialCostTotalJob_UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    MaterialCostTotalJob_UpdatedBy = table.Column<string>(type: "longtext", nullable: true),
                    MaterialCostTotalJob_Value = table.Column<double>(type: "double", nullable: true),
                    ProjectCalculationId = table.Column<Guid>(type: "char(36)", nullable: true)
                },
                constraints: table =>
                {
                    // The Guid Id is the primary key; SerialNumber is a separate numeric handle
                    // and plays no part in this key.
                    table.PrimaryKey("PK_SiteAndSubSections", x => x.Id);
                    // MySQL requires an AUTO_INCREMENT column to be part of a key, and
                    // SerialNumber is not the primary key, so this unique constraint is what
                    // allows the IdentityColumn strategy above. Without it the CREATE TABLE
                    // statement would be rejected. The AK_ prefix marks an alternate key, so other
                    // tables can reference a row by its serial number as well as by Id.
                    table.UniqueConstraint("AK_SiteAndSubSections_SerialNumber", x => x.SerialNumber);
                    // Links a section to its project calculation. The column is nullable, so a row
                    // may exist with no link at all. Restrict makes the database refuse to delete
                    // a ProjectCalculations row while a section still points at it, so the section
                    // must be deleted or unlinked first. Together with the unique index created
                    // further down, a calculation has at most one section.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_ProjectCalculations_ProjectCalculationId",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // From here on, each group's _PropertyBluePrintId gets a foreign key to
                    // PropertyBluePrints.Id, and all of them use Restrict, so a blueprint still
                    // referenced by any group cannot be deleted. A NULL ID is not checked. Names
                    // ending in ~ were cut to MySQL's 64-character identifier limit, so a later
                    // migration that drops or changes one of these keys must use the exact
                    // shortened name.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_TraditionalEstimatedCo~",
                        column: x => x.TraditionalEstimatedCostPerSQFT_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the int-valued crew size for a traditional
                    // install.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CrewSizeForTraditional~",
                        column: x => x.CrewSizeForTraditionalInstall_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of crane picks per hour, an int value; the name
                    // is cut at 64 characters.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CranePicksPerHour_Prop~",
                        column: x => x.CranePicksPerHour_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of crane hours per day, another int value.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CraneHoursPerDay_Prope~",
                        column: x => x.CraneHoursPerDay_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the int count of mobilization and
                    // demobilization days; only a prefix of the long column name survives in the
                    // key name.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_MobilizationAndDemobil~",
                        column: x => x.MobilizationAndDemobilizationDaysRequired_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the int crew size for installing
                    // prefabricated panels.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CrewSizeToInstallPrefa~",
                        column: x => x.CrewSizeToInstallPrefabricatedPanels_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the burdened onsite labor hour value, stored
                    // as a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_StateOnsiteLaborHourOv~",
                        column: x => x.StateOnsiteLaborHourOverMH_Burdened_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cut to 64 characters, this name and the one for the _Prefab group below
                    // would both end in "StateOnsiteLaborWCRate~". To keep them distinct, this one
                    // takes the suffix "~1". Because "~1" uses two characters, one more letter is
                    // dropped, giving "WCRat~1" and still exactly 64 characters.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_StateOnsiteLaborWCRat~1",
                        column: x => x.StateOnsiteLaborWCRate_Traditional_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the prefab WC rate; this is the plain "~"
                    // twin of the "~1" name above.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_StateOnsiteLaborWCRate~",
                        column: x => x.StateOnsiteLaborWCRate_Prefab_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the AZ scaffolding cost per square foot, a
                    // double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_ScaffoldingCostPerSQFT~",
                        column: x => x.ScaffoldingCostPerSQFT_AZ_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Gets the "~1" suffix for the same reason as the WC rate pair: the AZ and CA
                    // names collide once cut. Here "ScaffoldingCostPerSQF~1" is one letter shorter
                    // than the AZ key's "ScaffoldingCostPerSQFT~".
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_ScaffoldingCostPerSQF~1",
                        column: x => x.ScaffoldingCostPerSQFT_CA_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the scaffolding mobilization value, a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_ScaffoldingMobilizatio~",
                        column: x => x.ScaffoldingMobilization_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the scaffolding demobilization value; its
                    // name stays distinct from the mobilization key because the cut falls after
                    // the differing letters.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_ScaffoldingDeMobilizat~",
                        column: x => x.ScaffoldingDeMobilization_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of trucks required per 1000 square feet of
                    // exterior, a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_TrucksRequiredPer1000S~",
                        column: x => x.TrucksRequiredPer1000SQFTofExterior_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of panels per truck, one of the six int-valued
                    // groups.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_PanelsPerTruck_Propert~",
                        column: x => x.PanelsPerTruck_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the average weather delay per month, a
                    // double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_AveWeatherDelayPerMont~",
                        column: x => x.AveWeatherDelayPerMonth_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of the site waste factor, a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_SiteWasteFactor_Proper~",
                        column: x => x.SiteWasteFactor_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of site waste per 1000 square feet; its name is
                    // cut before the shared suffix.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_SiteWastePer1000SQFT_P~",
                        column: x => x.SiteWastePer1000SQFT_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of cubic yards per dumpster, a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CYPerDumpster_Property~",
                        column: x => x.CYPerDumpster_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Guards the blueprint source of cost per dumpster, a double.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_CostPerDumpster_Proper~",
                        column: x => x.CostPerDumpster_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Last of the 21 blueprint keys; it guards the source of the total job
                    // material cost.
                    table.ForeignKey(
                        name: "FK_SiteAndSubSections_PropertyBluePrints_MaterialCostTotalJob_P~",
                        column: x => x.MaterialCostTotalJob_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This unique index is what enforces one section per calculation, so inserting a
            // second row for the same ProjectCalculationId fails with a duplicate-key error. MySQL
            // allows many NULLs in a unique index, so any number of unlinked rows can coexist.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ProjectCalculationId",
                table: "SiteAndSubSections",
                column: "ProjectCalculationId",
                unique: true);

            // From here on the blueprint indexes are non-unique, since several sections, or
            // several groups in one row, may point at the same blueprint. They serve lookups from
            // a blueprint to its sections and the check the database runs for Restrict when a
            // blueprint is deleted. Long names are cut with ~ as on the foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_TraditionalEstimatedCostPerSQFT_PropertyB~",
                table: "SiteAndSubSections",
                column: "TraditionalEstimatedCostPerSQFT_PropertyBluePrintId");

            // Index backing the traditional-install crew size key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CrewSizeForTraditionalInstall_PropertyBlu~",
                table: "SiteAndSubSections",
                column: "CrewSizeForTraditionalInstall_PropertyBluePrintId");

            // Index backing the crane picks key; this name fits within 64 characters, so it is not
            // cut.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CranePicksPerHour_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "CranePicksPerHour_PropertyBluePrintId");

            // Index backing the crane hours key; it is also short enough to stay uncut.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CraneHoursPerDay_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "CraneHoursPerDay_PropertyBluePrintId");

            // Index backing the mobilization days key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_MobilizationAndDemobilizationDaysRequired~",
                table: "SiteAndSubSections",
                column: "MobilizationAndDemobilizationDaysRequired_PropertyBluePrintId");

            // Index backing the prefabricated panel crew size key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CrewSizeToInstallPrefabricatedPanels_Prop~",
                table: "SiteAndSubSections",
                column: "CrewSizeToInstallPrefabricatedPanels_PropertyBluePrintId");

            // Index backing the burdened labor hour key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_StateOnsiteLaborHourOverMH_Burdened_Prope~",
                table: "SiteAndSubSections",
                column: "StateOnsiteLaborHourOverMH_Burdened_PropertyBluePrintId");

            // Index backing the traditional WC rate key. Unlike the foreign key names, the two WC
            // rate index names differ before the cut, so neither needs a "~1" suffix.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_StateOnsiteLaborWCRate_Traditional_Proper~",
                table: "SiteAndSubSections",
                column: "StateOnsiteLaborWCRate_Traditional_PropertyBluePrintId");

            // Index backing the prefab WC rate key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_StateOnsiteLaborWCRate_Prefab_PropertyBlu~",
                table: "SiteAndSubSections",
                column: "StateOnsiteLaborWCRate_Prefab_PropertyBluePrintId");

            // Index backing the AZ scaffolding cost key; its name is distinct from the CA index
            // because the state code falls before the cut.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ScaffoldingCostPerSQFT_AZ_PropertyBluePri~",
                table: "SiteAndSubSections",
                column: "ScaffoldingCostPerSQFT_AZ_PropertyBluePrintId");

            // Index backing the CA scaffolding cost key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ScaffoldingCostPerSQFT_CA_PropertyBluePri~",
                table: "SiteAndSubSections",
                column: "ScaffoldingCostPerSQFT_CA_PropertyBluePrintId");

            // Index backing the scaffolding mobilization key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ScaffoldingMobilization_PropertyBluePrint~",
                table: "SiteAndSubSections",
                column: "ScaffoldingMobilization_PropertyBluePrintId");

            // Index backing the scaffolding demobilization key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ScaffoldingDeMobilization_PropertyBluePri~",
                table: "SiteAndSubSections",
                column: "ScaffoldingDeMobilization_PropertyBluePrintId");

            // Index backing the trucks per 1000 square feet key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_TrucksRequiredPer1000SQFTofExterior_Prope~",
                table: "SiteAndSubSections",
                column: "TrucksRequiredPer1000SQFTofExterior_PropertyBluePrintId");

            // Index backing the panels per truck key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_PanelsPerTruck_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "PanelsPerTruck_PropertyBluePrintId");

            // Index backing the weather delay key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_AveWeatherDelayPerMonth_PropertyBluePrint~",
                table: "SiteAndSubSections",
                column: "AveWeatherDelayPerMonth_PropertyBluePrintId");

            // Index backing the site waste factor key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_SiteWasteFactor_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "SiteWasteFactor_PropertyBluePrintId");

            // Index backing the site waste per 1000 square feet key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_SiteWastePer1000SQFT_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "SiteWastePer1000SQFT_PropertyBluePrintId");

            // Index backing the cubic yards per dumpster key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CYPerDumpster_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "CYPerDumpster_PropertyBluePrintId");

            // Index backing the cost per dumpster key.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_CostPerDumpster_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "CostPerDumpster_PropertyBluePrintId");

            // Index backing the material cost key; this is the last step of Up.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_MaterialCostTotalJob_PropertyBluePrintId",
                table: "SiteAndSubSections",
                column: "MaterialCostTotalJob_PropertyBluePrintId");
        }

        /// <summary>
        /// Reverses Up so the schema returns to its state before this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and the foreign keys it declares, so no
            // separate drop calls are needed. All stored rows are lost. The drop fails if a
            // foreign key in another table still points into this one.
            migrationBuilder.DropTable("SiteAndSubSections");
        }
    }
}
