/*
 * Tests the query extension helpers: string filters, sorting by field names, string includes and
 * paging. xUnit creates a new instance for each test, and each instance saves five countries whose
 * codes begin with a random eight-character tag. Countries filters down to that tag, so rows left
 * by other tests do not count. Dispose ends the scope that owns the context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Region.Entities;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Extensions;
using Portals.ObroLin.SharedKernel.Domain.Repositories.Paging;
using Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class QueryHelperTests : IDisposable
    {
        private readonly IServiceScope _scope;
        private readonly ObroLinDbContext _db;
        /// <summary>
        /// These are the first eight hex digits of a new Guid.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        // Five countries of this test: codes <tag>1 (A, B) and <tag>2 (C, D, E).
        public QueryHelperTests(ProgramFixture fixture)
        {
            _scope = fixture.Services.CreateScope();
            _db = _scope.ServiceProvider.GetRequiredService<ObroLinDbContext>();
            // Names before 'C' get suffix 1, so A and B have tag1, while C, D and E have tag2.
            _db.AddRange("ABCDE".Select(name => new Country { Name = name.ToString(), Code = _tag + (name < 'C' ? "1" : "2") }));
            _db.SaveChanges();
        }

        /// <summary>
        /// The filter is a string expression that is interpreted at run time.
        /// </summary>
        private IQueryable<Country> Countries => _db.Set<Country>().AddFilter($"Code.StartsWith(\"{_tag}\")");

        public void Dispose() => _scope.Dispose();

        [Fact]
        public async Task Paging_gives_a_page_in_the_middle_the_last_page_and_the_total_pages()
        {
            // Page 2 of size 2 over A to E gives C and D; five rows at two per page make three
            // pages.
            var middle = await Countries.OrderBy(country => country.Name).ToPagedResultAsync(new PagingOptions(2, 2));
            Assert.Equal(new[] { "C", "D" }, middle.Items.Select(country => country.Name));
            Assert.Equal(5, middle.TotalCount);
            Assert.Equal(3, middle.TotalPages);

            // The third page holds only the one remaining row, E.
            var last = await Countries.OrderBy(country => country.Name).ToPagedResultAsync(new PagingOptions(3, 2));
            Assert.Equal(new[] { "E" }, last.Items.Select(country => country.Name));
        }

        [Fact]
        public void Sorting_by_field_names_orders_descending_then_by_the_next_field()
        {
            // Descending code puts the tag2 rows C, D and E before the tag1 rows A and B, and
            // names run ascending within each code.
            var sorted = Countries.AddSorting(new SortingField("Code", SortDirection.Descending), new SortingField("Name", SortDirection.Ascending));
            Assert.Equal(new[] { "C", "D", "E", "A", "B" }, sorted.Select(country => country.Name));
        }

        [Fact]
        public void A_string_filter_selects_the_matching_rows()
        {
            // Only B has code tag1 and a name other than A.
            Assert.Equal(new[] { "B" }, Countries.AddFilter($"Code == \"{_tag}1\" && Name != \"A\"").Select(country => country.Name));
        }

        [Fact]
        public void Includes_load_the_named_navigation()
        {
            _db.Add(new State { Name = _tag, Country = Countries.First() });
            _db.SaveChanges();
            // Clearing the tracker stops the country that is already tracked from being attached
            // to the state without Include.
            _db.ChangeTracker.Clear();

            var state = _db.Set<State>().AddIncludes("Country").Single(s => s.Name == _tag);
            Assert.True(_db.Entry(state).Reference(s => s.Country).IsLoaded);
        }
    }
}
