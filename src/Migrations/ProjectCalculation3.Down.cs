/*
 * Returns the database schema to its state before the ProjectCalculation3 migration when EF Core
 * rolls it back. GCSections holds value groups, each split into Value, UpdatedAt, UpdatedBy and
 * PropertyBluePrintId columns, with an index and a foreign key to PropertyBluePrints. Rollback
 * removes four groups entirely, renames the RFIsPerSub group back to WeeklyGCBudget and drops
 * TradeSelections. Steps follow dependency order: constraints go before the indexes and columns
 * they rest on, and the kept foreign key returns only once its column has its final name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalculation3 : Migration
    {
        /// <summary>
        /// EF Core runs this when migrating back past this migration; every object name must match
        /// the database exactly, or the generated statement fails.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys go first, because the indexes and columns dropped further down belong
            // to these constraints.
            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_HoursPerBid_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_BidsPerSub_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_CostPerFRI_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_CostPerHour_PropertyBluePrintId",
                table: "GCSections");

            // RFIsPerSub keeps its columns, but its constraint is dropped so the column can be
            // renamed and the key recreated under the WeeklyGCBudget name below.
            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_RFIsPerSub_PropertyBluePrintId",
                table: "GCSections");

            // Dropping the table removes its own indexes and keys with it, so none are listed
            // separately.
            migrationBuilder.DropTable(name: "TradeSelections");
                
            // Only four indexes are dropped; the RFIsPerSub index is renamed further down instead.
            migrationBuilder.DropIndex(
                name: "IX_GCSections_HoursPerBid_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropIndex(
                name: "IX_GCSections_BidsPerSub_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropIndex(
                name: "IX_GCSections_CostPerFRI_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropIndex(
                name: "IX_GCSections_CostPerHour_PropertyBluePrintId",
                table: "GCSections");

            // Each of the four removed groups loses all four of its columns, so the values and
            // audit data stored in them are lost on rollback.
            migrationBuilder.DropColumn(
                name: "HoursPerBid_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "HoursPerBid_UpdatedAt",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "HoursPerBid_UpdatedBy",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "HoursPerBid_Value",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "BidsPerSub_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "BidsPerSub_UpdatedAt",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "BidsPerSub_UpdatedBy",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "BidsPerSub_Value",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerFRI_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerFRI_UpdatedAt",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerFRI_UpdatedBy",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerFRI_Value",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerHour_PropertyBluePrintId",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerHour_UpdatedAt",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerHour_UpdatedBy",
                table: "GCSections");

            migrationBuilder.DropColumn(
                name: "CostPerHour_Value",
                table: "GCSections");

            // Renaming rather than dropping keeps the existing RFIsPerSub values, which end up
            // under the WeeklyGCBudget columns.
            migrationBuilder.RenameColumn(
                name: "RFIsPerSub_Value",
                table: "GCSections",
                newName: "WeeklyGCBudget_Value");

            migrationBuilder.RenameColumn(
                name: "RFIsPerSub_UpdatedBy",
                table: "GCSections",
                newName: "WeeklyGCBudget_UpdatedBy");

            migrationBuilder.RenameColumn(
                name: "RFIsPerSub_UpdatedAt",
                table: "GCSections",
                newName: "WeeklyGCBudget_UpdatedAt");

            migrationBuilder.RenameColumn(
                name: "RFIsPerSub_PropertyBluePrintId",
                table: "GCSections",
                newName: "WeeklyGCBudget_PropertyBluePrintId");

            // The index is renamed, not rebuilt, so it keeps covering the renamed
            // PropertyBluePrintId column.
            migrationBuilder.RenameIndex(
                name: "IX_GCSections_RFIsPerSub_PropertyBluePrintId",
                table: "GCSections",
                newName: "IX_GCSections_WeeklyGCBudget_PropertyBluePrintId");

            // The tilde marks a name EF Core shortened to the provider's identifier length limit;
            // it must stay identical to what the database holds. Restrict blocks deleting a
            // PropertyBluePrints row while a GCSections row still refers to it.
            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_WeeklyGCBudget_PropertyBluePri~",
                table: "GCSections",
                column: "WeeklyGCBudget_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
