/*
 * Entity Framework Core migration that adds a non-nullable boolean IsCompanyAdmin column to the
 * Identity_Users table.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200930142254_AddIsCompanyAdminToUser")]
    public partial class AddIsCompanyAdminToUser : Migration
    {
        /// <summary>
        /// Runs when the migration is applied forward.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of false fills it for rows that already
            // exist.
            migrationBuilder.AddColumn<bool>(
                name: "IsCompanyAdmin",
                table: "Identity_Users",
                nullable: false,
                defaultValue: false);
        }
    }
}
