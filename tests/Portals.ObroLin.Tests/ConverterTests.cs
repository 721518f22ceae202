/*
 * Tests the value converters and conventions of the persistence layer. A blueprint's Options are
 * stored as JSON in the program's database. A collection is converted to a string on a standalone
 * context in a database of its own. The JSON converter refuses an int property, and the
 * enum-to-string convention reads an empty string as null. The nested types Flagged, Numbers and
 * NumbersContext supply small models outside the program's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Companies.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.Domain.Persistence.DataConverters;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class ConverterTests
    {
        private readonly ProgramFixture _fixture;

        public ConverterTests(ProgramFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void The_options_of_a_blueprint_round_trip_as_json()
        {
            // The Guid in the id keeps this row apart from any other blueprint in the shared
            // database.
            var blueprint = new PropertyBluePrint { Id = "Test." + Guid.NewGuid(), Options = new[] { "Hotel", "Office" } };
            _fixture.InScope(db =>
            {
                db.Add(blueprint);
                db.SaveChanges();
            });
            // A second scope has a new context, so the values are read from the database and not
            // from the first context's change tracker.
            _fixture.InScope(db =>
            {
                Assert.Equal(blueprint.Options, db.Set<PropertyBluePrint>().Single(b => b.Id == blueprint.Id).Options);
                // The raw query shows the stored form, a JSON array. SqlQuery<string> expects the
                // column to be named Value, hence the alias, and the interpolated id is sent as a
                // parameter.
                Assert.Equal("[\"Hotel\",\"Office\"]", db.Database.SqlQuery<string>($"SELECT Options AS Value FROM PropertyBluePrints WHERE Id = {blueprint.Id}").Single());
            });
        }

        [Fact]
        public void A_collection_converted_to_string_round_trips()
        {
            // CreateDatabase drops and recreates obrolin_tests_converters, so the context starts
            // on an empty database, and the MariaDB 10.11 server version is given explicitly.
            var options = new DbContextOptionsBuilder<NumbersContext>()
                .UseMySql(ProgramFixture.CreateDatabase("obrolin_tests_converters"), ServerVersion.Create(new Version(10, 11), Pomelo.EntityFrameworkCore.MySql.Infrastructure.ServerType.MariaDb)).Options;
            using (var db = new NumbersContext(options))
            {
                // EnsureCreated builds the table straight from NumbersContext's model; no
                // migrations are involved.
                db.Database.EnsureCreated();
                db.Add(new Numbers { Id = 1, Values = new[] { 3, 1, 2 } });
                db.SaveChanges();
            }
            using (var db = new NumbersContext(options))
            {
                // The element order 3, 1, 2 has to survive the round trip.
                Assert.Equal(new[] { 3, 1, 2 }, db.Set<Numbers>().Single().Values);
            }
        }

        [Fact]
        public void The_json_converter_refuses_a_primitive_type()
        {
            // Only a model builder is needed here, because the exception is thrown while the
            // property is configured.
            Assert.Throws<InvalidOperationException>(() => new ModelBuilder().Entity<Numbers>().Property(numbers => numbers.Id).HasJsonConverter());
        }

        [Fact]
        public void A_nullable_enum_stored_as_an_empty_string_reads_back_as_null()
        {
            var builder = new ModelBuilder();
            // The property is declared first so that it is in the model when the convention is
            // applied to the builder.
            builder.Entity<Flagged>().Property(flagged => flagged.Type);
            var aspect = Activator.CreateInstance(typeof(ObroLinDbContext).Assembly.GetType("Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions.EnumToStringConventionAspect"));
            aspect.GetType().GetMethod("Apply").Invoke(aspect, new object[] { builder });
            var converter = builder.Model.FindEntityType(typeof(Flagged)).FindProperty(nameof(Flagged.Type)).GetValueConverter();
            // An empty stored string becomes null for the nullable enum, and a stored name such as
            // "GC" becomes that enum value.
            Assert.Null(converter.ConvertFromProvider(""));
            Assert.Equal(CompanyType.GC, converter.ConvertFromProvider("GC"));
        }

        public class Flagged
        {
            public int Id { get; set; }
            public CompanyType? Type { get; set; }
        }

        public class Numbers
        {
            public int Id { get; set; }
            public IReadOnlyCollection<int> Values { get; set; }
        }

        public class NumbersContext : DbContext
        {
            public NumbersContext(DbContextOptions<NumbersContext> options) : base(options)
            {
            }

            /// <summary>
            /// Values is mapped through HasConversionToString, so the collection is stored in a
            /// single column.
            /// </summary>
            protected override void OnModelCreating(ModelBuilder builder) => builder.Entity<Numbers>().Property(numbers => numbers.Values).HasConversionToString();
        }
    }
}
