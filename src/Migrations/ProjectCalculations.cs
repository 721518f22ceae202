using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalculations : Migration
    {

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("ProjectCalculationUsers");
            migrationBuilder.DropTable("ProjectCalculations");
        }
    }
}
