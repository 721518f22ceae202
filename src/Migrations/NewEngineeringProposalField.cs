/*
 * Applies and reverts a schema change that adds a non-nullable boolean FirstTimeAcceptance column
 * to the EngineeringProposals table.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


// ReSharper disable once InconsistentNaming

// ReSharper disable once CheckNamespace
namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(EntityFramework.ObroLinDbContext))]
    [Migration("20210325231036_NewEngineeringProposalField")]
    public partial class NewEngineeringProposalField : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder) {
            // The column is non-nullable, so the default of false fills it on rows that already
            // exist.
            migrationBuilder.AddColumn<bool>(
                name: "FirstTimeAcceptance",
                table: "EngineeringProposals",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder) {
            // Dropping the column discards its stored values, so a later Up sets every row back to
            // false.
            migrationBuilder.DropColumn(
                name: "FirstTimeAcceptance",
                table: "EngineeringProposals");
        }
    }
}
