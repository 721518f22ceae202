/*
 * Adds a required decimal Value column to the Projects table as an Entity Framework Core migration
 * for ObroLinDbContext.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201203195256_AddValueToProject")]
    public partial class AddValueToProject : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows get 0 so the non-nullable column can be added; precision 65 with scale
            // 30 leaves 35 digits before the decimal point.
            migrationBuilder.AddColumn<decimal>(
                name: "Value",
                table: "Projects",
                type: "decimal(65,30)",
                nullable: false,
                defaultValue: 0m);
        }
    }

}
