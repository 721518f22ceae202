/*
 * Rebuilds the OtherSections table of a MySQL database through an Entity Framework Core migration,
 * so that the link between a project calculation and its other section is reversed. Up first
 * removes the foreign key, index and column in ProjectCalculations that pointed at OtherSections.
 * It then drops the old table with all its rows and creates the table again, with a nullable
 * ProjectCalculationId pointing back at ProjectCalculations. Twelve measures are each stored as
 * four columns: a blueprint id that references PropertyBluePrints, a value, and the time and user
 * of the last update. Each blueprint id gets its own foreign key and index, and the drops must run
 * in the order shown because each removes what would block the next.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201016073103_AddOtherSection")]
    public partial class AddOtherSection : Migration
    {
        /// <summary>
        /// Runs when the database is moved forward to this migration. Nothing is copied across, so
        /// rows of the old OtherSections table and the values in ProjectCalculations.OtherSectionId
        /// are discarded rather than carried into the new table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The other section hung from ProjectCalculations.OtherSectionId until here; it is made
            // anew, keyed to its project calculation as the other sections are.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculations_OtherSections_OtherSectionId",
                table: "ProjectCalculations");

            // The foreign key has to go first, because MySQL refuses to drop an index that a
            // foreign key constraint still needs; swapping these two steps would make the
            // migration fail.
            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculations_OtherSectionId",
                table: "ProjectCalculations");

            // Only with the constraint and index gone can the column be dropped, and with it goes
            // the only link each project calculation had to its old other section row.
            migrationBuilder.DropColumn(
                name: "OtherSectionId",
                table: "ProjectCalculations");

            // Dropping the table succeeds only now that no foreign key from ProjectCalculations
            // references it. Every existing row goes with it, so after this migration each project
            // calculation starts with no other section.
            migrationBuilder.DropTable(
                name: "OtherSections");

            // Two column names exceed MySQL's 64-character identifier limit, so they are given
            // explicitly, cut to 64 characters and ending in '~'. The anonymous member keeps the
            // name without the tilde, but raw SQL and index definitions must use the database name
            // with the tilde, as the indexes at the end do. UpdatedBy columns get no maximum
            // length here, unlike the blueprint ids and CreatedBy/ModifiedBy, which are limited to
            // 255 characters.
            migrationBuilder.CreateTable(
                name: "OtherSections",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri = table.Column<string>(name: "TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri~", maxLength: 255, nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_Value = table.Column<int>(nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_UpdatedBy = table.Column<string>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TotalTrucksRequiredForPanelInstall_Value = table.Column<int>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_UpdatedBy = table.Column<string>(nullable: true),
                    TraditionalCO2Emissions_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TraditionalCO2Emissions_Value = table.Column<int>(nullable: true),
                    TraditionalCO2Emissions_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TraditionalCO2Emissions_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_UpdatedBy = table.Column<string>(nullable: true),
                    MilesFromFactoryToJobsite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MilesFromFactoryToJobsite_Value = table.Column<int>(nullable: true),
                    MilesFromFactoryToJobsite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MilesFromFactoryToJobsite_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryToSite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryToSite_Value = table.Column<int>(nullable: true),
                    FactoryToSite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryToSite_UpdatedBy = table.Column<string>(nullable: true),
                    GramsCO2PerMileSource1_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    GramsCO2PerMileSource1_Value = table.Column<int>(nullable: true),
                    GramsCO2PerMileSource1_UpdatedAt = table.Column<DateTime>(nullable: true),
                    GramsCO2PerMileSource1_UpdatedBy = table.Column<string>(nullable: true),
                    CO2GramsPerTonMile_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    CO2GramsPerTonMile_Value = table.Column<int>(nullable: true),
                    CO2GramsPerTonMile_UpdatedAt = table.Column<DateTime>(nullable: true),
                    CO2GramsPerTonMile_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property = table.Column<string>(name: "MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property~", maxLength: 255, nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_UpdatedBy = table.Column<string>(nullable: true),
                    WeightAveragePanel_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    WeightAveragePanel_Value = table.Column<double>(nullable: true),
                    WeightAveragePanel_UpdatedAt = table.Column<DateTime>(nullable: true),
                    WeightAveragePanel_UpdatedBy = table.Column<string>(nullable: true),
                    SiteWorkerCommute_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    SiteWorkerCommute_Value = table.Column<int>(nullable: true),
                    SiteWorkerCommute_UpdatedAt = table.Column<DateTime>(nullable: true),
                    SiteWorkerCommute_UpdatedBy = table.Column<string>(nullable: true),
                    ProjectCalculationId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    // Id is a Guid with no database-side value generation, so every insert must
                    // carry its own Id, while SerialNumber is filled in by MySQL as an
                    // auto-increment column.
                    table.PrimaryKey("PK_OtherSections", x => x.Id);
                    // SerialNumber must be unique, and as an alternate key it can serve as the
                    // principal key of a relationship. The unique constraint also provides the
                    // index that MySQL requires on an AUTO_INCREMENT column.
                    table.UniqueConstraint("AK_OtherSections_SerialNumber", x => x.SerialNumber);
                    // Points each row back at its project calculation. The unique index created
                    // below limits this to one row per project calculation, while the nullable
                    // column lets a row exist without one (MySQL accepts many NULLs in a unique
                    // index). Restrict makes deleting a project calculation fail while an other
                    // section row still references it, so such rows must be removed or detached
                    // first.
                    table.ForeignKey(
                        name: "FK_OtherSections_ProjectCalculations_ProjectCalculationId",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // WeightAveragePanel is the only measure whose value column is a double; the
                    // other eleven store an int. As with every blueprint link below, Restrict
                    // blocks deleting a PropertyBluePrints row that is still referenced, and a
                    // NULL id leaves the measure without a blueprint.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_WeightAveragePanel_Property~",
                        column: x => x.WeightAveragePanel_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_CO2GramsPerTonMile_Property~",
                        column: x => x.CO2GramsPerTonMile_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_FactoryToSite_PropertyBlueP~",
                        column: x => x.FactoryToSite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_GramsCO2PerMileSource1_Prop~",
                        column: x => x.GramsCO2PerMileSource1_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The lambda names the member without the tilde, and the builder maps it to
                    // the 64-character column ending in '~' declared above. This measure's column
                    // also lacks the BluePrintId ending that the other blueprint columns have.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2EmissionsW~",
                        column: x => x.MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Constraint names are also cut to 64 characters. This name and the next would
                    // read the same after truncation, so the next one ends in '~1' to stay
                    // distinct.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2Emissions_~",
                        column: x => x.MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2Emissions~1",
                        column: x => x.MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MilesFromFactoryToJobsite_P~",
                        column: x => x.MilesFromFactoryToJobsite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_SiteWorkerCommute_PropertyB~",
                        column: x => x.SiteWorkerCommute_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Uses the other tilde-ended column. The member
                    // TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri maps to the
                    // 64-character database name ending in '~' declared above.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TotalTrucksRequiredDropship~",
                        column: x => x.TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TotalTrucksRequiredForPanel~",
                        column: x => x.TotalTrucksRequiredForPanelInstall_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TraditionalCO2Emissions_Pro~",
                        column: x => x.TraditionalCO2Emissions_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Because this index is unique, the database rejects a second other section row for
            // the same project calculation. That is what makes the relation one-to-one rather than
            // one-to-many.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_ProjectCalculationId",
                table: "OtherSections",
                column: "ProjectCalculationId",
                unique: true);

            // Each blueprint foreign key column gets its own non-unique index, so many sections
            // may share one blueprint. The explicit names given here are the ones a later
            // migration has to use to drop them.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_WeightAveragePanel_PropertyBluePrintId",
                table: "OtherSections",
                column: "WeightAveragePanel_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_CO2GramsPerTonMile_PropertyBluePrintId",
                table: "OtherSections",
                column: "CO2GramsPerTonMile_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_FactoryToSite_PropertyBluePrintId",
                table: "OtherSections",
                column: "FactoryToSite_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_GramsCO2PerMileSource1_PropertyBluePrintId",
                table: "OtherSections",
                column: "GramsCO2PerMileSource1_PropertyBluePrintId");

            // Index columns are given by their database names, so this one carries its trailing
            // '~'. The index name is also cut to 64 characters and ends in '~'.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2EmissionsWorker_toPanelized_t~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property~");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2Emissions_FactoryToJobSite_Pr~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2Emissions_Traditional_Propert~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MilesFromFactoryToJobsite_PropertyBluePrintId",
                table: "OtherSections",
                column: "MilesFromFactoryToJobsite_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_SiteWorkerCommute_PropertyBluePrintId",
                table: "OtherSections",
                column: "SiteWorkerCommute_PropertyBluePrintId");

            // As with the other tilde column, the string must match the database column name
            // exactly, tilde included; otherwise MySQL reports an unknown column and the index is
            // not created.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TotalTrucksRequiredDropshipMaterailsTraditiona~",
                table: "OtherSections",
                column: "TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri~");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TotalTrucksRequiredForPanelInstall_PropertyBlu~",
                table: "OtherSections",
                column: "TotalTrucksRequiredForPanelInstall_PropertyBluePrintId");

            // Last of the twelve blueprint indexes; after it, every PropertyBluePrintId column
            // created above has both a foreign key and an index.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TraditionalCO2Emissions_PropertyBluePrintId",
                table: "OtherSections",
                column: "TraditionalCO2Emissions_PropertyBluePrintId");
        }
    }
}
