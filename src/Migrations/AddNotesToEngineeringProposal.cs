/*
 * Entity Framework Core migration that adds an optional Notes text column of up to 1024 characters
 * to the EngineeringProposals table, and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

#nullable disable

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210310072602_AddNotesToEngineeringProposal")]
    public partial class AddNotesToEngineeringProposal : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no default value.
            migrationBuilder.AddColumn<string>(
                name: "Notes",
                table: "EngineeringProposals",
                maxLength: 1024,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any notes already stored in it.
            migrationBuilder.DropColumn(
                name: "Notes",
                table: "EngineeringProposals");
        }
    }
}
