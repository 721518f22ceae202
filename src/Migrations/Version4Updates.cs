/*
 * Extends the schema with products, a self-nesting category tree, embedded work-in-progress
 * reports and customer quotes, plus two link tables: one ties products to categories and one lists
 * the products on a quote. Up builds the tables in dependency order, so every table named as a
 * foreign-key principal exists before the table that references it. Identity_Users and States are
 * not created here and must already exist when Up runs. Each table's Guid Id has no
 * value-generation annotation, so it is supplied on insert. The integer SerialNumber columns are
 * filled by MySQL auto-increment.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200722103531_Version4Updates")]
    public partial class Version4Updates : Migration
    {
        /// <summary>
        /// Runs the whole schema change as one forward step; the secondary indexes are added only
        /// after all six tables exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Products is a principal for both link tables below, so it is created first; Height
            // and Width are nullable, so a product may have no dimensions.
            migrationBuilder.CreateTable(
                name: "Products",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Height = table.Column<decimal>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    PartNumber = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Width = table.Column<decimal>(nullable: true)
                },
                constraints: table =>
                {
                    // The Guid Id is the key that other tables point to; SerialNumber is a
                    // separate, database-generated number.
                    table.PrimaryKey("PK_Products", x => x.Id);
                    // MySQL requires an AUTO_INCREMENT column to belong to a key, and Id is
                    // already the primary key, so this unique constraint gives SerialNumber that
                    // key. It also makes the column an alternate key; for example, three inserts
                    // into an empty table receive 1, 2 and 3.
                    table.UniqueConstraint("AK_Products_SerialNumber", x => x.SerialNumber);
                });

            // A category may hang under another category of the same table, so this table forms a
            // tree whose roots have a null ParentId.
            migrationBuilder.CreateTable(
                name: "ProductCategories",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    ParentId = table.Column<Guid>(nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn)
                },
                constraints: table =>
                {
                    // ParentId values must match one of these Id values, which the
                    // self-referencing foreign key below enforces.
                    table.PrimaryKey("PK_ProductCategories", x => x.Id);
                    // Same auto-increment alternate key as on Products.
                    table.UniqueConstraint("AK_ProductCategories_SerialNumber", x => x.SerialNumber);
                    // No onDelete is given, so the NoAction default applies; deleting a category
                    // that still has child categories is refused rather than cascading down the
                    // tree.
                    table.ForeignKey(
                        name: "FK_ProductCategories_ProductCategories_ParentId",
                        column: x => x.ParentId,
                        principalTable: "ProductCategories",
                        principalColumn: "Id");
                });

            // Stands alone with no foreign keys; IframeCode is the only required text column here
            // and allows up to 1024 characters, four times the 255 used elsewhere.
            migrationBuilder.CreateTable(
                name: "WorkInProgressReports",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    IframeCode = table.Column<string>(maxLength: 1024, nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Src = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Guid like the other tables.
                    table.PrimaryKey("PK_WorkInProgressReports", x => x.Id);
                    // Auto-increment alternate key, as on Products.
                    table.UniqueConstraint("AK_WorkInProgressReports_SerialNumber", x => x.SerialNumber);
                });

            // Must come after Identity_Users and States exist and before ProductSpecifications,
            // which references it; StateId is an int, matching the type of the States key it
            // points to.
            migrationBuilder.CreateTable(
                name: "ProductQuotes",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    StateId = table.Column<int>(nullable: true),
                    UserId = table.Column<Guid>(nullable: true),
                    CityName = table.Column<string>(maxLength: 255, nullable: true),
                    CompanyName = table.Column<string>(maxLength: 255, nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: true),
                    FirstName = table.Column<string>(maxLength: 255, nullable: true),
                    LastName = table.Column<string>(maxLength: 255, nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(maxLength: 255, nullable: true),
                    QuoteAmount = table.Column<decimal>(nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Status = table.Column<string>(nullable: false),
                    Token = table.Column<string>(maxLength: 255, nullable: true),
                    ZipCode = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // Quotes are keyed by Guid; ProductSpecifications links to this Id.
                    table.PrimaryKey("PK_ProductQuotes", x => x.Id);
                    // Auto-increment alternate key, as on Products.
                    table.UniqueConstraint("AK_ProductQuotes_SerialNumber", x => x.SerialNumber);
                    // UserId is nullable, so a quote may have no linked user; with the default
                    // NoAction, a user who still has quotes cannot be deleted.
                    table.ForeignKey(
                        name: "FK_ProductQuotes_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id");
                    // Same default delete behaviour: a state that quotes refer to cannot be
                    // removed while those quotes remain.
                    table.ForeignKey(
                        name: "FK_ProductQuotes_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id");
                });

            // Many-to-many link between products and categories; it has no SerialNumber and no own
            // Id column.
            migrationBuilder.CreateTable(
                name: "ProductToProductCategories",
                columns: table => new
                {
                    ProductId = table.Column<Guid>(nullable: false),
                    ProductCategoryId = table.Column<Guid>(nullable: false),
                    CategoryId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // The composite key allows each product–category pair only once and leads with
                    // ProductId, so lookups by product are served by the key itself.
                    table.PrimaryKey("PK_ProductToProductCategories", x => new { x.ProductId, x.ProductCategoryId });
                    // Cascade means deleting a category also deletes its link rows, but not the
                    // products; the name ends in a tilde because it is shortened to fit MySQL's
                    // identifier length limit.
                    table.ForeignKey(
                        name: "FK_ProductToProductCategories_ProductCategories_ProductCategory~",
                        column: x => x.ProductCategoryId,
                        principalTable: "ProductCategories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a product removes all of its category links.
                    table.ForeignKey(
                        name: "FK_ProductToProductCategories_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Lists the products on a quote with a Quantity for each; it depends on both Products
            // and ProductQuotes, so it is created last.
            migrationBuilder.CreateTable(
                name: "ProductSpecifications",
                columns: table => new
                {
                    ProductId = table.Column<Guid>(nullable: false),
                    ProductQuoteId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Id = table.Column<Guid>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Quantity = table.Column<int>(nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn)
                },
                constraints: table =>
                {
                    // The key is the pair of ProductId and ProductQuoteId, so a product appears at
                    // most once per quote; the Id column is not part of the key.
                    table.PrimaryKey("PK_ProductSpecifications", x => new { x.ProductId, x.ProductQuoteId });
                    // Auto-increment alternate key; it gives the AUTO_INCREMENT column a key even
                    // though the primary key is composite.
                    table.UniqueConstraint("AK_ProductSpecifications_SerialNumber", x => x.SerialNumber);
                    // Deleting a product deletes every specification row that uses it, across all
                    // quotes.
                    table.ForeignKey(
                        name: "FK_ProductSpecifications_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a quote deletes its specification rows; with both cascades, a row
                    // disappears when either of its parents does.
                    table.ForeignKey(
                        name: "FK_ProductSpecifications_ProductQuotes_ProductQuoteId",
                        column: x => x.ProductQuoteId,
                        principalTable: "ProductQuotes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Speeds finding the children of a category, for example when walking the tree
            // downward from a root.
            migrationBuilder.CreateIndex(
                name: "IX_ProductCategories_ParentId",
                table: "ProductCategories",
                column: "ParentId");

            // Supports the StateId foreign key and lookups of quotes by state.
            migrationBuilder.CreateIndex(
                name: "IX_ProductQuotes_StateId",
                table: "ProductQuotes",
                column: "StateId");

            // Supports the UserId foreign key and lookups of a user's quotes.
            migrationBuilder.CreateIndex(
                name: "IX_ProductQuotes_UserId",
                table: "ProductQuotes",
                column: "UserId");

            // The composite primary key leads with ProductId, so it cannot serve searches by
            // ProductQuoteId alone; this index covers fetching the lines of one quote.
            migrationBuilder.CreateIndex(
                name: "IX_ProductSpecifications_ProductQuoteId",
                table: "ProductSpecifications",
                column: "ProductQuoteId");

            // For the same reason, lookups by ProductCategoryId alone, such as listing the
            // products in a category, need this separate index.
            migrationBuilder.CreateIndex(
                name: "IX_ProductToProductCategories_ProductCategoryId",
                table: "ProductToProductCategories",
                column: "ProductCategoryId");
        }
    }
}
