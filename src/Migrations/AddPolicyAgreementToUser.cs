/*
 * Entity Framework Core migration that adds a required boolean column to the Identity_Users table
 * in Up and removes it again in Down.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201102222340_AddPolicyAgreementToUser")]
    public partial class AddPolicyAgreementToUser : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows need a value when it is added; the
            // default of false fills them.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAgreedOn",
                table: "Identity_Users",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored value, so running Up again resets all rows
            // to false.
            migrationBuilder.DropColumn(
                name: "IsPolicyAgreedOn",
                table: "Identity_Users");
        }
    }
}
