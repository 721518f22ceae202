// <auto‐generated />
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200930143307_FixProjectCalculationToSiteAndSubSectionRelation")]
    public partial class FixProjectCalculationToSiteAndSubSectionRelation : Migration
    {
        /// <summary>
        /// Moves the link between the two tables: instead of each ProjectCalculation pointing at a
        /// SiteAndSubSection, each SiteAndSubSection now points at at most one ProjectCalculation,
        /// and three release flags are added to ProjectCalculations.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // These deletes empty the affected tables before the relation is turned around, so no
            // rows are left holding links in the old direction; the data is lost, and Down does
            // not bring it back.
            migrationBuilder.Sql("delete from ProjectCalculationUsers");
            migrationBuilder.Sql("delete from TradeSelections");
            migrationBuilder.Sql("delete from OwnerSections");
            migrationBuilder.Sql("delete from GCSections");
            migrationBuilder.Sql("delete from FactorySections");
            // ProjectCalculations has to be emptied before SiteAndSubSections, because its
            // Restrict foreign key blocks deleting a SiteAndSubSection that is still referenced.
            migrationBuilder.Sql("delete from ProjectCalculations");
            migrationBuilder.Sql("delete from SiteAndSubSections");

            // The constraint comes off first because the index and column it uses cannot be
            // dropped while it still refers to them.
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculations_SiteAndSubSections_SiteAndSubSectionId",
                table: "ProjectCalculations");

            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculations_SiteAndSubSectionId",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "SiteAndSubSectionId",
                table: "ProjectCalculations");

            // Nullable, so a SiteAndSubSection can exist without a calculation.
            migrationBuilder.AddColumn<Guid>(
                name: "ProjectCalculationId",
                table: "SiteAndSubSections",
                nullable: true);

            // The default of false fills rows that already exist, and inserts that leave the value
            // out; with the table just emptied, in practice only the latter.
            migrationBuilder.AddColumn<bool>(
                name: "ReleaseResultsToFactory",
                table: "ProjectCalculations",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReleaseResultsToGC",
                table: "ProjectCalculations",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReleaseResultsToOwner",
                table: "ProjectCalculations",
                nullable: false,
                defaultValue: false);

            // The unique index makes the link one-to-one: two SiteAndSubSections cannot hold the
            // same ProjectCalculationId.
            migrationBuilder.CreateIndex(
                name: "IX_SiteAndSubSections_ProjectCalculationId",
                table: "SiteAndSubSections",
                column: "ProjectCalculationId",
                unique: true);

            // With Restrict, deleting a ProjectCalculation fails while any SiteAndSubSection still
            // references it.
            migrationBuilder.AddForeignKey(
                name: "FK_SiteAndSubSections_ProjectCalculations_ProjectCalculationId",
                table: "SiteAndSubSections",
                column: "ProjectCalculationId",
                principalTable: "ProjectCalculations",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Undoes Up in reverse order: the new constraint, index and columns go before the old
        /// column is restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_SiteAndSubSections_ProjectCalculations_ProjectCalculationId",
                table: "SiteAndSubSections");

            migrationBuilder.DropIndex(
                name: "IX_SiteAndSubSections_ProjectCalculationId",
                table: "SiteAndSubSections");

            migrationBuilder.DropColumn(
                name: "ProjectCalculationId",
                table: "SiteAndSubSections");

            migrationBuilder.DropColumn(
                name: "ReleaseResultsToFactory",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "ReleaseResultsToGC",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "ReleaseResultsToOwner",
                table: "ProjectCalculations");

            // char(36) holds a Guid in its 36-character text form, for example 8-4-4-4-12 hex
            // digits with hyphens.
            migrationBuilder.AddColumn<string>(
                name: "SiteAndSubSectionId",
                table: "ProjectCalculations",
                type: "char(36)",
                nullable: true);

            // This index is not unique, so in the old shape several calculations could share one
            // SiteAndSubSection.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculations_SiteAndSubSectionId",
                table: "ProjectCalculations",
                column: "SiteAndSubSectionId");

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculations_SiteAndSubSections_SiteAndSubSectionId",
                table: "ProjectCalculations",
                column: "SiteAndSubSectionId",
                principalTable: "SiteAndSubSections",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
