/*
 * Creates the EntityViews table, a single table for view tallies of four entity kinds told apart
 * by its Discriminator column. Each row holds a Date, a Count and an OperationType, with one
 * nullable foreign key per entity table. Unique indexes allow one row per date, entity and
 * operation for detail items and engineering proposals; quotes and projects get plain indexes
 * only. Every foreign key restricts deletion of the entity it points to.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using MySqlConnector;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddEntityViewsTraker : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // OperationType and Discriminator are required strings of up to 255 characters; the
            // four entity ids are nullable Guids stored as char(36).
            migrationBuilder.CreateTable(
                name: "EntityViews",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false),
                    Date = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Count = table.Column<int>(type: "int", nullable: false),
                    OperationType = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false),
                    Discriminator = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false),
                    DetailItemId = table.Column<Guid>(type: "char(36)", nullable: true),
                    EngineeringProposalId = table.Column<Guid>(type: "char(36)", nullable: true),
                    ProductQuoteId = table.Column<Guid>(type: "char(36)", nullable: true),
                    ProjectId = table.Column<Guid>(type: "char(36)", nullable: true)
                },
                constraints: table =>
                {
                    // Rows are keyed by their own Guid, not by date and entity.
                    table.PrimaryKey("PK_EntityViews", x => x.Id);
                    // Restrict: deleting a detail item that still has view rows is refused.
                    table.ForeignKey(
                        name: "FK_EntityViews_DetailItems_DetailItemId",
                        column: x => x.DetailItemId,
                        principalTable: "DetailItems",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: deleting an engineering proposal that still has view rows is
                    // refused.
                    table.ForeignKey(
                        name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                        column: x => x.EngineeringProposalId,
                        principalTable: "EngineeringProposals",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: deleting a product quote that still has view rows is refused.
                    table.ForeignKey(
                        name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                        column: x => x.ProductQuoteId,
                        principalTable: "ProductQuotes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: deleting a project that still has view rows is refused.
                    table.ForeignKey(
                        name: "FK_EntityViews_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // MySQL lets a unique index hold many rows whose key includes NULL, so rows of other
            // kinds, whose DetailItemId is NULL, never collide here: two project rows with the
            // same Date and OperationType both pass. Date is compared as a full datetime(6) value,
            // time of day included.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_Date_DetailItemId_OperationType",
                table: "EntityViews",
                columns: new[] { "Date", "DetailItemId", "OperationType" },
                unique: true);

            // Same rule for engineering proposals: a second row with the same Date,
            // EngineeringProposalId and OperationType is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_Date_EngineeringProposalId_OperationType",
                table: "EntityViews",
                columns: new[] { "Date", "EngineeringProposalId", "OperationType" },
                unique: true);

            // The unique index above starts with Date, so it cannot serve lookups by DetailItemId
            // alone; this one does.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_DetailItemId",
                table: "EntityViews",
                column: "DetailItemId");

            // Serves lookups by EngineeringProposalId alone, which the Date-first unique index
            // cannot.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_EngineeringProposalId",
                table: "EntityViews",
                column: "EngineeringProposalId");

            // Product quotes and projects get only these single-column indexes, so nothing here
            // enforces one row per date for them.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_ProductQuoteId",
                table: "EntityViews",
                column: "ProductQuoteId");

            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_ProjectId",
                table: "EntityViews",
                column: "ProjectId");
        }
    }
}
