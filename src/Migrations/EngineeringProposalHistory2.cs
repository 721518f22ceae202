using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210325044614_EngineeringProposalHistory2")]
    public partial class EngineeringProposalHistory2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "DesignReviewTaskId",
                table: "UpdatedHolder",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "DesignReviewTaskId",
                table: "OriginalHolder",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "DesignReviewTaskId",
                table: "EngineeringProposals",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<DateTime>(
                name: "Date",
                table: "DoD",
                type: "datetime(6)",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Date",
                table: "AcceptanceApproval",
                type: "datetime(6)",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DesignReviewTaskId",
                table: "ActualBudgetCategory",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.Sql("CALL C_S();");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("CALL D_S();");

            migrationBuilder.DropColumn(
                name: "DesignReviewTaskId",
                table: "UpdatedHolder");

            migrationBuilder.DropColumn(
                name: "DesignReviewTaskId",
                table: "OriginalHolder");

            migrationBuilder.DropColumn(
                name: "DesignReviewTaskId",
                table: "EngineeringProposals");

            migrationBuilder.DropColumn(
                name: "Date",
                table: "DoD");

            migrationBuilder.DropColumn(
                name: "Date",
                table: "AcceptanceApproval");

            migrationBuilder.DropColumn(
                name: "DesignReviewTaskId",
                table: "ActualBudgetCategory");
        }
    }
}
