/*
 * An Entity Framework Core migration that reshapes the GCSections table and adds a TradeSelections
 * table. The WeeklyGCBudget column group is renamed in place to RFIsPerSub, so its stored data
 * carries over. Four new column groups are added: HoursPerBid, BidsPerSub, CostPerFRI and
 * CostPerHour. TradeSelections is created with links to GCSections and PropertyBluePrints. The
 * steps run in a required order: the old foreign key is dropped, columns are renamed and added,
 * the table is created, then indexes are built and every foreign key is attached last, once the
 * columns they reference exist.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200925090701_ProjectCalculation3")]
    public partial class ProjectCalculation3 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint on the old blueprint column is removed before the rename so it can be
            // recreated under the RFIsPerSub name at the end. The name must match the existing
            // constraint exactly, including its trailing tilde, or the drop fails.
            migrationBuilder.DropForeignKey(
                name: "FK_GCSections_PropertyBluePrints_WeeklyGCBudget_PropertyBluePri~",
                table: "GCSections");

            // Renaming instead of dropping and re-adding keeps existing rows intact. For example,
            // a row holding WeeklyGCBudget_Value 500 reads as RFIsPerSub_Value 500 afterwards.
            migrationBuilder.RenameColumn(
                name: "WeeklyGCBudget_Value",
                table: "GCSections",
                newName: "RFIsPerSub_Value");

            migrationBuilder.RenameColumn(
                name: "WeeklyGCBudget_UpdatedBy",
                table: "GCSections",
                newName: "RFIsPerSub_UpdatedBy");

            migrationBuilder.RenameColumn(
                name: "WeeklyGCBudget_UpdatedAt",
                table: "GCSections",
                newName: "RFIsPerSub_UpdatedAt");

            migrationBuilder.RenameColumn(
                name: "WeeklyGCBudget_PropertyBluePrintId",
                table: "GCSections",
                newName: "RFIsPerSub_PropertyBluePrintId");

            // Only the index name changes to follow the renamed column. It still covers the same
            // column, so it is not rebuilt.
            migrationBuilder.RenameIndex(
                name: "IX_GCSections_WeeklyGCBudget_PropertyBluePrintId",
                table: "GCSections",
                newName: "IX_GCSections_RFIsPerSub_PropertyBluePrintId");

            // Each new group has the same four columns: a blueprint id (string, at most 255
            // characters, later tied to PropertyBluePrints), an update time, an updater, and a
            // value. Every column is nullable, so existing GCSections rows simply get nulls and
            // need no default.
            migrationBuilder.AddColumn<string>(
                name: "HoursPerBid_PropertyBluePrintId",
                table: "GCSections",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
                name: "HoursPerBid_UpdatedAt",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "HoursPerBid_UpdatedBy",
                table: "GCSections",
                nullable: true);

            // HoursPerBid_Value is a double, so it can hold fractions such as 1.5. The BidsPerSub,
            // CostPerFRI and CostPerHour value columns added below are int and hold whole numbers
            // only.
            migrationBuilder.AddColumn<double>(
                name: "HoursPerBid_Value",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "BidsPerSub_PropertyBluePrintId",
                table: "GCSections",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
                name: "BidsPerSub_UpdatedAt",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "BidsPerSub_UpdatedBy",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "BidsPerSub_Value",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CostPerFRI_PropertyBluePrintId",
                table: "GCSections",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
                name: "CostPerFRI_UpdatedAt",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CostPerFRI_UpdatedBy",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "CostPerFRI_Value",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CostPerHour_PropertyBluePrintId",
                table: "GCSections",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
                name: "CostPerHour_UpdatedAt",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CostPerHour_UpdatedBy",
                table: "GCSections",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "CostPerHour_Value",
                table: "GCSections",
                nullable: true);

            // Each TradeSelections row has a Guid key, audit columns, an optional GCSection link,
            // a TradeKey, and a Selection group shaped like the GCSections groups, except that its
            // value is a string of at most 255 characters. CreationDate is declared without a
            // nullable flag, so it is required.
            migrationBuilder.CreateTable(
                name: "TradeSelections",
                columns: table => new
                {
                    Id = table.Column<System.Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<System.DateTime>(),
                    GCSectionId = table.Column<System.Guid>(nullable: true),
                    ModificationDate = table.Column<System.DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    TradeKey = table.Column<string>(maxLength: 255, nullable: true),
                    Selection_PropertyBluePrintId = table.Column<string>(maxLength: 255, nullable: true),
                    Selection_UpdatedAt = table.Column<System.DateTime>(nullable: true),
                    Selection_UpdatedBy = table.Column<string>(nullable: true),
                    Selection_Value = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // The Guid Id is the only key. Nothing here stops two rows from sharing the
                    // same GCSectionId and TradeKey.
                    table.PrimaryKey("PK_TradeSelections", x => x.Id);
                    // Restrict means a GCSection cannot be deleted while any TradeSelection still
                    // points to it. Because GCSectionId is nullable, a selection may also exist
                    // with no section.
                    table.ForeignKey(
                        name: "FK_TradeSelections_GCSections_GCSectionId",
                        column: x => x.GCSectionId,
                        principalTable: "GCSections",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // This has the same Restrict rule as the GCSection link. A PropertyBluePrint
                    // referenced by any selection's Selection_PropertyBluePrintId cannot be
                    // deleted.
                    table.ForeignKey(
                        name: "FK_TradeSelections_PropertyBluePrints_Selection_PropertyBluePri~",
                        column: x => x.Selection_PropertyBluePrintId,
                        principalTable: "PropertyBluePrints",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each foreign key column gets its own index. This speeds lookups by blueprint and the
            // referential check made when a blueprint is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_GCSections_HoursPerBid_PropertyBluePrintId",
                table: "GCSections",
                column: "HoursPerBid_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_BidsPerSub_PropertyBluePrintId",
                table: "GCSections",
                column: "BidsPerSub_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_CostPerFRI_PropertyBluePrintId",
                table: "GCSections",
                column: "CostPerFRI_PropertyBluePrintId");

            migrationBuilder.CreateIndex(
                name: "IX_GCSections_CostPerHour_PropertyBluePrintId",
                table: "GCSections",
                column: "CostPerHour_PropertyBluePrintId");

            // This index supports loading all selections for one GCSection, which is the likely
            // join from the parent side.
            migrationBuilder.CreateIndex(
                name: "IX_TradeSelections_GCSectionId",
                table: "TradeSelections",
                column: "GCSectionId");

            migrationBuilder.CreateIndex(
                name: "IX_TradeSelections_Selection_PropertyBluePrintId",
                table: "TradeSelections",
                column: "Selection_PropertyBluePrintId");

            // Foreign keys are added only after their columns and indexes exist. All use Restrict,
            // so a PropertyBluePrint that any GCSections column group references cannot be
            // removed.
            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_HoursPerBid_PropertyBluePrintId",
                table: "GCSections",
                column: "HoursPerBid_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_BidsPerSub_PropertyBluePrintId",
                table: "GCSections",
                column: "BidsPerSub_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_CostPerFRI_PropertyBluePrintId",
                table: "GCSections",
                column: "CostPerFRI_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_CostPerHour_PropertyBluePrintId",
                table: "GCSections",
                column: "CostPerHour_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // This recreates the constraint dropped at the start, now named for RFIsPerSub and
            // pointing at the renamed column. Any existing non-null RFIsPerSub_PropertyBluePrintId
            // must still match a PropertyBluePrints Id, or adding this key fails.
            migrationBuilder.AddForeignKey(
                name: "FK_GCSections_PropertyBluePrints_RFIsPerSub_PropertyBluePrintId",
                table: "GCSections",
                column: "RFIsPerSub_PropertyBluePrintId",
                principalTable: "PropertyBluePrints",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
