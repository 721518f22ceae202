using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.Infrastructure.Migrations;
using Xunit;

namespace Portals.ObroLin.Tests
{
    // The migrations up to 20201016070851_RemoveSiteSection, run on an empty database,
    // end at the tables and columns of RemoveSiteSection's designer model.
    public class MigrationsToRemoveSiteSectionTests
    {
        private const string HistoryTable = "__MyMigrationsHistory";

        [Fact]
        public void An_empty_database_migrated_to_RemoveSiteSection_has_the_tables_and_columns_of_its_model()
        {
            var options = new DbContextOptionsBuilder<ObroLinDbContext>()
                .UseMySql(ProgramFixture.CreateDatabase("obrolin_migrations_test"),
                    ServerVersion.Create(new Version("10.11"), ServerType.MariaDb),
                    o => o.MigrationsHistoryTable(HistoryTable))
                .Options;
            using var context = new ObroLinDbContext(options, null);

            context.GetService<IMigrator>().Migrate("20201016070851_RemoveSiteSection");

            var model = context.GetService<IModelRuntimeInitializer>()
                .Initialize(new RemoveSiteSection().TargetModel, designTime: true)
                .GetRelationalModel();
            Assert.Equal(
                model.Tables.Select(t => t.Name).Append(HistoryTable).OrderBy(n => n, StringComparer.Ordinal),
                Query(context, "SELECT table_name AS Value FROM information_schema.tables WHERE table_schema = DATABASE()"));
            Assert.Equal(
                model.Tables
                    .SelectMany(t => t.Columns.Select(c => $"{t.Name}.{c.Name} {(c.IsNullable ? "NULL" : "NOT NULL")}"))
                    .OrderBy(n => n, StringComparer.Ordinal),
                Query(context,
                    "SELECT CONCAT(table_name, '.', column_name, IF(is_nullable = 'YES', ' NULL', ' NOT NULL')) AS Value " +
                    $"FROM information_schema.columns WHERE table_schema = DATABASE() AND table_name <> '{HistoryTable}'"));
        }

        private static string[] Query(DbContext context, string sql) =>
            context.Database.SqlQueryRaw<string>(sql)
                .AsEnumerable()
                .OrderBy(n => n, StringComparer.Ordinal)
                .ToArray();
    }
}
