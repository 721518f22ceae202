/*
 * Reverses this migration by dropping six tables one after another, which deletes every row they
 * hold.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class Version4Updates : Migration
    {

        /// <summary>
        /// Entity Framework Core runs this when the database is rolled back past this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ProductSpecifications");

            migrationBuilder.DropTable(
                name: "ProductToProductCategories");

            migrationBuilder.DropTable(
                name: "WorkInProgressReports");

            migrationBuilder.DropTable(
                name: "ProductQuotes");

            // These two go last because a table still referenced by a foreign key cannot be
            // dropped.
            migrationBuilder.DropTable(
                name: "ProductCategories");

            migrationBuilder.DropTable(
                name: "Products");
        }
    }
}
