/*
 * Moves proposal panel specifications into a table named for their owner and adds a matching table
 * for snapshot panel specifications, with Down undoing each step in reverse order. Up first
 * detaches the existing foreign key, then renames the table, then restores the key under a name
 * that matches the new table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210325044614_EngineeringProposalHistory2")]
    public partial class EngineeringProposalHistory2 : Migration
    {
        /// <summary>
        /// Existing rows keep their data and EngineeringProposalId values; only the table and
        /// constraint names change, and deleting a proposal still deletes its specifications.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // PanelSpecification is now owned by the snapshots too: EF names each owner's table
            // <owner table>_PanelSpecifications.
            migrationBuilder.DropForeignKey(
                name: "FK_PanelSpecification_EngineeringProposals_EngineeringProposalId",
                table: "PanelSpecification");

            migrationBuilder.RenameTable(
                name: "PanelSpecification",
                newName: "EngineeringProposals_PanelSpecifications");

            // This constraint name must match the one Down drops exactly, including the trailing
            // tilde, or reverting this migration fails.
            migrationBuilder.AddForeignKey(
                name: "FK_EngineeringProposals_PanelSpecifications_EngineeringProposal~",
                table: "EngineeringProposals_PanelSpecifications",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // The helper is passed Id plus EngineeringProposalSnapshotId as the key columns and
            // the snapshot id as the foreign key column; that column is non-nullable, so every row
            // needs a snapshot.
            migrationBuilder.CreateTable(
                name: "EngineeringProposalSnapshots_PanelSpecifications",
                columns: table => new
                {
                    EngineeringProposalSnapshotId = table.Column<Guid>(type: "char(36)", nullable: false),
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    PanelType = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    GrossSquareFeet = table.Column<decimal>(type: "decimal(65,30)", nullable: false),
                    NumberOfPunched = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table => ConfigureSnapshotPanelSpecificationsConstraints(
                    table,
                    x => new { x.Id, x.EngineeringProposalSnapshotId },
                    x => x.EngineeringProposalSnapshotId));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Up creates this table last, so Down drops it first.
            migrationBuilder.DropTable(
                name: "EngineeringProposalSnapshots_PanelSpecifications");

            // The key is dropped before the rename and recreated after it, so its name again
            // matches the PanelSpecification table.
            migrationBuilder.DropForeignKey(
                name: "FK_EngineeringProposals_PanelSpecifications_EngineeringProposal~",
                table: "EngineeringProposals_PanelSpecifications");

            migrationBuilder.RenameTable(
                name: "EngineeringProposals_PanelSpecifications",
                newName: "PanelSpecification");

            migrationBuilder.AddForeignKey(
                name: "FK_PanelSpecification_EngineeringProposals_EngineeringProposalId",
                table: "PanelSpecification",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
