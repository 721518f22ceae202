/*
 * Creates a table of project calculations and a table linking users to those calculations, and
 * removes both when the migration is reverted. Up builds the calculations table first because the
 * linking table's foreign keys point at it and at Identity_Users, and indexes are added only after
 * both tables exist. Down drops the tables in the reverse order. EF Core runs Up when the database
 * is updated to this migration and Down when it is rolled back past it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200922000000_ProjectCalculations")]
    public partial class ProjectCalculations : Migration
    {
        /// <summary>
        /// Applies the schema. Each CreateTable call emits its columns, keys and foreign keys
        /// together, so any referenced table must already exist when the call runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Audit columns (creator, creation and modification data) sit beside the calculation's
            // own data. Only Id, CreationDate and SerialNumber are required.
            migrationBuilder.CreateTable(
                name: "ProjectCalculations",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatorId = table.Column<Guid>(nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn)
                },
                constraints: table =>
                {
                    // Id is a Guid with no generation annotation, so the application must supply
                    // it on insert.
                    table.PrimaryKey("PK_ProjectCalculations", x => x.Id);
                    // SerialNumber is filled by MySQL as an identity column, giving each row a
                    // sequential integer. The alternate key also lets other tables reference a
                    // calculation by this number.
                    table.UniqueConstraint("AK_ProjectCalculations_SerialNumber", x => x.SerialNumber);
                    // No onDelete is given, so the action defaults to NoAction. The database
                    // refuses to delete a user who is still recorded as the creator of a
                    // calculation. CreatorId is nullable, so a calculation may have no creator.
                    table.ForeignKey(
                        name: "FK_ProjectCalculations_Identity_Users_CreatorId",
                        column: x => x.CreatorId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id");
                });

            // Rows for several kinds of user share this table, told apart by the Discriminator
            // column. Contact fields and Token are nullable because not every kind fills them.
            migrationBuilder.CreateTable(
                name: "ProjectCalculationUsers",
                columns: table => new
                {
                    UserId = table.Column<Guid>(nullable: false),
                    ProjectCalculationId = table.Column<Guid>(nullable: false),
                    Discriminator = table.Column<string>(maxLength: 255, nullable: false),
                    CompanyName = table.Column<string>(maxLength: 255, nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: true),
                    FirstName = table.Column<string>(maxLength: 255, nullable: true),
                    LastName = table.Column<string>(maxLength: 255, nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Token = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // Because Discriminator is part of the key, the same user can be linked to the
                    // same calculation once per discriminator value. For example, (U, P, "A") and
                    // (U, P, "B") can both exist.
                    table.PrimaryKey("PK_ProjectCalculationUsers", x => new { x.UserId, x.ProjectCalculationId, x.Discriminator });
                    // Cascade delete removes a user's link rows when that user is deleted from
                    // Identity_Users.
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade delete removes every link row of a calculation when the calculation
                    // is deleted. Together with the user cascade, a link row never outlives either
                    // side.
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_ProjectCalculations_ProjectCalculati~",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_ProjectCalculations_ProjectCalculat~1",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ProjectCalculationUsers_ProjectCalculations_ProjectCalculat~2",
                        column: x => x.ProjectCalculationId,
                        principalTable: "ProjectCalculations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the creator foreign key so that lookups and delete checks on Identity_Users
            // do not scan the calculations table.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculations_CreatorId",
                table: "ProjectCalculations",
                column: "CreatorId");

            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_ProjectCalculationId",
                table: "ProjectCalculationUsers",
                column: "ProjectCalculationId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_ProjectCalculationId1",
                table: "ProjectCalculationUsers",
                column: "ProjectCalculationId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProjectCalculationUsers_ProjectCalculationId2",
                table: "ProjectCalculationUsers",
                column: "ProjectCalculationId",
                unique: true);
        }

        /// <summary>
        /// Reverts the schema. The indexes and foreign keys go with their tables, so only the two
        /// drops are needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The linking table is dropped first because its foreign keys reference
            // ProjectCalculations. Dropping the parent first would be rejected while those
            // constraints exist.
            migrationBuilder.DropTable("ProjectCalculationUsers");
            migrationBuilder.DropTable("ProjectCalculations");
        }
    }
}
