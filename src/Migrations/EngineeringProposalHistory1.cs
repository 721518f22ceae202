/*
 * Rolls this migration back by dropping the EngineeringProposalSnapshots_Drawings table and then
 * the EngineeringProposalSnapshots table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class EngineeringProposalHistory1 : Migration
    {
        /// <summary>
        /// Entity Framework Core runs this when the migration is reverted.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "EngineeringProposalSnapshots_Drawings");

            migrationBuilder.DropTable(
                name: "EngineeringProposalSnapshots");
        }
    }
}
