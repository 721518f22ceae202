/*
 * Adds storage for snapshots of engineering proposals: EngineeringProposalSnapshots copies a
 * proposal's fields into one row per snapshot, and a child table holds each snapshot's drawings.
 * Owned values such as the quote file, engineering manager and user are flattened into columns
 * named with a prefix and an underscore. EngineeringProposalId is a required column on which this
 * migration declares no foreign key.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class EngineeringProposalHistory1 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The audit columns, CreatedBy, CreationDate, ModifiedBy and ModificationDate, sit
            // beside the copied proposal fields; Notes allows up to 1024 characters, and
            // EngineeringFee uses decimal(65,30), MySQL's largest precision and scale.
            migrationBuilder.CreateTable(
                name: "EngineeringProposalSnapshots",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false),
                    SerialNumber = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CreatedBy = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    ModificationDate = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    ModifiedBy = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    EngineeringProposalId = table.Column<Guid>(type: "char(36)", nullable: false),
                    CompanyName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    Email = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    FirstName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    LastName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    Phone = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    Status = table.Column<string>(type: "longtext", nullable: false),
                    Notes = table.Column<string>(type: "varchar(1024)", maxLength: 1024, nullable: true),
                    DateQuoteSubmitted = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    DesignStartDate = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    FabricationStartDate = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    EngineeringFee = table.Column<decimal>(type: "decimal(65,30)", nullable: false),
                    QuoteFile_Name = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    QuoteFile_PhysicalPath = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    EngineeringManager_UserId = table.Column<Guid>(type: "char(36)", nullable: true),
                    User_UserId = table.Column<Guid>(type: "char(36)", nullable: true)
                },
                constraints: table =>
                {
                    // Snapshots are keyed by their own Guid, so one proposal can have any number
                    // of them.
                    table.PrimaryKey("PK_EngineeringProposalSnapshots", x => x.Id);
                    // MySQL needs an auto-increment column to be indexed; this unique constraint
                    // provides that and makes SerialNumber an alternate key.
                    table.UniqueConstraint("AK_EngineeringProposalSnapshots_SerialNumber", x => x.SerialNumber);
                    // Identifiers are cut with a trailing ~ to stay within MySQL's 64-character
                    // limit, so renaming this key must keep that length. Restrict: a user still
                    // named as engineering manager in a snapshot cannot be deleted.
                    table.ForeignKey(
                        name: "FK_EngineeringProposalSnapshots_Identity_Users_EngineeringManag~",
                        column: x => x.EngineeringManager_UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: a user still named as a snapshot's user cannot be deleted.
                    table.ForeignKey(
                        name: "FK_EngineeringProposalSnapshots_Identity_Users_User_UserId",
                        column: x => x.User_UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes the two user columns for lookups and for their foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_EngineeringProposalSnapshots_EngineeringManager_UserId",
                table: "EngineeringProposalSnapshots",
                column: "EngineeringManager_UserId");

            migrationBuilder.CreateIndex(
                name: "IX_EngineeringProposalSnapshots_User_UserId",
                table: "EngineeringProposalSnapshots",
                column: "User_UserId");

            // Drawings are owned by a snapshot and have no identity apart from it.
            migrationBuilder.CreateTable(
                name: "EngineeringProposalSnapshots_Drawings",
                columns: table => new
                {
                    EngineeringProposalSnapshotId = table.Column<Guid>(type: "char(36)", nullable: false),
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    PhysicalPath = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // InnoDB needs an auto-increment column to be first in some index, which is
                    // why Id comes before EngineeringProposalSnapshotId in this key.
                    table.PrimaryKey("PK_EngineeringProposalSnapshots_Drawings", x => new { x.Id, x.EngineeringProposalSnapshotId });
                    // Cascade: deleting a snapshot deletes its drawings with it.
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
