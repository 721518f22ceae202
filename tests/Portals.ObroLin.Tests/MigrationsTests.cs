/*
 * Checks the migrations against the model and a live MariaDB. One test migrates an empty database
 * to RemoveSiteSection and compares its information_schema with that migration's target model.
 * Another checks that the program's start applied every migration in ordinal order and that the
 * schema matches the design-time model, then queries each entity set. A third saves a graph of a
 * user, a proposal and a calculation, then reads it back. AssertSchema compares table names and
 * column name, type and nullability lines, which Query reads from the database as ordinally sorted
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.EngineeringProposals;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.Infrastructure.Migrations;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class MigrationsTests
    {
        /// <summary>
        /// AssertSchema expects a table of this name in each database it checks, so the second test
        /// passes only if the program's own context also uses this history table name.
        /// </summary>
        private const string HistoryTable = "__MyMigrationsHistory";
        private readonly ProgramFixture _fixture;

        public MigrationsTests(ProgramFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void An_empty_database_migrated_to_RemoveSiteSection_has_the_tables_and_columns_of_its_model()
        {
            // The test gets a freshly created database of its own and the same history table name,
            // so the migration starts from nothing.
            var options = new DbContextOptionsBuilder<ObroLinDbContext>()
                .UseMySql(ProgramFixture.CreateDatabase("obrolin_migrations_test"),
                    ServerVersion.Create(new Version("10.11"), ServerType.MariaDb),
                    o => o.MigrationsHistoryTable(HistoryTable))
                .Options;
            using var context = new ObroLinDbContext(options, null);

            // Migrate applies every migration up to and including the named one, then stops.
            context.GetService<IMigrator>().Migrate("20201016070851_RemoveSiteSection");

            // A migration's TargetModel is the model as it stands after that migration; it has to
            // be initialized for design time before its relational tables and columns can be read.
            AssertSchema(context, context.GetService<IModelRuntimeInitializer>().Initialize(new RemoveSiteSection().TargetModel, designTime: true));
        }

        [Fact]
        public void The_start_applies_every_migration_in_order_up_to_the_schema_of_the_entities()
        {
            using var scope = _fixture.Services.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<ObroLinDbContext>();

            // Every defined migration has been applied, and in the same sequence.
            Assert.Equal(context.Database.GetMigrations(), context.Database.GetAppliedMigrations());
            // Migration ids start with a timestamp, as in 20201016070851_RemoveSiteSection, so an
            // ordinal sort of the ids gives their order by time; the defined order has to equal
            // it.
            Assert.Equal(context.Database.GetMigrations().OrderBy(id => id, StringComparer.Ordinal), context.Database.GetMigrations());
            // The design-time model is used here, as for the target model above, so both
            // comparisons work on the same kind of model.
            AssertSchema(context, context.GetService<IDesignTimeModel>().Model);
            // Owned types and shared-type entities are skipped because the parameterless Set<T>()
            // cannot query them.
            foreach (var entityType in context.Model.GetEntityTypes().Where(type => !type.IsOwned() && !type.HasSharedClrType))
            {
                // Reflection picks the parameterless generic Set overload through Type.EmptyTypes
                // and closes it over each entity's CLR type; the result converts to
                // IQueryable<object> because entity types are reference types.
                var set = (IQueryable<object>) typeof(DbContext).GetMethod(nameof(DbContext.Set), Type.EmptyTypes).MakeGenericMethod(entityType.ClrType).Invoke(context, null);
                // Running a one-row query for each entity makes the database execute the SQL
                // generated for every mapped set.
                set.Take(1).ToList();
            }
        }

        [Fact]
        public void The_migrated_database_saves_and_reads_back_users_proposals_and_calculations_with_their_parts()
        {
            var user = new User { UserName = "ann", Email = "ann@example.com", FirstName = "Ann" };
            var proposal = new EngineeringProposal
            {
                ProjectName = "Tower", User = user,
                Drawings = new List<TsnFile> { new TsnFile { Name = "a.pdf", PhysicalPath = "/files/a.pdf" } },
                PanelSpecifications = new List<PanelSpecification> { new PanelSpecification { PanelType = "Wall", GrossSquareFeet = 10.25m, NumberOfPunched = 3 } }
            };
            var calculation = new ProjectCalculation
            {
                ProjectName = "Hotel", Creator = user, CalculationResult = new CalculationResult { TotalCostSaving = 1.5m },
                OwnerSection = new OwnerSection { AEFees = new Property<decimal?> { Value = 2.25m, PropertyBluePrint = new PropertyBluePrint { Id = "AEFees" } } },
                GCSection = new GCSection(), FactorySection = new FactorySection(), SiteAndSubSection = new SiteAndSubSection(),
                OtherSection = new OtherSection { WeightAveragePanel = new Property<decimal> { Value = 3.5m, UpdatedBy = Ownership.Factory } }
            };
            _fixture.InScope(context =>
            {
                // The user is reached through both the proposal and the calculation, but the
                // context adds it only once, so both refer to the same row.
                context.AddRange(proposal, calculation);
                context.SaveChanges();
            });

            _fixture.InScope(context =>
            {
                // The navigations below are read without Include, so the context has to load them
                // on access or by default.
                var savedProposal = context.Set<EngineeringProposal>().Single(p => p.Id == proposal.Id);
                Assert.Equal("Ann", savedProposal.User.FirstName);
                Assert.Equal("/files/a.pdf", savedProposal.Drawings.Single().PhysicalPath);
                Assert.Equal(10.25m, savedProposal.PanelSpecifications.Single().GrossSquareFeet);
                var savedCalculation = context.Set<ProjectCalculation>().Single(c => c.Id == calculation.Id);
                Assert.Equal(user.Id, savedCalculation.Creator.Id);
                Assert.Equal(1.5m, savedCalculation.CalculationResult.TotalCostSaving);
                Assert.Equal(2.25m, savedCalculation.OwnerSection.AEFees.Value);
                Assert.Equal("AEFees", savedCalculation.OwnerSection.AEFees.PropertyBluePrint.Id);
                Assert.Equal(Ownership.Factory, savedCalculation.OtherSection.WeightAveragePanel.UpdatedBy);
                Assert.NotNull(savedCalculation.SiteAndSubSection);
            });
        }

        // Each table and each column with its nullability and its type, and no table besides them and the history table.
        private static void AssertSchema(DbContext context, IModel model)
        {
            var tables = model.GetRelationalModel().Tables;
            // The expected table names are the model's tables plus the history table, and both
            // sides are sorted ordinally.
            Assert.Equal(
                tables.Select(t => t.Name).Append(HistoryTable).OrderBy(n => n, StringComparer.Ordinal),
                Query(context, "SELECT table_name AS Value FROM information_schema.tables WHERE table_schema = DATABASE()"));
            // Each line reads table.column type NULL or NOT NULL. Splitting at '(' or at a space
            // reduces a store type such as decimal(18,2) to decimal, which matches
            // information_schema's data_type. The history table's columns are left out because the
            // model has no such table.
            Assert.Equal(
                tables.SelectMany(t => t.Columns.Select(c => $"{t.Name}.{c.Name} {c.StoreType.Split('(', ' ')[0]} {(c.IsNullable ? "NULL" : "NOT NULL")}"))
                    .OrderBy(n => n, StringComparer.Ordinal),
                Query(context,
                    "SELECT CONCAT(table_name, '.', column_name, ' ', data_type, IF(is_nullable = 'YES', ' NULL', ' NOT NULL')) AS Value " +
                    $"FROM information_schema.columns WHERE table_schema = DATABASE() AND table_name <> '{HistoryTable}'"));
        }

        /// <summary>
        /// SqlQueryRaw&lt;string&gt; needs the column aliased as Value; the sorting happens in
        /// memory with the ordinal comparer, so the order matches the expected side and not the
        /// server's collation.
        /// </summary>
        private static string[] Query(DbContext context, string sql) =>
            context.Database.SqlQueryRaw<string>(sql).AsEnumerable().OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }
}
