/*
 * Reshapes a MySQL schema through Entity Framework Core migration operations, which run in the
 * order written. Up removes the SiteAndSubSections table and creates OtherSections, which holds
 * twelve metric groups that each point at a row of PropertyBluePrints. It links
 * ProjectCalculations to OtherSections through a new nullable column. It also creates Projects and
 * EngineeringProposals, plus two child tables keyed by proposal that are deleted along with their
 * parent. Each table is created before any table that references it, and the ProjectCalculations
 * foreign key is added last, once both its column and its target table exist.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

#nullable disable

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class RemoveSiteSection : Migration
    {
        /// <summary>
        /// Each call here records one operation on migrationBuilder, and the provider turns the
        /// list into SQL in this order. Moving a step ahead of the table it references makes the
        /// generated statements fail.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its rows. Nothing here copies them into
            // OtherSections, so the new table starts empty.
            migrationBuilder.DropTable(
                name: "SiteAndSubSections");

            // Each metric is stored as four flattened columns sharing a prefix: a
            // PropertyBluePrintId reference, UpdatedAt, UpdatedBy and Value. For example,
            // SiteWorkerCommute becomes SiteWorkerCommute_PropertyBluePrintId, _UpdatedAt,
            // _UpdatedBy and _Value. Every metric column is nullable, so a row can leave any group
            // unset. Value is an int in every group except WeightAveragePanel, which is a double.
            // Where name: is passed, it sets the database column name. Those two names are 64
            // characters long, the MySQL identifier limit, and end in a tilde, so later steps must
            // use that exact spelling.
            migrationBuilder.CreateTable(
                name: "OtherSections",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CO2GramsPerTonMile_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    CO2GramsPerTonMile_UpdatedAt = table.Column<DateTime>(nullable: true),
                    CO2GramsPerTonMile_UpdatedBy = table.Column<string>(nullable: true),
                    CO2GramsPerTonMile_Value = table.Column<int>(nullable: true),
                    FactoryToSite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    FactoryToSite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    FactoryToSite_UpdatedBy = table.Column<string>(nullable: true),
                    FactoryToSite_Value = table.Column<int>(nullable: true),
                    GramsCO2PerMileSource1_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    GramsCO2PerMileSource1_UpdatedAt = table.Column<DateTime>(nullable: true),
                    GramsCO2PerMileSource1_UpdatedBy = table.Column<string>(nullable: true),
                    GramsCO2PerMileSource1_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property = table.Column<string>(name: "MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property~", maxLength: 255, nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2Emissions_FactoryToJobSite_Value = table.Column<int>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_UpdatedBy = table.Column<string>(nullable: true),
                    MetricTonnesOfCO2Emissions_Traditional_Value = table.Column<int>(nullable: true),
                    MilesFromFactoryToJobsite_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    MilesFromFactoryToJobsite_UpdatedAt = table.Column<DateTime>(nullable: true),
                    MilesFromFactoryToJobsite_UpdatedBy = table.Column<string>(nullable: true),
                    MilesFromFactoryToJobsite_Value = table.Column<int>(nullable: true),
                    SiteWorkerCommute_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    SiteWorkerCommute_UpdatedAt = table.Column<DateTime>(nullable: true),
                    SiteWorkerCommute_UpdatedBy = table.Column<string>(nullable: true),
                    SiteWorkerCommute_Value = table.Column<int>(nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri = table.Column<string>(name: "TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri~", maxLength: 255, nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_UpdatedBy = table.Column<string>(nullable: true),
                    TotalTrucksRequiredDropshipMaterailsTraditional_Value = table.Column<int>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TotalTrucksRequiredForPanelInstall_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_UpdatedBy = table.Column<string>(nullable: true),
                    TotalTrucksRequiredForPanelInstall_Value = table.Column<int>(nullable: true),
                    TraditionalCO2Emissions_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    TraditionalCO2Emissions_UpdatedAt = table.Column<DateTime>(nullable: true),
                    TraditionalCO2Emissions_UpdatedBy = table.Column<string>(nullable: true),
                    TraditionalCO2Emissions_Value = table.Column<int>(nullable: true),
                    WeightAveragePanel_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    WeightAveragePanel_UpdatedAt = table.Column<DateTime>(nullable: true),
                    WeightAveragePanel_UpdatedBy = table.Column<string>(nullable: true),
                    WeightAveragePanel_Value = table.Column<double>(nullable: true)
                },
                constraints: table =>
                {
                    // Id has no value generation annotation, so its Guid comes from the insert
                    // itself. SerialNumber is the auto-incremented value.
                    table.PrimaryKey("PK_OtherSections", x => x.Id);
                    // The alternate key makes SerialNumber unique and usable as a principal key.
                    // The identity annotation on the column gives each insert the next number,
                    // such as 1, 2, 3 on an empty table.
                    table.UniqueConstraint("AK_OtherSections_SerialNumber", x => x.SerialNumber);
                    // Twelve foreign keys follow, one per metric group, each tying a
                    // PropertyBluePrintId column to PropertyBluePrints.Id. None sets onDelete, so
                    // the migration default of no action applies. A blueprint still referenced
                    // from OtherSections cannot be deleted until the reference is cleared. A null
                    // reference is allowed because every one of these columns is nullable.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_CO2GramsPerTonMile_Property~",
                        column: x => x.CO2GramsPerTonMile_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_FactoryToSite_PropertyBlueP~",
                        column: x => x.FactoryToSite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_GramsCO2PerMileSource1_Prop~",
                        column: x => x.GramsCO2PerMileSource1_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // The column lambda uses the C# property name. The database column it maps to
                    // is the 64-character, tilde-ended name given in the column definition.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2EmissionsW~",
                        column: x => x.MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2Emissions_~",
                        column: x => x.MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // This name and the one above share the same truncated prefix. The ending ~1
                    // instead of ~ keeps the two constraint names distinct, so renaming either
                    // must keep them unique.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MetricTonnesOfCO2Emissions~1",
                        column: x => x.MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_MilesFromFactoryToJobsite_P~",
                        column: x => x.MilesFromFactoryToJobsite_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_SiteWorkerCommute_PropertyB~",
                        column: x => x.SiteWorkerCommute_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    // Like the earlier truncated column, this lambda refers to the property whose
                    // database name ends in a tilde.
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TotalTrucksRequiredDropship~",
                        column: x => x.TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TotalTrucksRequiredForPanel~",
                        column: x => x.TotalTrucksRequiredForPanelInstall_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_TraditionalCO2Emissions_Pro~",
                        column: x => x.TraditionalCO2Emissions_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OtherSections_PropertyBluePrints_WeightAveragePanel_Property~",
                        column: x => x.WeightAveragePanel_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id");
                });

            // The column is nullable because existing ProjectCalculations rows have no
            // OtherSections row to point at yet. A non-null Guid column would need a value for
            // every existing row. Its foreign key is added at the end of the method, after
            // OtherSections exists.
            migrationBuilder.AddColumn<Guid>(
                name: "OtherSectionId",
                table: "ProjectCalculations",
                nullable: true);

            // Projects reuses the audit and SerialNumber layout of OtherSections. It adds contact
            // fields, a token and up to three iframe codes of at most 1024 characters each.
            // IframeCode1 and Status are its only required text columns, so the database rejects
            // an insert that lacks either.
            migrationBuilder.CreateTable(
                name: "Projects",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    AssignedToId = table.Column<Guid>(nullable: true),
                    CompanyName = table.Column<string>(maxLength: 255, nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: true),
                    FirstName = table.Column<string>(maxLength: 255, nullable: true),
                    IframeCode1 = table.Column<string>(maxLength: 1024, nullable: false),
                    IframeCode2 = table.Column<string>(maxLength: 1024, nullable: true),
                    IframeCode3 = table.Column<string>(maxLength: 1024, nullable: true),
                    LastName = table.Column<string>(maxLength: 255, nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Phone = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Status = table.Column<string>(nullable: false),
                    Token = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Projects", x => x.Id);
                    table.UniqueConstraint("AK_Projects_SerialNumber", x => x.SerialNumber);
                    // A project may be unassigned, since AssignedToId is nullable. When set, it
                    // must match an Identity_Users.Id. With no onDelete given, a user still
                    // assigned to a project cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Projects_Identity_Users_AssignedToId",
                        column: x => x.AssignedToId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id");
                });

            // EngineeringProposals has the same contact, token and status columns as Projects, but
            // no iframe codes. It adds two optional references: UserId to Identity_Users and an
            // integer StateId to States. It must be created before the two child tables below,
            // whose foreign keys point at it.
            migrationBuilder.CreateTable(
                name: "EngineeringProposals",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    StateId = table.Column<int>(nullable: true),
                    UserId = table.Column<Guid>(nullable: true),
                    CompanyName = table.Column<string>(maxLength: 255, nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: true),
                    FirstName = table.Column<string>(maxLength: 255, nullable: true),
                    LastName = table.Column<string>(maxLength: 255, nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Phone = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Status = table.Column<string>(nullable: false),
                    Token = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EngineeringProposals", x => x.Id);
                    // As in the other tables, SerialNumber is kept unique through an alternate key
                    // and numbered by the identity strategy.
                    table.UniqueConstraint("AK_EngineeringProposals_SerialNumber", x => x.SerialNumber);
                    table.ForeignKey(
                        name: "FK_EngineeringProposals_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id");
                    // StateId is an int while the other keys here are Guids. It has to match the
                    // type of States.Id for this constraint to be created.
                    table.ForeignKey(
                        name: "FK_EngineeringProposals_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id");
                });

            // Each drawing belongs to one proposal and records a name and a path of up to 255
            // characters.
            migrationBuilder.CreateTable(
                name: "EngineeringProposals_Drawings",
                columns: table => new
                {
                    EngineeringProposalId = table.Column<Guid>(nullable: false),
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    PhysicalPath = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // The key combines the parent proposal with an auto-incremented Id, so rows
                    // are grouped under their proposal. For example, two drawings of proposal P
                    // might be stored as (P, 5) and (P, 6).
                    table.PrimaryKey("PK_EngineeringProposals_Drawings", x => new { x.EngineeringProposalId, x.Id });
                    // Cascade means deleting a proposal also deletes its drawings, so code that
                    // removes a proposal does not have to remove them first.
                    table.ForeignKey(
                        name: "FK_EngineeringProposals_Drawings_EngineeringProposals_Engineeri~",
                        column: x => x.EngineeringProposalId,
                        principalTable: "EngineeringProposals",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each panel specification belongs to one proposal and gives a panel type and its
            // gross square feet. The square feet value is a required decimal.
            migrationBuilder.CreateTable(
                name: "PanelSpecification",
                columns: table => new
                {
                    EngineeringProposalId = table.Column<Guid>(nullable: false),
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    GrossSquareFeet = table.Column<decimal>(nullable: false),
                    PanelType = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // This uses the same composite key pattern as the drawings table: the proposal
                    // Id first, then the auto-incremented row Id.
                    table.PrimaryKey("PK_PanelSpecification", x => new { x.EngineeringProposalId, x.Id });
                    // Cascade removes a proposal's panel specifications along with it, matching
                    // the drawings table.
                    table.ForeignKey(
                        name: "FK_PanelSpecification_EngineeringProposals_EngineeringProposalId",
                        column: x => x.EngineeringProposalId,
                        principalTable: "EngineeringProposals",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // These indexes cover the foreign key columns, so lookups and joins by state, user or
            // blueprint reference can use an index.
            migrationBuilder.CreateIndex(
                name: "IX_EngineeringProposals_StateId",
                table: "EngineeringProposals",
                column: "StateId");

            migrationBuilder.CreateIndex(
                name: "IX_EngineeringProposals_UserId",
                table: "EngineeringProposals",
                column: "UserId");

            // Twelve indexes follow, one per OtherSections blueprint column, each named IX_ plus
            // the table and column. Names longer than 64 characters are cut to that length and end
            // with a tilde.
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

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2Emissions_FactoryToJobSite_Pr~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2Emissions_FactoryToJobSite_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2Emissions_Traditional_Propert~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2Emissions_Traditional_PropertyBluePrintId");

            // The column argument is the database name. It must be the tilde-ended spelling from
            // the column definition, not the C# property name used in the foreign key lambda.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MetricTonnesOfCO2EmissionsWorker_toPanelized_t~",
                table: "OtherSections",
                column: "MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory_Property~");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_MilesFromFactoryToJobsite_PropertyBluePrintId",
                table: "OtherSections",
                column: "MilesFromFactoryToJobsite_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_SiteWorkerCommute_PropertyBluePrintId",
                table: "OtherSections",
                column: "SiteWorkerCommute_PropertyBluePrintId");

            // As above, this column is referred to by its truncated 64-character database name.
            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TotalTrucksRequiredDropshipMaterailsTraditiona~",
                table: "OtherSections",
                column: "TotalTrucksRequiredDropshipMaterailsTraditional_PropertyBluePri~");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TotalTrucksRequiredForPanelInstall_PropertyBlu~",
                table: "OtherSections",
                column: "TotalTrucksRequiredForPanelInstall_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_TraditionalCO2Emissions_PropertyBluePrintId",
                table: "OtherSections",
                column: "TraditionalCO2Emissions_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_OtherSections_WeightAveragePanel_PropertyBluePrintId",
                table: "OtherSections",
                column: "WeightAveragePanel_PropertyBluePrintId");

            // Indexes the new ProjectCalculations column before its foreign key is added below.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculations_OtherSectionId",
                table: "ProjectCalculations",
                column: "OtherSectionId");

            // Covers the assignment reference, so projects can be found by their assigned user
            // through an index.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_AssignedToId",
                table: "Projects",
                column: "AssignedToId");

            // Added last because it needs both the OtherSectionId column on ProjectCalculations
            // and the OtherSections table to exist. Without onDelete, an OtherSections row that a
            // calculation still points at cannot be deleted. A calculation whose OtherSectionId is
            // null simply has no link.
            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculations_OtherSections_OtherSectionId",
                table: "ProjectCalculations",
                column: "OtherSectionId",
                principalTable: "OtherSections",
                principalColumn: "Id");
        }
    }
}
