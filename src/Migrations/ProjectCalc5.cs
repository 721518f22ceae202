using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalc5 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculations_SiteAndSubSections_SiteAndSubSectionId",
                table: "ProjectCalculations");

            migrationBuilder.DropTable(
                name: "SiteAndSubSections");

            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculations_SiteAndSubSectionId",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "SiteAndSubSectionId",
                table: "ProjectCalculations");
        }
    }
}
