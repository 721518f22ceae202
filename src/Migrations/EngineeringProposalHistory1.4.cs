using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class EngineeringProposalHistory1 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "EngineeringProposalSnapshots_Drawings",
                columns: table => new
                {
                    EngineeringProposalSnapshotId = table.Column<string>(maxLength: 38, nullable: false),
                    Id = table.Column<string>(maxLength: 38, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EngineeringProposalSnapshots_Drawings", x => new { x.EngineeringProposalSnapshotId, x.Id });
                    table.ForeignKey(
                        name: "FK_EngineeringProposalSnapshots_Drawings_EngineeringProposalSna~",
                        column: x => x.EngineeringProposalSnapshotId,
                        principalTable: "EngineeringProposalSnapshots",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
