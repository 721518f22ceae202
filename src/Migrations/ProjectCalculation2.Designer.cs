using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ProjectCalculation2 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropTable(
                name: "GCSections");

            migrationBuilder.DropTable(
                name: "OwnerSections");

            migrationBuilder.DropTable(
                name: "PropertyBluePrints");

            migrationBuilder.DropPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId1",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropIndex(
                name: "IX_ProjectCalculationUsers_UserId2",
                table: "ProjectCalculationUsers");

            migrationBuilder.DropColumn(
                name: "Id",
                table: "ProjectCalculationUsers");

            migrationBuilder.AlterColumn<string>(
                name: "UserId",
                table: "ProjectCalculationUsers",
                type: "char(36)",
                nullable: false,
                oldClrType: typeof(Guid),
                oldNullable: true);

            migrationBuilder.AddPrimaryKey(
                name: "PK_ProjectCalculationUsers",
                table: "ProjectCalculationUsers",
                columns: new[] { "UserId", "ProjectCalculationId", "Discriminator" });

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId1",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

            migrationBuilder.AddForeignKey(
                name: "FK_ProjectCalculationUsers_Identity_Users_UserId2",
                table: "ProjectCalculationUsers",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);

        }
    }
}
