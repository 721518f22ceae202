using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200722103531_Version4Updates")]
    public partial class Version4Updates : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ProductSpecifications",
                columns: table => new
                {
                    SerialNumber = table.Column<string>(nullable: false),
                    BatchNumber = table.Column<string>(nullable: true),
                    HardwareVersion = table.Column<string>(nullable: true),
                    SoftwareVersion = table.Column<string>(nullable: true),
                    SimNumber = table.Column<string>(nullable: true),
                    CellularBaseId = table.Column<int>(nullable: false),
                    WifiBaseId = table.Column<int>(nullable: false),
                    CarrierMode = table.Column<string>(nullable: true),
                    FirmwareVersion = table.Column<string>(nullable: true),
                    KernalVersion = table.Column<string>(nullable: true),
                    Time = table.Column<string>(nullable: true),
                    TemperatureTimestamp = table.Column<DateTime>(nullable: false),
                    LowestTemperature = table.Column<int>(nullable: false),
                    AverageTemperature = table.Column<int>(nullable: false),
                    Temperature = table.Column<int>(nullable: false),
                    HighestTemperature = table.Column<int>(nullable: false),
                    ProductId = table.Column<int>(nullable: false),
                    ProductQuoteId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductSpecifications", x => new { x.ProductId, x.ProductQuoteId });
                    table.UniqueConstraint("AK_ProductSpecifications_SerialNumber", x => x.SerialNumber);
                    table.ForeignKey(
                        name: "FK_ProductSpecifications_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ProductSpecifications_ProductQuotes_ProductQuoteId",
                        column: x => x.ProductQuoteId,
                        principalTable: "ProductQuotes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
