using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201016073103_AddOtherSection")]
    public partial class AddOtherSection : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
