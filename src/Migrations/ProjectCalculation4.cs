/*
 * Adds the FactorySections table to the ObroLinDbContext schema on MySQL. Each row holds a Guid
 * key, audit columns, a required Ownership string, an optional link to one ProjectCalculations
 * row, and an auto-incrementing SerialNumber. Twelve factory inputs, such as crew size, waste
 * factor or working days, are each stored as four columns: Input_PropertyBluePrintId,
 * Input_UpdatedAt, Input_UpdatedBy and Input_Value. This gives every input its own value, last
 * editor and time, and a reference into PropertyBluePrints. Up builds the table with its keys and
 * foreign keys in one CreateTable call, then adds an index for each foreign key column.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200926041533_ProjectCalculation4")]
    public partial class ProjectCalculation4 : Migration
    {
        /// <summary>
        /// Runs when the migration is applied. CreateTable must come first because every
        /// CreateIndex below names FactorySections and its columns. The thirteen indexes cover the
        /// twelve PropertyBluePrintId columns plus ProjectCalculationId.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only Id, CreationDate, Ownership and SerialNumber are non-nullable, so a row can be
            // inserted with any subset of the twelve inputs filled. The Value column's type
            // follows the input: int for counts such as FactoryCrewSize, double for rates such as
            // FactoryCostPerManHour, and a string of up to 255 characters for FactoryState. Each
            // PropertyBluePrintId is a string capped at 255 characters, and MySQL requires a
            // foreign key column's type to be compatible with the PropertyBluePrints.Id column it
            // references.
            migrationBuilder.CreateTable(
                name: "FactorySections",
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
                    AveragePanelSize_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    AveragePanelSize_UpdatedAt = table.Column<DateTime>(nullable: true),
                    AveragePanelSize_UpdatedBy = table.Column<string>(nullable: true),
                    AveragePanelSize_Value = table.Column<int>(nullable: true),
                    CYPerDumpster_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    CYPerDumpster_UpdatedAt = table.Column<DateTime>(nullable: true),
                    CYPerDumpster_UpdatedBy = table.Column<string>(nullable: true),
                    CYPerDumpster_Value = table.Column<double>(nullable: true),
                    DailyWorkingHours_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    DailyWorkingHours_UpdatedAt = table.Column<DateTime>(nullable: true),
                    DailyWorkingHours_UpdatedBy = table.Column<string>(nullable: true),
                    DailyWorkingHours_Value = table.Column<int>(nullable: true),
                    FactoryCostPerManHour_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryCostPerManHour_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryCostPerManHour_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryCostPerManHour_Value = table.Column<double>(nullable: true),
                    FactoryCrewSize_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryCrewSize_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryCrewSize_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryCrewSize_Value = table.Column<int>(nullable: true),
                    FactoryOutputPanelDay_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryOutputPanelDay_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryOutputPanelDay_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryOutputPanelDay_Value = table.Column<double>(nullable: true),
                    FactoryState_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryState_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryState_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryState_Value = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryWasteFactor_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryWasteFactor_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryWasteFactor_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryWasteFactor_Value = table.Column<double>(nullable: true),
                    FactoryWastePer1000SQFT_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryWastePer1000SQFT_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryWastePer1000SQFT_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryWastePer1000SQFT_Value = table.Column<double>(nullable: true),
                    FactoryWorkingDaysPerWeek_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryWorkingDaysPerWeek_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryWorkingDaysPerWeek_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryWorkingDaysPerWeek_Value = table.Column<int>(nullable: true),
                    StateFactoryWCRate_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    StateFactoryWCRate_UpdatedAt = table.Column<DateTime>(nullable: true),
                    StateFactoryWCRate_UpdatedBy = table.Column<string>(nullable: true),
                    StateFactoryWCRate_Value = table.Column<double>(nullable: true),
                    StationsOnFactoryLine_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    StationsOnFactoryLine_UpdatedAt = table.Column<DateTime>(nullable: true),
                    StationsOnFactoryLine_UpdatedBy = table.Column<string>(nullable: true),
                    StationsOnFactoryLine_Value = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Id has no default or generation annotation here, so every insert must supply
                    // the Guid itself; SerialNumber is not the primary key.
                    table.PrimaryKey("PK_FactorySections", x => x.Id);
                    // SerialNumber is AUTO_INCREMENT through the MySql:ValueGenerationStrategy
                    // annotation, and MySQL only accepts an AUTO_INCREMENT column that is part of
                    // a key. Because Id holds the primary key, this unique alternate key gives
                    // SerialNumber that index. It also rejects a duplicate serial, for example one
                    // inserted explicitly with a number already in use.
                    table.UniqueConstraint("AK_FactorySections_SerialNumber", x => x.SerialNumber);
                    // Links a section to its ProjectCalculations row. No onDelete is given, so the
                    // default NoAction applies, and MySQL refuses to delete a ProjectCalculations
                    // row while a FactorySections row still points at it. The column is nullable,
                    // so a section with no calculation is accepted.
                    table.ForeignKey(
                        name: "FK_FactorySections_ProjectCalculations_ProjectCalculationId",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id");
                    // All twelve blueprint foreign keys share this shape: the prefix's
                    // PropertyBluePrintId column refers to PropertyBluePrints.Id with the default
                    // NoAction on delete. Their names end in ~ because the full name would exceed
                    // MySQL's 64-character identifier limit, so it is cut to 63 characters and
                    // marked. Any later migration that drops or renames one of these keys must use
                    // this exact shortened name.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_AveragePanelSize_Property~",
                        column: x => x.AveragePanelSize_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // CYPerDumpster pairs its blueprint reference with a double value, so
                    // fractional amounts are stored as given.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_CYPerDumpster_PropertyBlu~",
                        column: x => x.CYPerDumpster_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // DailyWorkingHours stores an int value, so a fractional number of hours
                    // cannot be kept in this column.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_DailyWorkingHours_Propert~",
                        column: x => x.DailyWorkingHours_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryCostPerManHour keeps a double value. Deleting the referenced
                    // blueprint row fails while this column still points at it.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryCostPerManHour_Pro~",
                        column: x => x.FactoryCostPerManHour_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryCrewSize holds an int, like AveragePanelSize, DailyWorkingHours,
                    // FactoryWorkingDaysPerWeek and StationsOnFactoryLine.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryCrewSize_PropertyB~",
                        column: x => x.FactoryCrewSize_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryOutputPanelDay is a double, so a value such as 2.5 is stored without
                    // rounding.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryOutputPanelDay_Pro~",
                        column: x => x.FactoryOutputPanelDay_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryState is the only input whose value is text, capped at 255 characters
                    // like its blueprint reference.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryState_PropertyBlue~",
                        column: x => x.FactoryState_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryWasteFactor stores a double value. A row may set this reference and
                    // leave Value null, since both columns are nullable.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryWasteFactor_Proper~",
                        column: x => x.FactoryWasteFactor_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // FactoryWastePer1000SQFT keeps a double. Its shortened key name keeps only
                    // the first letter of PropertyBluePrintId before the ~.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryWastePer1000SQFT_P~",
                        column: x => x.FactoryWastePer1000SQFT_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Here the cut falls right after the input name, so nothing of
                    // PropertyBluePrintId remains in the key name. The value is an int.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_FactoryWorkingDaysPerWeek~",
                        column: x => x.FactoryWorkingDaysPerWeek_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // StateFactoryWCRate keeps a double value and its own blueprint reference,
                    // separate from the FactoryState reference above.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_StateFactoryWCRate_Proper~",
                        column: x => x.StateFactoryWCRate_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // StationsOnFactoryLine is the last blueprint key. Each of the twelve inputs
                    // adds four columns, one foreign key here and one index below.
                    table.ForeignKey(
                        name: "FK_FactorySections_PropertyBluePrints_StationsOnFactoryLine_Pro~",
                        column: x => x.StationsOnFactoryLine_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                });

            // Gives each foreign key column a named index, so joins and the delete checks on
            // PropertyBluePrints can find matching rows without a full scan. These names stay
            // within MySQL's limit uncut; the longest, on FactoryWorkingDaysPerWeek, is exactly 64
            // characters.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_AveragePanelSize_PropertyBluePrintId",
                table: "FactorySections",
                column: "AveragePanelSize_PropertyBluePrintId");

            // Index for the CYPerDumpster blueprint reference; null references are stored in the
            // index like any other value.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_CYPerDumpster_PropertyBluePrintId",
                table: "FactorySections",
                column: "CYPerDumpster_PropertyBluePrintId");

            // Index for the DailyWorkingHours blueprint reference, non-unique, so many sections
            // may share one blueprint.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_DailyWorkingHours_PropertyBluePrintId",
                table: "FactorySections",
                column: "DailyWorkingHours_PropertyBluePrintId");

            // Index for the FactoryCostPerManHour reference, supporting lookups of every section
            // that uses a given blueprint.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryCostPerManHour_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryCostPerManHour_PropertyBluePrintId");

            // Index for the FactoryCrewSize reference.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryCrewSize_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryCrewSize_PropertyBluePrintId");

            // Index for the FactoryOutputPanelDay reference.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryOutputPanelDay_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryOutputPanelDay_PropertyBluePrintId");

            // Index for the FactoryState reference.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryState_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryState_PropertyBluePrintId");

            // Index for the FactoryWasteFactor reference.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryWasteFactor_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryWasteFactor_PropertyBluePrintId");

            // Index for the FactoryWastePer1000SQFT reference; at 62 characters its name needs no
            // shortening.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryWastePer1000SQFT_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryWastePer1000SQFT_PropertyBluePrintId");

            // Index for the FactoryWorkingDaysPerWeek reference, the name that reaches the full 64
            // characters.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_FactoryWorkingDaysPerWeek_PropertyBluePrintId",
                table: "FactorySections",
                column: "FactoryWorkingDaysPerWeek_PropertyBluePrintId");

            // Unique, so at most one section can point at a given ProjectCalculations row, making
            // the link one-to-one. MySQL unique indexes allow repeated NULLs, so two sections with
            // no calculation both insert. A second section with the same ProjectCalculationId is
            // rejected.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_ProjectCalculationId",
                table: "FactorySections",
                column: "ProjectCalculationId",
                unique: true);

            // Index for the StateFactoryWCRate reference.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_StateFactoryWCRate_PropertyBluePrintId",
                table: "FactorySections",
                column: "StateFactoryWCRate_PropertyBluePrintId");

            // Index for the StationsOnFactoryLine reference, completing one index per blueprint
            // foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_FactorySections_StationsOnFactoryLine_PropertyBluePrintId",
                table: "FactorySections",
                column: "StationsOnFactoryLine_PropertyBluePrintId");
        }
    }
}
