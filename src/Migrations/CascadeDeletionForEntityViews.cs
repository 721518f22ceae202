/*
 * Changes the delete behaviour of the four foreign keys that link the EntityViews table to
 * DetailItems, EngineeringProposals, ProductQuotes and Projects. EF Core runs Up when it applies
 * this migration and Down when it reverts it. Each method drops the four constraints and then
 * re-creates them under the same names, differing only in the referential action. Up sets Cascade
 * and Down sets Restrict.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210309220736_CascadeDeletionForEntityViews")]
    public partial class CascadeDeletionForEntityViews : Migration
    {
        /// <summary>
        /// After this runs, deleting a row from any of the four principal tables makes the database
        /// also delete every EntityViews row whose matching column holds that row's Id. For
        /// example, deleting Project 5 removes all EntityViews rows with ProjectId 5.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The four drops must all come before the adds, because each constraint is re-created
            // under its old name, and adding a key whose name still exists on the table would
            // conflict.
            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews");

            // The table, column and principal arguments are the same as before; only onDelete
            // changes, so the existing column values must still match existing Ids in the
            // principal table for the new constraint to be created.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews",
                column: "DetailItemId",
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews",
                column: "ProductQuoteId",
                principalTable: "ProductQuotes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Down reverses Up with the same drop-then-add order, so the names stay free when they are
        /// re-added.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews");

            // With Restrict, the database refuses to delete a DetailItems row while any
            // EntityViews row still references it, so those view rows must be removed first.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews",
                column: "DetailItemId",
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews",
                column: "ProductQuoteId",
                principalTable: "ProductQuotes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Projects goes back to Restrict as well, so after a revert none of the four principal
            // deletes cascades.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
