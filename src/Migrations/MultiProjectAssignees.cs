/*
 * Creates ProjectAssignees, which links users to projects one row per pairing under its own Guid
 * Id, so a project can have several assigned users and a user several projects. Both foreign keys
 * cascade, so deleting a user or a project removes its assignment rows. No unique constraint
 * covers the pair ProjectId and UserId, so the table itself does not reject a second row for the
 * same pairing.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210318213634_MultiProjectAssignees")]
    public partial class MultiProjectAssignees : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ProjectAssignees",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false),
                    ProjectId = table.Column<Guid>(type: "char(36)", nullable: false),
                    UserId = table.Column<Guid>(type: "char(36)", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed by a separate Id rather than by the pair of foreign keys.
                    table.PrimaryKey("PK_ProjectAssignees", x => x.Id);
                    // Cascade: deleting a user removes all of that user's assignments.
                    table.ForeignKey(
                        name: "FK_ProjectAssignees_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a project removes all of its assignments.
                    table.ForeignKey(
                        name: "FK_ProjectAssignees_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes each foreign key column on its own, for lookups from either side.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectAssignees_ProjectId",
                table: "ProjectAssignees",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_ProjectAssignees_UserId",
                table: "ProjectAssignees",
                column: "UserId");
        }
    }
}
