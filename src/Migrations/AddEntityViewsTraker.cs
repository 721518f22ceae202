/*
 * Rolls back an Entity Framework Core migration for ObroLinDbContext by dropping the EntityViews
 * table, and the Migration attribute's id sets its place in the context's migration order.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201208103015_AddEntityViewsTraker")]
    public partial class AddEntityViewsTraker : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every row stored in it.
            migrationBuilder.DropTable(
                name: "EntityViews");
        }
    }
}
