/*
 * An EF Core migration that removes the city and territory tables and replaces the user address's
 * city reference with a free-text city name. It first drops the foreign keys to Cities, then the
 * tables, then the city indexes and id columns on Requests and Identity_Users, and finally adds
 * the name column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200716010448_RemoveCitiesAndTerritories")]
    public partial class RemoveCitiesAndTerritories : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys that point at Cities must be removed before Cities is dropped, or the
            // database rejects the table drop.
            migrationBuilder.DropForeignKey(
                name: "FK_Identity_Users_Cities_Address_CityId",
                table: "Identity_Users");

            migrationBuilder.DropForeignKey(
                name: "FK_Requests_Cities_CityId",
                table: "Requests");

            migrationBuilder.DropTable(
                name: "TerritoryCities");

            migrationBuilder.DropTable(
                name: "TerritoryCounties");

            migrationBuilder.DropTable(
                name: "TerritoryCountries");

            migrationBuilder.DropTable(
                name: "TerritoryStates");

            migrationBuilder.DropTable(
                name: "Cities");

            migrationBuilder.DropTable(
                name: "Territories");

            migrationBuilder.DropIndex(
                name: "IX_Requests_CityId",
                table: "Requests");

            migrationBuilder.DropIndex(
                name: "IX_Identity_Users_Address_CityId",
                table: "Identity_Users");

            // Existing city ids are discarded rather than copied into the new name column, so the
            // stored city links are lost.
            migrationBuilder.DropColumn(
                name: "CityId",
                table: "Requests");

            migrationBuilder.DropColumn(
                name: "Address_CityId",
                table: "Identity_Users");

            // Nullable, so existing user rows get null and need no default value; names are
            // limited to 255 characters.
            migrationBuilder.AddColumn<string>(
                name: "Address_CityName",
                table: "Identity_Users",
                maxLength: 255,
                nullable: true);
        }
    }
}
