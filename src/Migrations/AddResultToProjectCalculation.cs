/*
 * Moves the database schema forward by adding three nullable floating-point result columns to
 * ProjectCalculations and changing the declared type of EntityViews.OperationType, and moves it
 * back again. Up drops the four EntityViews foreign keys and the two unique indexes that include
 * OperationType. It then makes the column changes and re-adds the same four keys unchanged. Down
 * mirrors that sequence: drop the keys, drop the columns, restore the old varchar type, recreate
 * the unique indexes, then re-add the keys. EF Core finds the class through the DbContext
 * attribute and applies it in the order of its migration id.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201209121713_AddResultToProjectCalculation")]
    public partial class AddResultToProjectCalculation : Migration
    {
        /// <summary>
        /// Applies the forward change; EF Core runs these operations in the order written, so each
        /// drop must come before the change that depends on it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The four foreign keys are removed first and restored at the end with identical
            // columns, principals and Restrict delete rule, so their net change is nil; only the
            // index and column changes in between have lasting effect.
            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews");

            // Both composite unique indexes cover OperationType, so they are dropped before that
            // column is altered; after Up, nothing enforces one row per Date, item and operation
            // type.
            migrationBuilder.DropIndex(
                name: "IX_EntityViews_Date_DetailItemId_OperationType",
                table: "EntityViews");

            migrationBuilder.DropIndex(
                name: "IX_EntityViews_Date_EngineeringProposalId_OperationType",
                table: "EntityViews");

            // Nullable doubles keep existing ProjectCalculations rows valid: those rows receive
            // NULL rather than 0, so code reading these results must handle NULL for rows that
            // existed before this migration.
            migrationBuilder.AddColumn<double>(
                name: "CalculationResult_TotalAcceleratedRevenue",
                table: "ProjectCalculations",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "CalculationResult_TotalAnticipatedTimeSavings",
                table: "ProjectCalculations",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "CalculationResult_TotalCostSaving",
                table: "ProjectCalculations",
                nullable: true);

            // No type argument is given, so the provider's default mapping for a string column
            // replaces the old varchar(255) utf8mb4; the column stays non-nullable.
            migrationBuilder.AlterColumn<string>(
                name: "OperationType",
                table: "EntityViews",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "varchar(255) CHARACTER SET utf8mb4",
                oldNullable: false);

            // Re-adds the keys with Restrict, so deleting a referenced DetailItems,
            // EngineeringProposals, ProductQuotes or Projects row fails while any EntityViews row
            // still points at it.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews",
                column: "DetailItemId",
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews",
                column: "ProductQuoteId",
                principalTable: "ProductQuotes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverses Up; the three result columns and any values stored in them are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The keys are dropped again so the column type can be restored and the indexes
            // rebuilt while no constraint is in place.
            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews");

            // Dropping the columns discards every stored result value; running Up again brings the
            // columns back only as NULL.
            migrationBuilder.DropColumn(
                name: "CalculationResult_TotalAcceleratedRevenue",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "CalculationResult_TotalAnticipatedTimeSavings",
                table: "ProjectCalculations");

            migrationBuilder.DropColumn(
                name: "CalculationResult_TotalCostSaving",
                table: "ProjectCalculations");

            // Restores varchar(255) utf8mb4 before the indexes are recreated, since both include
            // this column; any value longer than 255 characters written since Up cannot fit the
            // restored type.
            migrationBuilder.AlterColumn<string>(
                name: "OperationType",
                table: "EntityViews",
                type: "varchar(255) CHARACTER SET utf8mb4",
                nullable: false,
                oldClrType: typeof(string));

            // With unique set to true, this step fails if rows added since Up share a combination,
            // for example two views with the same Date, DetailItemId 7 and the same OperationType.
            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_Date_DetailItemId_OperationType",
                table: "EntityViews",
                columns: new[] { "Date", "DetailItemId", "OperationType" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_EntityViews_Date_EngineeringProposalId_OperationType",
                table: "EntityViews",
                columns: new[] { "Date", "EngineeringProposalId", "OperationType" },
                unique: true);

            // Restores the same four keys with Restrict, leaving the EntityViews constraints as
            // they were before Up.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_DetailItems_DetailItemId",
                table: "EntityViews",
                column: "DetailItemId",
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_EngineeringProposals_EngineeringProposalId",
                table: "EntityViews",
                column: "EngineeringProposalId",
                principalTable: "EngineeringProposals",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_ProductQuotes_ProductQuoteId",
                table: "EntityViews",
                column: "ProductQuoteId",
                principalTable: "ProductQuotes",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntityViews_Projects_ProjectId",
                table: "EntityViews",
                column: "ProjectId",
                principalTable: "Projects",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
