/*
 * Builds the application's whole MySQL schema in one step and can tear it down again. Up creates
 * the tables for audit history and logging, catalog items and categories, companies and requests,
 * a country-state-city-county geography with territories over it, and the identity user, role,
 * claim, login and token tables. Each table is created only after every table its foreign keys
 * point at, and all secondary indexes are added once every table exists. Down drops the tables in
 * an order that removes each referencing table before the table it points at. Nullable reference
 * annotations are switched off for the whole file.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200701000000_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Applies the schema. Table order matters: each ForeignKey names a principalTable that has
        /// already been created earlier in this method, so moving a CreateTable above the table it
        /// references makes the statement fail. For example, Countries comes before States, States
        /// before Cities and Counties, and Cities before Requests and Identity_Users.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Standalone audit table with no foreign keys. RowId keeps the key of the changed row
            // as text of up to 255 characters, so rows of any entity can be recorded whatever
            // their key type. Changed has no maxLength, so it is an unbounded text column.
            migrationBuilder.CreateTable(
                name: "AutoHistoryEntries",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Changed = table.Column<string>(nullable: true),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    EntityName = table.Column<string>(maxLength: 255, nullable: false),
                    Kind = table.Column<string>(nullable: false),
                    RowId = table.Column<string>(maxLength: 255, nullable: false),
                    ServiceName = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AutoHistoryEntries", x => x.Id);
                });

            // Categories form a tree through the nullable ParentId. A row with ParentId null is a
            // root.
            migrationBuilder.CreateTable(
                name: "Categories",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    ParentId = table.Column<Guid>(nullable: true),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn)
                },
                constraints: table =>
                {
                    // The Guid Id is the key that other tables point at; SerialNumber is not used
                    // by any foreign key here.
                    table.PrimaryKey("PK_Categories", x => x.Id);
                    // This alternate key makes SerialNumber unique across Categories. It also
                    // gives the auto-increment column the index that MySQL requires for it.
                    table.UniqueConstraint("AK_Categories_SerialNumber", x => x.SerialNumber);
                    // Self-reference with Restrict: a category that still has child rows cannot be
                    // deleted. For example, with root A and child B (B.ParentId = A.Id), deleting
                    // A fails until B is deleted or moved under another parent.
                    table.ForeignKey(
                        name: "FK_Categories_Categories_ParentId",
                        column: x => x.ParentId,
                        principalTable: "Categories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // CompanyType is required and has no maxLength, so it is unbounded text. Name may be
            // null.
            migrationBuilder.CreateTable(
                name: "Companies",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CompanyType = table.Column<string>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    TsnNo = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Companies", x => x.Id);
                    // As in Categories, the unique constraint on SerialNumber indexes the
                    // auto-increment column and blocks duplicate values.
                    table.UniqueConstraint("AK_Companies_SerialNumber", x => x.SerialNumber);
                });

            // Geography tables use int identity keys assigned by the database, not Guids, so
            // inserts into these tables leave Id to MySQL.
            migrationBuilder.CreateTable(
                name: "Countries",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Code = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Countries", x => x.Id);
                });

            // Name is required. The File_ and Thumbnail_ columns come in name and physical-path
            // pairs, each limited to 255 characters and nullable, so an item can exist with
            // neither file nor thumbnail.
            migrationBuilder.CreateTable(
                name: "DetailItems",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: false),
                    Number = table.Column<string>(maxLength: 255, nullable: true),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    File_Name = table.Column<string>(maxLength: 255, nullable: true),
                    File_PhysicalPath = table.Column<string>(maxLength: 255, nullable: true),
                    Thumbnail_Name = table.Column<string>(maxLength: 255, nullable: true),
                    Thumbnail_PhysicalPath = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DetailItems", x => x.Id);
                    table.UniqueConstraint("AK_DetailItems_SerialNumber", x => x.SerialNumber);
                });

            // Name and NormalizedName allow 256 characters, one more than the 255 used by most
            // other string columns here. NormalizedName gets the unique RoleNameIndex further
            // down.
            migrationBuilder.CreateTable(
                name: "Identity_Roles",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    ConcurrencyStamp = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    NormalizedName = table.Column<string>(maxLength: 256, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_Roles", x => x.Id);
                });

            // Standalone log table with no foreign keys. Date, Level and ServiceName are required.
            // Columns without maxLength, such as Message, Exception and RequestUrl, are unbounded
            // text.
            migrationBuilder.CreateTable(
                name: "LogEntries",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    BrowserInfo = table.Column<string>(nullable: true),
                    Category = table.Column<string>(maxLength: 255, nullable: true),
                    Date = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: true),
                    EventId = table.Column<string>(maxLength: 255, nullable: true),
                    Exception = table.Column<string>(nullable: true),
                    IpAddress = table.Column<string>(maxLength: 255, nullable: true),
                    Level = table.Column<string>(maxLength: 255, nullable: false),
                    Message = table.Column<string>(nullable: true),
                    OriginalFormat = table.Column<string>(nullable: true),
                    Parameters = table.Column<string>(nullable: true),
                    RequestId = table.Column<string>(maxLength: 255, nullable: true),
                    RequestUrl = table.Column<string>(nullable: true),
                    RequestedAction = table.Column<string>(maxLength: 255, nullable: true),
                    ServiceName = table.Column<string>(maxLength: 255, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LogEntries", x => x.Id);
                });

            // Shares the SerialNumber scheme of the other catalog tables. It keeps a single
            // nullable File_ pair and has no thumbnail columns.
            migrationBuilder.CreateTable(
                name: "Reports",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    File_Name = table.Column<string>(maxLength: 255, nullable: true),
                    File_PhysicalPath = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Reports", x => x.Id);
                    table.UniqueConstraint("AK_Reports_SerialNumber", x => x.SerialNumber);
                });

            // Territories only carry a name. They are linked to countries, states, counties and
            // cities through the four Territory* join tables created below.
            migrationBuilder.CreateTable(
                name: "Territories",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Territories", x => x.Id);
                });

            // CountryId is required, so every state belongs to exactly one country.
            migrationBuilder.CreateTable(
                name: "States",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CountryId = table.Column<int>(nullable: false),
                    Code = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_States", x => x.Id);
                    // Cascade: deleting a Countries row also deletes its States rows, and through
                    // the TerritoryStates cascade, the territory links of those states. That
                    // delete is refused while any Cities, Counties or Requests row, or a user
                    // address, still points at one of those states, because those foreign keys do
                    // not cascade.
                    table.ForeignKey(
                        name: "FK_States_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Join table between DetailItems and Categories. It carries the same created/modified
            // audit columns as the entity tables.
            migrationBuilder.CreateTable(
                name: "DetailItemCategories",
                columns: table => new
                {
                    DetailItemId = table.Column<Guid>(nullable: false),
                    CategoryId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // With the composite key, a given item and category pair can be stored only
                    // once. Because DetailItemId leads the key, lookups by item use the key's own
                    // index, while lookups by category rely on IX_DetailItemCategories_CategoryId
                    // created below.
                    table.PrimaryKey("PK_DetailItemCategories", x => new { x.DetailItemId, x.CategoryId });
                    // Restrict on the category side: a category cannot be deleted while any item
                    // is still linked to it.
                    table.ForeignKey(
                        name: "FK_DetailItemCategories_Categories_CategoryId",
                        column: x => x.CategoryId,
                        principalTable: "Categories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade on the item side: deleting an item removes its category links.
                    // Together with the Restrict above, deleting an item always succeeds, while
                    // deleting a category first needs its links removed.
                    table.ForeignKey(
                        name: "FK_DetailItemCategories_DetailItems_DetailItemId",
                        column: x => x.DetailItemId,
                        principalTable: "DetailItems",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Role claims use an int identity key. Deleting a role deletes its claims through the
            // cascade below.
            migrationBuilder.CreateTable(
                name: "Identity_RoleClaims",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClaimType = table.Column<string>(maxLength: 255, nullable: true),
                    ClaimValue = table.Column<string>(maxLength: 255, nullable: true),
                    RoleId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_RoleClaims", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Identity_RoleClaims_Identity_Roles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "Identity_Roles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Territory-to-country links. Both key columns are required, and the composite key
            // allows each pair only once.
            migrationBuilder.CreateTable(
                name: "TerritoryCountries",
                columns: table => new
                {
                    TerritoryId = table.Column<int>(nullable: false),
                    CountryId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // TerritoryId leads the key, so the separate IX_TerritoryCountries_CountryId
                    // index serves lookups by country. The other Territory* join tables follow the
                    // same pattern.
                    table.PrimaryKey("PK_TerritoryCountries", x => new { x.TerritoryId, x.CountryId });
                    table.ForeignKey(
                        name: "FK_TerritoryCountries_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TerritoryCountries_Territories_TerritoryId",
                        column: x => x.TerritoryId,
                        principalTable: "Territories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // StateId is nullable, so a city can exist without a state.
            migrationBuilder.CreateTable(
                name: "Cities",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    StateId = table.Column<int>(nullable: true),
                    Code = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Cities", x => x.Id);
                    // No onDelete is given, so the builder's default referential action applies
                    // instead of Cascade. A state that still has cities therefore cannot be
                    // deleted.
                    table.ForeignKey(
                        name: "FK_Cities_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id");
                });

            // Same shape and the same state foreign key rule as Cities.
            migrationBuilder.CreateTable(
                name: "Counties",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    StateId = table.Column<int>(nullable: true),
                    Code = table.Column<string>(maxLength: 255, nullable: true),
                    Name = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Counties", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Counties_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id");
                });

            // Requests store both optional geography links (StateId, CityId) and free-text copies
            // (CityName, StateCode, ZipCode). Contact fields, company fields, ProjectName and
            // ZipCode are required. RequestState has no maxLength and is required.
            migrationBuilder.CreateTable(
                name: "Requests",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    StateId = table.Column<int>(nullable: true),
                    CityId = table.Column<int>(nullable: true),
                    CityName = table.Column<string>(maxLength: 255, nullable: true),
                    CompanyName = table.Column<string>(maxLength: 255, nullable: false),
                    CompanyType = table.Column<string>(maxLength: 255, nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    Email = table.Column<string>(maxLength: 255, nullable: false),
                    FirstName = table.Column<string>(maxLength: 255, nullable: false),
                    LastName = table.Column<string>(maxLength: 255, nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true),
                    ProjectName = table.Column<string>(maxLength: 255, nullable: false),
                    RequestState = table.Column<string>(nullable: false),
                    SerialNumber = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    StateCode = table.Column<string>(maxLength: 255, nullable: true),
                    Token = table.Column<string>(maxLength: 255, nullable: true),
                    ZipCode = table.Column<string>(maxLength: 255, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Requests", x => x.Id);
                    // SerialNumber is auto-assigned and kept unique, as in the catalog tables.
                    table.UniqueConstraint("AK_Requests_SerialNumber", x => x.SerialNumber);
                    // Both geography foreign keys use the default delete action. A state or city
                    // referenced by a request cannot be removed while the request exists.
                    table.ForeignKey(
                        name: "FK_Requests_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_Requests_Cities_CityId",
                        column: x => x.CityId,
                        principalTable: "Cities",
                        principalColumn: "Id");
                });

            // Territory-to-city links. Both foreign keys cascade, so deleting either a territory
            // or a city removes the link rows without touching the other side.
            migrationBuilder.CreateTable(
                name: "TerritoryCities",
                columns: table => new
                {
                    TerritoryId = table.Column<int>(nullable: false),
                    CityId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerritoryCities", x => new { x.TerritoryId, x.CityId });
                    table.ForeignKey(
                        name: "FK_TerritoryCities_Cities_CityId",
                        column: x => x.CityId,
                        principalTable: "Cities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TerritoryCities_Territories_TerritoryId",
                        column: x => x.TerritoryId,
                        principalTable: "Territories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Territory-to-county links, built the same way as TerritoryCities with CountyId in
            // place of CityId.
            migrationBuilder.CreateTable(
                name: "TerritoryCounties",
                columns: table => new
                {
                    TerritoryId = table.Column<int>(nullable: false),
                    CountyId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerritoryCounties", x => new { x.TerritoryId, x.CountyId });
                    table.ForeignKey(
                        name: "FK_TerritoryCounties_Counties_CountyId",
                        column: x => x.CountyId,
                        principalTable: "Counties",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TerritoryCounties_Territories_TerritoryId",
                        column: x => x.TerritoryId,
                        principalTable: "Territories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Territory-to-state links. Deleting a state cascades here, and so does deleting a
            // country, through its cascade to States.
            migrationBuilder.CreateTable(
                name: "TerritoryStates",
                columns: table => new
                {
                    TerritoryId = table.Column<int>(nullable: false),
                    StateId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerritoryStates", x => new { x.TerritoryId, x.StateId });
                    table.ForeignKey(
                        name: "FK_TerritoryStates_States_StateId",
                        column: x => x.StateId,
                        principalTable: "States",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TerritoryStates_Territories_TerritoryId",
                        column: x => x.TerritoryId,
                        principalTable: "Territories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Extends the standard identity user columns with profile flags, a company link, the
            // request the user was created from, and an Address_ group of nullable columns.
            // IsEnabled is a nullable bool, so it can be true, false or unset, while IsInvestor
            // and IsSubscripedToNews must be set.
            migrationBuilder.CreateTable(
                name: "Identity_Users",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CompanyId = table.Column<Guid>(nullable: true),
                    CreatedByRequestId = table.Column<Guid>(nullable: true),
                    AccessFailedCount = table.Column<int>(nullable: false),
                    AssignedColor = table.Column<string>(maxLength: 255, nullable: true),
                    ConcurrencyStamp = table.Column<string>(maxLength: 255, nullable: true),
                    Email = table.Column<string>(maxLength: 256, nullable: true),
                    EmailConfirmed = table.Column<bool>(nullable: false),
                    FirstName = table.Column<string>(maxLength: 255, nullable: true),
                    IsEnabled = table.Column<bool>(nullable: true),
                    IsInvestor = table.Column<bool>(nullable: false),
                    IsSubscripedToNews = table.Column<bool>(nullable: false),
                    LastName = table.Column<string>(maxLength: 255, nullable: true),
                    LockoutEnabled = table.Column<bool>(nullable: false),
                    LockoutEnd = table.Column<DateTimeOffset>(nullable: true),
                    MiddleName = table.Column<string>(maxLength: 255, nullable: true),
                    NormalizedEmail = table.Column<string>(maxLength: 256, nullable: true),
                    NormalizedUserName = table.Column<string>(maxLength: 256, nullable: true),
                    PasswordHash = table.Column<string>(maxLength: 255, nullable: true),
                    PhoneNumber = table.Column<string>(maxLength: 255, nullable: true),
                    PhoneNumberConfirmed = table.Column<bool>(nullable: false),
                    SecurityStamp = table.Column<string>(maxLength: 255, nullable: true),
                    Title = table.Column<string>(maxLength: 255, nullable: true),
                    TwoFactorEnabled = table.Column<bool>(nullable: false),
                    UserName = table.Column<string>(maxLength: 256, nullable: true),
                    Address_CountryId = table.Column<int>(nullable: true),
                    Address_StateId = table.Column<int>(nullable: true),
                    Address_CityId = table.Column<int>(nullable: true),
                    Address_Address1 = table.Column<string>(maxLength: 255, nullable: true),
                    Address_Address2 = table.Column<string>(maxLength: 255, nullable: true),
                    Address_Fax = table.Column<string>(maxLength: 255, nullable: true),
                    Address_Phone = table.Column<string>(maxLength: 255, nullable: true),
                    Address_ZipCode = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_Users", x => x.Id);
                    // CompanyId and CreatedByRequestId are nullable and use the default delete
                    // action. A company or request still referenced by a user cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Identity_Users_Companies_CompanyId",
                        column: x => x.CompanyId,
                        principalTable: "Companies",
                        principalColumn: "Id");
                    // The three Address_ geography foreign keys use Restrict. A country, state or
                    // city cannot be deleted while any user address points at it, even though
                    // deleting a country would otherwise cascade into States.
                    table.ForeignKey(
                        name: "FK_Identity_Users_Countries_Address_CountryId",
                        column: x => x.Address_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Identity_Users_Requests_CreatedByRequestId",
                        column: x => x.CreatedByRequestId,
                        principalTable: "Requests",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_Identity_Users_States_Address_StateId",
                        column: x => x.Address_StateId,
                        principalTable: "States",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Identity_Users_Cities_Address_CityId",
                        column: x => x.Address_CityId,
                        principalTable: "Cities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Links requests to companies. The composite key allows each pair once, and deleting
            // either side removes the link through the two cascades below.
            migrationBuilder.CreateTable(
                name: "RequestCompanyAssignments",
                columns: table => new
                {
                    RequestId = table.Column<Guid>(nullable: false),
                    CompanyId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RequestCompanyAssignments", x => new { x.RequestId, x.CompanyId });
                    table.ForeignKey(
                        name: "FK_RequestCompanyAssignments_Companies_CompanyId",
                        column: x => x.CompanyId,
                        principalTable: "Companies",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_RequestCompanyAssignments_Requests_RequestId",
                        column: x => x.RequestId,
                        principalTable: "Requests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Per-user record for catalog items. DownloadTimes is a required int, and the key
            // columns UserId and DetailItemId are both required. The constraints are supplied by
            // the named member DownloadedDetailItemsConstraints instead of an inline lambda.
            migrationBuilder.CreateTable(
                name: "DownloadedDetailItems",
                columns: table => new
                {
                    UserId = table.Column<Guid>(nullable: false),
                    DetailItemId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    DownloadTimes = table.Column<int>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: DownloadedDetailItemsConstraints);

            // Same column layout as DownloadedDetailItems without the counter. Its constraints
            // come from FavoriteDetailItemsConstraints.
            migrationBuilder.CreateTable(
                name: "FavoriteDetailItems",
                columns: table => new
                {
                    UserId = table.Column<Guid>(nullable: false),
                    DetailItemId = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<string>(maxLength: 255, nullable: true),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModifiedBy = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: FavoriteDetailItemsConstraints);

            // User claims use an int identity key and are deleted with their user through the
            // cascade.
            migrationBuilder.CreateTable(
                name: "Identity_UserClaims",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClaimType = table.Column<string>(maxLength: 255, nullable: true),
                    ClaimValue = table.Column<string>(maxLength: 255, nullable: true),
                    UserId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_UserClaims", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Identity_UserClaims_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // External logins are keyed by provider and provider key, not by user. The same
            // external account therefore maps to at most one user, while one user can hold several
            // logins, found through IX_Identity_UserLogins_UserId.
            migrationBuilder.CreateTable(
                name: "Identity_UserLogins",
                columns: table => new
                {
                    LoginProvider = table.Column<string>(maxLength: 255, nullable: false),
                    ProviderKey = table.Column<string>(maxLength: 255, nullable: false),
                    ProviderDisplayName = table.Column<string>(maxLength: 255, nullable: true),
                    UserId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_UserLogins", x => new { x.LoginProvider, x.ProviderKey });
                    table.ForeignKey(
                        name: "FK_Identity_UserLogins_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Many-to-many link between users and roles. Each user and role pair is stored once.
            migrationBuilder.CreateTable(
                name: "Identity_UserRoles",
                columns: table => new
                {
                    UserId = table.Column<Guid>(nullable: false),
                    RoleId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_UserRoles", x => new { x.UserId, x.RoleId });
                    // Both sides use Restrict. A role or user cannot be deleted while membership
                    // rows reference it; the links have to be removed first.
                    table.ForeignKey(
                        name: "FK_Identity_UserRoles_Identity_Roles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "Identity_Roles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Identity_UserRoles_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // The key (UserId, LoginProvider, Name) allows one token value per name and provider
            // for each user. Because UserId leads the key, no separate user index is created for
            // this table.
            migrationBuilder.CreateTable(
                name: "Identity_UserTokens",
                columns: table => new
                {
                    UserId = table.Column<Guid>(nullable: false),
                    LoginProvider = table.Column<string>(maxLength: 255, nullable: false),
                    Name = table.Column<string>(maxLength: 255, nullable: false),
                    Value = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Identity_UserTokens", x => new { x.UserId, x.LoginProvider, x.Name });
                    table.ForeignKey(
                        name: "FK_Identity_UserTokens_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The columns object is an ar instance instead of an anonymous type. CreateTable reads
            // the property names of the returned object as column names, so its UserId and
            // CompanyId properties become the two required Guid columns. The constraints delegate
            // is taken from new cf().bbs.
            migrationBuilder.CreateTable(
                name: "UserCompanyAssignments",
                columns: table => new ar<OperationBuilder<AddColumnOperation>, OperationBuilder<AddColumnOperation>>
                {
                    UserId = table.Column<Guid>(nullable: false),
                    CompanyId = table.Column<Guid>(nullable: false)
                },
                constraints: new cf().bbs);

            // Secondary indexes come after all tables so that every target table already exists.
            // Most of them cover a foreign key column that does not lead a primary key, such as
            // ParentId here, so joins and referential checks on that column can use an index.
            migrationBuilder.CreateIndex(
                name: "IX_Categories_ParentId",
                table: "Categories",
                column: "ParentId");

            migrationBuilder.CreateIndex(
                name: "IX_Cities_StateId",
                table: "Cities",
                column: "StateId");

            migrationBuilder.CreateIndex(
                name: "IX_Counties_StateId",
                table: "Counties",
                column: "StateId");

            migrationBuilder.CreateIndex(
                name: "IX_DetailItemCategories_CategoryId",
                table: "DetailItemCategories",
                column: "CategoryId");

            migrationBuilder.CreateIndex(
                name: "IX_DownloadedDetailItems_DetailItemId",
                table: "DownloadedDetailItems",
                column: "DetailItemId");

            migrationBuilder.CreateIndex(
                name: "IX_FavoriteDetailItems_DetailItemId",
                table: "FavoriteDetailItems",
                column: "DetailItemId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_RoleClaims_RoleId",
                table: "Identity_RoleClaims",
                column: "RoleId");

            // Unique, so two roles cannot share a NormalizedName. Rows whose NormalizedName is
            // null are not blocked by it, because MySQL unique indexes allow several nulls.
            migrationBuilder.CreateIndex(
                name: "RoleNameIndex",
                table: "Identity_Roles",
                column: "NormalizedName",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserClaims_UserId",
                table: "Identity_UserClaims",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserLogins_UserId",
                table: "Identity_UserLogins",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserRoles_RoleId",
                table: "Identity_UserRoles",
                column: "RoleId");

            // Not unique: several users may share the same NormalizedEmail. Only
            // NormalizedUserName is unique, through UserNameIndex below.
            migrationBuilder.CreateIndex(
                name: "EmailIndex",
                table: "Identity_Users",
                column: "NormalizedEmail");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Users_Address_CountryId",
                table: "Identity_Users",
                column: "Address_CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Users_Address_CityId",
                table: "Identity_Users",
                column: "Address_CityId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Users_Address_StateId",
                table: "Identity_Users",
                column: "Address_StateId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Users_CompanyId",
                table: "Identity_Users",
                column: "CompanyId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Users_CreatedByRequestId",
                table: "Identity_Users",
                column: "CreatedByRequestId");

            // Enforces one user per normalized user name. Nulls are still allowed more than once.
            migrationBuilder.CreateIndex(
                name: "UserNameIndex",
                table: "Identity_Users",
                column: "NormalizedUserName",
                unique: true);

            // The RequestCompanyAssignments key leads with RequestId, so this index serves lookups
            // and referential checks by company.
            migrationBuilder.CreateIndex(
                name: "IX_RequestCompanyAssignments_CompanyId",
                table: "RequestCompanyAssignments",
                column: "CompanyId");

            migrationBuilder.CreateIndex(
                name: "IX_Requests_CityId",
                table: "Requests",
                column: "CityId");

            migrationBuilder.CreateIndex(
                name: "IX_Requests_StateId",
                table: "Requests",
                column: "StateId");

            migrationBuilder.CreateIndex(
                name: "IX_States_CountryId",
                table: "States",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_TerritoryCities_CityId",
                table: "TerritoryCities",
                column: "CityId");

            migrationBuilder.CreateIndex(
                name: "IX_TerritoryCounties_CountyId",
                table: "TerritoryCounties",
                column: "CountyId");

            migrationBuilder.CreateIndex(
                name: "IX_TerritoryCountries_CountryId",
                table: "TerritoryCountries",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_TerritoryStates_StateId",
                table: "TerritoryStates",
                column: "StateId");

            // Lookup index on CompanyId for the table whose columns come from ar. UserId already
            // leads its key only if the cf-supplied constraints define one; this index covers the
            // company side on its own.
            migrationBuilder.CreateIndex(
                name: "IX_UserCompanyAssignments_CompanyId",
                table: "UserCompanyAssignments",
                column: "CompanyId");
        }

        /// <summary>
        /// Reverts Up by dropping every table. Tables that reference others go first, and each
        /// referenced table is dropped only after everything pointing at it: join and child tables
        /// first, then Identity_Users, Companies, Requests, and finally Cities, States and
        /// Countries.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // AutoHistoryEntries and LogEntries have no foreign keys, so their position in this
            // sequence does not matter.
            migrationBuilder.DropTable(
                name: "AutoHistoryEntries");

            migrationBuilder.DropTable(
                name: "DetailItemCategories");

            migrationBuilder.DropTable(
                name: "DownloadedDetailItems");

            migrationBuilder.DropTable(
                name: "FavoriteDetailItems");

            migrationBuilder.DropTable(
                name: "Identity_RoleClaims");

            migrationBuilder.DropTable(
                name: "Identity_UserClaims");

            migrationBuilder.DropTable(
                name: "Identity_UserLogins");

            migrationBuilder.DropTable(
                name: "Identity_UserRoles");

            migrationBuilder.DropTable(
                name: "Identity_UserTokens");

            migrationBuilder.DropTable(
                name: "LogEntries");

            migrationBuilder.DropTable(
                name: "Reports");

            migrationBuilder.DropTable(
                name: "RequestCompanyAssignments");

            migrationBuilder.DropTable(
                name: "TerritoryCities");

            migrationBuilder.DropTable(
                name: "TerritoryCounties");

            migrationBuilder.DropTable(
                name: "TerritoryCountries");

            migrationBuilder.DropTable(
                name: "TerritoryStates");

            migrationBuilder.DropTable(
                name: "UserCompanyAssignments");

            // Categories and DetailItems are dropped only after DetailItemCategories, which holds
            // foreign keys to both.
            migrationBuilder.DropTable(
                name: "Categories");

            migrationBuilder.DropTable(
                name: "DetailItems");

            migrationBuilder.DropTable(
                name: "Identity_Roles");

            // Counties must go before States, which it references, and after TerritoryCounties,
            // which references it.
            migrationBuilder.DropTable(
                name: "Counties");

            migrationBuilder.DropTable(
                name: "Territories");

            // Identity_Users is dropped after its claims, logins, roles and tokens tables, and
            // before Companies, Requests and Cities, which it references.
            migrationBuilder.DropTable(
                name: "Identity_Users");

            migrationBuilder.DropTable(
                name: "Companies");

            // Requests goes after Identity_Users and RequestCompanyAssignments, which reference
            // it, and before Cities and States, which it references.
            migrationBuilder.DropTable(
                name: "Requests");

            migrationBuilder.DropTable(
                name: "Cities");

            migrationBuilder.DropTable(
                name: "States");

            // Countries is dropped last, after States, TerritoryCountries and Identity_Users have
            // all released their references to it.
            migrationBuilder.DropTable(
                name: "Countries");
        }

        /// <summary>
        /// Column holder for the UserCompanyAssignments table. It is sealed and generic in the two
        /// property types, which Up fills with OperationBuilder&lt;AddColumnOperation&gt;.
        /// CreateTable reads its two property names, UserId and CompanyId, as the table's column
        /// names.
        /// </summary>
        private sealed class ar<TUserId, TCompanyId>
        {
            /// <summary>
            /// Init-only, so the value can be set only in the object initializer inside the columns
            /// lambda.
            /// </summary>
            public TUserId UserId { get; init; }

            public TCompanyId CompanyId { get; init; }
        }
    }
}
