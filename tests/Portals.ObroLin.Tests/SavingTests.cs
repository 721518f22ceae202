/*
 * Tests what saving through the program's context does. Adding and modifying stamp audit fields
 * from Clock and ICurrentUserIdentity. A serial number is generated on add and is kept on later
 * updates. Enums are stored by name, and tables follow naming conventions. Each step runs in its
 * own scope, so the values are read back from the database.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Companies.Entities;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.Authentication;
using Portals.ObroLin.SharedKernel.Timing;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class SavingTests
    {
        private readonly ProgramFixture _fixture;

        public SavingTests(ProgramFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void Adding_and_modifying_set_the_audits_from_the_clock_and_the_identity()
        {
            // This is the identity's email, and it is expected in CreatedBy and ModifiedBy.
            var email = _fixture.Services.GetRequiredService<ICurrentUserIdentity>().User.Email;
            var company = new Company { Name = "Audited" };
            // The clock is read before the save, so CreationDate must fall between this value and
            // the clock read after it.
            var before = Clock.Now;
            _fixture.InScope(db => { db.Add(company); db.SaveChanges(); });
            // Saving writes the audit values onto this same instance.
            Assert.InRange(company.CreationDate, before, Clock.Now);
            Assert.Equal(email, company.CreatedBy);
            // A newly added entity has no modification date.
            Assert.Null(company.ModificationDate);

            // The entity is loaded and changed in a tracked context, so the save is a
            // modification.
            _fixture.InScope(db => { db.Set<Company>().Single(c => c.Id == company.Id).Name = "Changed"; db.SaveChanges(); });
            _fixture.InScope(db =>
            {
                var saved = db.Set<Company>().Single(c => c.Id == company.Id);
                Assert.InRange(saved.ModificationDate.Value, company.CreationDate, Clock.Now);
                Assert.Equal(email, saved.ModifiedBy);
                // Modifying the entity leaves CreatedBy unchanged.
                Assert.Equal(email, saved.CreatedBy);
            });
        }

        [Fact]
        public void The_serial_number_is_generated_on_add_and_a_change_to_it_is_not_saved()
        {
            var first = new Company { Name = "First" };
            var second = new Company { Name = "Second" };
            _fixture.InScope(db => { db.AddRange(first, second); db.SaveChanges(); });
            // Both rows got a serial number greater than zero, and the two numbers differ.
            Assert.True(first.SerialNumber > 0);
            Assert.NotEqual(first.SerialNumber, second.SerialNumber);

            var serialNumber = first.SerialNumber;
            // A detached update sends the serial number plus 1000; with serial 7, for example,
            // 1007 is sent while the name also changes.
            _fixture.InScope(db => { db.Update(new Company { Id = first.Id, Name = "Renamed", SerialNumber = serialNumber + 1000 }); db.SaveChanges(); });
            _fixture.InScope(db =>
            {
                var saved = db.Set<Company>().Single(c => c.Id == first.Id);
                Assert.Equal("Renamed", saved.Name);
                // The name change is saved but the serial change is not, so for that example 7 is
                // still stored.
                Assert.Equal(serialNumber, saved.SerialNumber);
            });
        }

        [Fact]
        public void An_enum_is_stored_as_its_name()
        {
            var company = new Company { Name = "Builder", CompanyType = CompanyType.GC };
            _fixture.InScope(db => { db.Add(company); db.SaveChanges(); });
            // The column holds the text "GC", while the history JSON holds the enum's number.
            _fixture.InScope(db => Assert.Equal("GC",
                db.Database.SqlQuery<string>($"SELECT CompanyType AS Value FROM Companies WHERE Id = {company.Id}").Single()));
        }

        [Fact]
        public void Tables_are_pluralized_and_the_identity_tables_prefixed()
        {
            _fixture.InScope(db =>
            {
                var tables = db.Database.SqlQuery<string>($"SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").ToList();
                // The first argument of Subset is the superset, so every listed name must be among
                // the database's tables.
                Assert.Subset(tables.ToHashSet(), new[] { "Companies", "AutoHistoryEntries", "ProjectCalculationUsers", "Identity_Users", "Identity_UserRoles", "Identity_UserClaims" }.ToHashSet());
                // No table may keep an AspNet prefix, and the singular name Company must not
                // appear.
                Assert.DoesNotContain(tables, table => table.StartsWith("AspNet") || table == "Company");
            });
        }
    }
}
