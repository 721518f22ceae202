using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddSiteSection : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("SiteAndSubSections");
        }
    }
}
