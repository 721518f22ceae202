/*
 * Reverses this migration by dropping the OtherSections table, which deletes every row stored in
 * it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddOtherSection : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "OtherSections");
        }
    }
}
