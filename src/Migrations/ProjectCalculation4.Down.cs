/*
 * Rolls this migration back by dropping the FactorySections table when Entity Framework reverts
 * the schema.
 */
using Portals.ObroLin.Infrastructure.EntityFramework;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalculation4 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every row stored in it, so a rollback loses that
            // data.
            migrationBuilder.DropTable(
                name: "FactorySections");
        }
    }
}
