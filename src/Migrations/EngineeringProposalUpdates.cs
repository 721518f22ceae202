/*
 * Adds a punch-count column to PanelSpecification and adds quote, schedule, fee, quote-file and
 * engineering-manager columns to EngineeringProposals, with an index and a foreign key linking the
 * manager column to Identity_Users. Down reverses every step, removing the key and index before
 * the columns they depend on.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210319181348_EngineeringProposalUpdates")]
    public partial class EngineeringProposalUpdates : Migration
    {
        /// <summary>
        /// Columns are added first because the index and foreign key at the end refer to
        /// EngineeringManagerId and need it to exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
			// Non-nullable with a default of 0, so rows already in PanelSpecification get 0 and
			// the NOT NULL column can be added to a populated table.
			migrationBuilder.AddColumn<int>(
				name: "NumberOfPunched",
				table: "PanelSpecification",
				nullable: false,
				defaultValue: 0);

			// Non-nullable, so existing proposals are filled with this fixed default date instead
			// of failing the column add.
			migrationBuilder.AddColumn<DateTime>(
                name: "DateQuoteSubmitted",
                table: "EngineeringProposals",
                nullable: false,
                defaultValue: new DateTime(2020, 10, 22, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Nullable, so existing rows simply get null and no default is needed.
            migrationBuilder.AddColumn<DateTime>(
                name: "DesignStartDate",
                table: "EngineeringProposals",
                nullable: true);

            migrationBuilder.AddColumn<decimal>(
                name: "EngineeringFee",
                table: "EngineeringProposals",
                nullable: false,
                defaultValue: 0m);

            // Nullable, so existing proposals start with no manager and still satisfy the foreign
            // key added below.
            migrationBuilder.AddColumn<Guid>(
                name: "EngineeringManagerId",
                table: "EngineeringProposals",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "FabricationStartDate",
                table: "EngineeringProposals",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "QuoteFile_Name",
                table: "EngineeringProposals",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "QuoteFile_PhysicalPath",
                table: "EngineeringProposals",
                maxLength: 255,
                nullable: true);

            // Indexes the foreign-key column so joins and the delete check against Identity_Users
            // don't scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_EngineeringProposals_EngineeringManagerId",
                table: "EngineeringProposals",
                column: "EngineeringManagerId");

            // With Restrict, deleting a user who is still referenced as an engineering manager
            // fails instead of cascading or clearing the reference.
            migrationBuilder.AddForeignKey(
                name: "FK_EngineeringProposals_Identity_Users_EngineeringManagerId",
                table: "EngineeringProposals",
                column: "EngineeringManagerId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict,
                onUpdate: ReferentialAction.NoAction);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key and index must go before the EngineeringManagerId column, because
            // the database won't drop a column they still use.
            migrationBuilder.DropForeignKey(
                name: "FK_EngineeringProposals_Identity_Users_EngineeringManagerId",
                table: "EngineeringProposals");

            migrationBuilder.DropIndex(
                name: "IX_EngineeringProposals_EngineeringManagerId",
                table: "EngineeringProposals");

	        // This column is on a separate table and has no dependents, so its place among the
	        // drops doesn't matter.
	        migrationBuilder.DropColumn(
		        name: "NumberOfPunched",
		        table: "PanelSpecification");

			migrationBuilder.DropColumn(
                name: "DateQuoteSubmitted",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "DesignStartDate",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "EngineeringFee",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "EngineeringManagerId",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "FabricationStartDate",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "QuoteFile_Name",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "QuoteFile_PhysicalPath",
                table: "EngineeringProposals");
        }
    }
}
