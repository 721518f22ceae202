/*
 * Checks the automatic change history. Saving tracked entities queues AutoHistoryEntry records,
 * and these reach the database when the periodic writer job runs. The tests run that job directly
 * through HangfireJobManager.RunPeriodicJob, passing the job's assembly-qualified name. They then
 * read the entries by RowId and parse each entry's Changed JSON to check its shape: for a create,
 * the values without Id; for a modify, before and after objects; for a delete, the values
 * including Id.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Portals.ObroLin.Core.Companies.Entities;
using Portals.ObroLin.Core.Logging;
using Portals.ObroLin.Infrastructure.Hangfire;
using Portals.ObroLin.Infrastructure.Logging;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class HistoryTests
    {
        private readonly ProgramFixture _fixture;

        public HistoryTests(ProgramFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void An_add_a_modify_and_a_delete_become_history_entries_that_the_periodic_job_writes()
        {
            var company = new Company { Name = "Tracked" };
            _fixture.InScope(db =>
            {
                // Each of the three SaveChanges calls in this one scope yields its own entry:
                // create, modify and delete.
                db.Add(company);
                db.SaveChanges();
                company.Name = "Renamed";
                db.SaveChanges();
                db.Remove(company);
                db.SaveChanges();
            });

            // The entries are read right after this call, so the test relies on the writer having
            // stored them by the time it returns.
            HangfireJobManager.RunPeriodicJob(typeof(AutoHistoryEntriesWriterJob).AssemblyQualifiedName);

            _fixture.InScope(db =>
            {
                var entries = db.Set<AutoHistoryEntry>()
                    .Where(entry => entry.RowId == company.Id.ToString()).OrderBy(entry => entry.Created).ToList();
                Assert.Equal(new[] { ChangeKind.Create, ChangeKind.Modify, ChangeKind.Delete }, entries.Select(entry => entry.Kind));
                Assert.All(entries, entry => Assert.Equal("Company", entry.EntityName));
                Assert.All(entries, entry => Assert.Equal("ObroLin", entry.ServiceName));

                var created = JObject.Parse(entries[0].Changed);
                Assert.Equal("Tracked", (string) created["Name"]);
                // Unlike the delete entry, the create entry's values carry no Id key.
                Assert.Null(created["Id"]);

                var modified = JObject.Parse(entries[1].Changed);
                Assert.Equal("Tracked", (string) modified["before"]["Name"]);
                Assert.Equal("Renamed", (string) modified["after"]["Name"]);
                // CompanyType was never set and did not change, and it has no key at all in after;
                // a JSON null would not pass Assert.Null.
                Assert.Null(modified["after"]["CompanyType"]);

                var deleted = JObject.Parse(entries[2].Changed);
                Assert.Equal(company.Id.ToString(), (string) deleted["Id"]);
                Assert.Equal("Renamed", (string) deleted["Name"]);
            });
        }

        [Fact]
        public void A_detached_update_of_an_enum_property_writes_the_database_value_as_before()
        {
            var company = new Company { Name = "Detached", CompanyType = CompanyType.Factory };
            _fixture.InScope(db =>
            {
                db.Add(company);
                db.SaveChanges();
            });
            _fixture.InScope(db =>
            {
                // A new, detached instance is passed to Update, so the context has no original
                // values of its own; the expected before value of Factory must therefore come from
                // the stored row.
                db.Update(new Company { Id = company.Id, Name = "Detached", CompanyType = CompanyType.GC });
                db.SaveChanges();
            });

            HangfireJobManager.RunPeriodicJob(typeof(AutoHistoryEntriesWriterJob).AssemblyQualifiedName);

            _fixture.InScope(db =>
            {
                var modification = db.Set<AutoHistoryEntry>()
                    .Single(entry => entry.RowId == company.Id.ToString() && entry.Kind == ChangeKind.Modify);
                var changed = JObject.Parse(modification.Changed);
                // The history JSON holds the enum as a number, so both sides are compared as
                // integers, even though the column itself stores the name.
                Assert.Equal((int) CompanyType.Factory, (int) changed["before"]["CompanyType"]);
                Assert.Equal((int) CompanyType.GC, (int) changed["after"]["CompanyType"]);
            });
        }
    }
}
