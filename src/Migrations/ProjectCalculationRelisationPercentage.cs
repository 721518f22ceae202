/*
 * Entity Framework Core migration that adds a required double column RealizationPercentage to
 * ProjectCalculations and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210106225743_ProjectCalculationRelisationPercentage")]
    public partial class ProjectCalculationRelisationPercentage : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table are filled with 100.0.
            migrationBuilder.AddColumn<double>(
                name: "RealizationPercentage",
                table: "ProjectCalculations",
                nullable: false,
                defaultValue: 100.0); 
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        { 
            // Dropping the column discards every stored percentage, so a rollback loses that data.
            migrationBuilder.DropColumn(
                name: "RealizationPercentage",
                table: "ProjectCalculations");
        }
    }
}
