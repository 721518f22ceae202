/*
 * Adds four audit columns to the Identity_Users table when the migration is applied and drops the
 * same four when it is reverted, so the two methods mirror each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;
using System;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201126044822_AddIHasAuditToUsers")]
    public partial class AddIHasAuditToUsers : Migration
    {
        /// <summary>
        /// Rows that already exist get NULL in the three nullable columns, and the two name columns
        /// are capped at 255 characters.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "CreatedBy",
                table: "Identity_Users",
                maxLength: 255,
                nullable: true);

            // Because this column is non-nullable, existing rows need a value, so each gets 1
            // January of year 1 at midnight with Unspecified kind, which equals DateTime.MinValue.
            migrationBuilder.AddColumn<DateTime>(
                name: "CreationDate",
                table: "Identity_Users",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<DateTime>(
                name: "ModificationDate",
                table: "Identity_Users",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ModifiedBy",
                table: "Identity_Users",
                maxLength: 255,
                nullable: true);
        }

        /// <summary>
        /// Dropping the columns discards any audit data stored in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CreatedBy",
                table: "Identity_Users");

            migrationBuilder.DropColumn(
                name: "CreationDate",
                table: "Identity_Users");

            migrationBuilder.DropColumn(
                name: "ModificationDate",
                table: "Identity_Users");

            migrationBuilder.DropColumn(
                name: "ModifiedBy",
                table: "Identity_Users");
        }
    }
}
