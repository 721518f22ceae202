/*
 * Schema migration that replaces the boolean column FirstTimeAcceptance on EngineeringProposals
 * with AcceptedOnce, and restores the old column on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210326011623_NewEngineeringProposalField2")]
    public partial class NewEngineeringProposalField2 : Migration
    {
        /// <summary>
        /// The old column is dropped before the new one is added, so its stored values are not
        /// copied over and every existing row gets AcceptedOnce set to false.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "FirstTimeAcceptance",
                table: "EngineeringProposals");

            migrationBuilder.AddColumn<bool>(
                name: "AcceptedOnce",
                table: "EngineeringProposals",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Undoes Up in mirror order, so the restored FirstTimeAcceptance values also all start at
        /// false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AcceptedOnce",
                table: "EngineeringProposals");

            // The column type is given explicitly as tinyint(1), the usual MySQL storage for a
            // bool.
            migrationBuilder.AddColumn<bool>(
                name: "FirstTimeAcceptance",
                table: "EngineeringProposals",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);
        }
    }
}
