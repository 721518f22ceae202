/*
 * An Entity Framework Core migration for ObroLinDbContext that adds an optional text column to the
 * Projects table, and removes it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201102162537_NewIframeInProject")]
    public partial class NewIframeInProject : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing project rows need no default value. Values are
            // capped at 1024 characters.
            migrationBuilder.AddColumn<string>(
                name: "PanelTicketDirectoryIFrame",
                table: "Projects",
                maxLength: 1024,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "PanelTicketDirectoryIFrame",
                table: "Projects");
        }
    }
}
