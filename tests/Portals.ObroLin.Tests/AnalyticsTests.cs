/*
 * Integration tests for the analytics queries, sent through MediatR against the database of the
 * shared ProgramFixture. The constructor empties the view, proposal and calculation tables with
 * foreign key checks switched off, so each test starts with none of those rows. The helpers insert
 * rows and then overwrite CreationDate with ExecuteUpdate, so a row can sit on any past day
 * whatever the save sets. Assertions compare totals, best days and chart points against dates
 * counted back from Today.
 */
using System;
using System.Linq;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Analytics;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.EngineeringProposals;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;
using Xunit;

namespace Portals.ObroLin.Tests
{
    /// <summary>
    /// The collection shares one ProgramFixture across the classes in it, and xUnit doesn't run
    /// those classes in parallel.
    /// </summary>
    [Collection(nameof(ProgramFixture))]
    public class AnalyticsTests
    {
        /// <summary>
        /// Captured once, when the class is first used, so every date in these tests counts from
        /// the same day.
        /// </summary>
        private static readonly DateTime Today = Clock.Today;
        private readonly ProgramFixture _fixture;

        public AnalyticsTests(ProgramFixture fixture)
        {
            _fixture = fixture;
            _fixture.InScope(db => db.Database.ExecuteSqlRaw(
                "SET FOREIGN_KEY_CHECKS = 0; DELETE FROM EntityViews; DELETE FROM EngineeringProposals; DELETE FROM ProjectCalculations; SET FOREIGN_KEY_CHECKS = 1;"));
        }

        private T Send<T>(IRequest<T> query)
        {
            // Each query gets a fresh scope, and the call blocks until the result is ready.
            using (var scope = _fixture.Services.CreateScope()) return scope.ServiceProvider.GetRequiredService<IMediator>().Send(query).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Adds one new DetailItem and one view row per tuple, dated DaysAgo days before Today.
        /// </summary>
        private void AddDetailItemViews(params (int DaysAgo, int Count, OperationType Type)[] views)
        {
            var item = new DetailItem { Name = "Wall panel", Number = "D-1" };
            _fixture.InScope(db =>
            {
                db.Add(item);
                db.AddRange(views.Select(v => new DetailItemViews { DetailItem = item, Date = Today.AddDays(-v.DaysAgo), Count = v.Count, OperationType = v.Type }));
                db.SaveChanges();
            });
        }

        private EngineeringProposal AddProposal(DateTime created, decimal fee = 0)
        {
            var proposal = new EngineeringProposal { ProjectName = "Tower", EngineeringFee = fee };
            _fixture.InScope(db =>
            {
                db.Add(proposal);
                db.SaveChanges();
                // Runs straight in SQL after SaveChanges and bypasses change tracking, so the
                // returned proposal object keeps its own CreationDate.
                db.Set<EngineeringProposal>().Where(p => p.Id == proposal.Id).ExecuteUpdate(s => s.SetProperty(p => p.CreationDate, created));
            });
            return proposal;
        }

        private void AddCalculation(DateTime created, decimal costSaving, decimal acceleratedRevenue)
        {
            var calculation = new ProjectCalculation
            {
                ProjectName = "Hotel",
                CalculationResult = new CalculationResult { TotalCostSaving = costSaving, TotalAcceleratedRevenue = acceleratedRevenue }
            };
            _fixture.InScope(db =>
            {
                db.Add(calculation);
                db.SaveChanges();
                db.Set<ProjectCalculation>().Where(p => p.Id == calculation.Id).ExecuteUpdate(s => s.SetProperty(p => p.CreationDate, created));
            });
        }

        /// <summary>
        /// BestEver must be non-null here, or reading its Date throws NullReferenceException.
        /// </summary>
        private static void AssertStats(OverallStatsDto stats, decimal allTime, decimal today, DateTime bestDay, decimal bestAmount)
        {
            Assert.Equal(allTime, stats.AllTime);
            Assert.Equal(today, stats.Today);
            Assert.Equal(bestDay, stats.BestEver.Date);
            Assert.Equal(bestAmount, stats.BestEver.Amount);
        }

        private static void AssertPairs(System.Collections.Generic.IEnumerable<DateAmountPair> pairs, params (DateTime Date, decimal Amount)[] expected)
        {
            // Both sides are sorted by date, so the order of the returned points doesn't matter,
            // but every point, zero amounts included, must match.
            Assert.Equal(expected.OrderBy(e => e.Date), pairs.Select(p => (p.Date, p.Amount)).OrderBy(p => p.Date));
        }

        [Fact]
        public void LibraryOverallCountsViewsAndDownloads()
        {
            // Views total 3 + 5 + 2 = 10, with 3 today and the best day two days ago with 5;
            // downloads total 1 + 4 = 5, with 1 today and the best day three days ago with 4.
            AddDetailItemViews((0, 3, OperationType.View), (2, 5, OperationType.View), (40, 2, OperationType.View), (0, 1, OperationType.Download), (3, 4, OperationType.Download));

            var overall = Send(new GetOverallStatsQuery<DetailItem, LibraryOverallDto>());

            AssertStats(overall.ViewsOverall, 10, 3, Today.AddDays(-2), 5);
            AssertStats(overall.DownloadsOverall, 5, 1, Today.AddDays(-3), 4);
        }

        [Fact]
        public void LibraryChartsGroupByDayWeekAndMonth()
        {
            AddDetailItemViews((0, 3, OperationType.View), (40, 2, OperationType.View), (200, 7, OperationType.View), (400, 9, OperationType.View), (1, 4, OperationType.Download));

            var charts = Send(new GetAnalyticsChartQuery<DetailItem, LibraryChartsDto>());

            // Only today's view shows in Daily, so rows 40 days back and older are left out of it.
            AssertPairs(charts.ViewsChart.Daily, (Today, 3));
            // The 200- and 400-day rows fall outside the weekly series.
            AssertPairs(charts.ViewsChart.Weekly, (Today.GetWeekStart(), 3), (Today.AddDays(-40).GetWeekStart(), 2));
            // 3 + 2 + 7 = 12: the 400-day row lies beyond the twelve monthly buckets.
            Assert.Equal(12, charts.ViewsChart.Monthly.Sum(p => p.Amount));
            Assert.Contains(charts.ViewsChart.Monthly, p => p.Date == Today.AddDays(-200).GetMonthStart() && p.Amount == 7);
            AssertPairs(charts.DownloadsChart.Daily, (Today.AddDays(-1), 4));
        }

        [Fact]
        public void EngineeringProposalsOverallCountsNewProposalsAndViews()
        {
            // Six proposals: two now, three at 10:00 three days ago and one 50 days back.
            var proposal = AddProposal(Clock.Now);
            AddProposal(Clock.Now);
            for (var i = 0; i < 3; i++) AddProposal(Today.AddDays(-3).AddHours(10));
            AddProposal(Today.AddDays(-50));
            _fixture.InScope(db =>
            {
                db.AddRange(new EngineeringProposalViews { EngineeringProposalId = proposal.Id, Date = Today, Count = 4, OperationType = OperationType.View },
                    new EngineeringProposalViews { EngineeringProposalId = proposal.Id, Date = Today.AddDays(-1), Count = 6, OperationType = OperationType.View });
                db.SaveChanges();
            });

            var overall = Send(new GetOverallStatsQuery<EngineeringProposal, ProjectOverallDto>());

            // New: 6 all-time, 2 today, and the best day three days ago with 3. Value here sums
            // view counts on one proposal: 4 + 6 = 10, with 4 today and the best day yesterday
            // with 6.
            AssertStats(overall.NewProjectsOverall, 6, 2, Today.AddDays(-3), 3);
            AssertStats(overall.ValueOverall, 10, 4, Today.AddDays(-1), 6);
        }

        [Fact]
        public void EngineeringProposalsChartsGroupNewProposalsAndViews()
        {
            var proposal = AddProposal(Clock.Now);
            AddProposal(Today.AddDays(-3).AddHours(10));
            AddProposal(Today.AddDays(-60));
            _fixture.InScope(db =>
            {
                db.Add(new EngineeringProposalViews { EngineeringProposalId = proposal.Id, Date = Today.AddDays(-1), Count = 6, OperationType = OperationType.View });
                db.SaveChanges();
            });

            var charts = Send(new GetAnalyticsChartQuery<EngineeringProposal, ProjectChartsDto>());

            // Daily lists only days that have proposals; the 60-day one is left out of Daily but
            // appears in Weekly and Monthly, so both sums are 3.
            AssertPairs(charts.NewProjectsChart.Daily, (Today, 1), (Today.AddDays(-3), 1));
            Assert.Equal(3, charts.NewProjectsChart.Weekly.Sum(p => p.Amount));
            Assert.Contains(charts.NewProjectsChart.Weekly, p => p.Date == Today.AddDays(-60).GetWeekStart() && p.Amount == 1);
            Assert.Equal(3, charts.NewProjectsChart.Monthly.Sum(p => p.Amount));
            AssertPairs(charts.ValueChart.Daily, (Today.AddDays(-1), 6));
            // Value comes only from the single view row dated yesterday.
            AssertPairs(charts.ValueChart.Weekly, (Today.AddDays(-1).GetWeekStart(), 6));
        }

        [Fact]
        public void EngineeringProposalsValueChartSumsFeesByMonthAndFillsEmptyMonths()
        {
            var thisMonth = Today.GetMonthStart();
            // Two fees on the first day of this month add up to 150.
            AddProposal(thisMonth.AddHours(9), 100);
            AddProposal(thisMonth.AddHours(11), 50);
            // Five days in keeps the row inside that month whatever its length.
            AddProposal(thisMonth.AddMonths(-2).AddDays(5), 30);

            var chart = Send(new GetEngineeringProposalsValueAnalyticsChartQuery()).ToArray();

            Assert.Equal(Enumerable.Range(0, 12).Select(m => thisMonth.AddMonths(-m)), chart.Select(p => p.Date));
            // Index m is m months before this month, so 30 sits at index 2 and months without
            // proposals appear as 0.
            Assert.Equal(new decimal[] { 150, 0, 30, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, chart.Select(p => p.Amount));
        }

        [Fact]
        public void ProjectCalculationsOverallCountsNewCalculationsAndSavings()
        {
            // Each calculation's saving is costSaving plus acceleratedRevenue: 150 now and 70 for
            // each of two made five days ago.
            AddCalculation(Clock.Now, 100, 50);
            AddCalculation(Today.AddDays(-5).AddHours(8), 60, 10);
            AddCalculation(Today.AddDays(-5).AddHours(9), 60, 10);

            var overall = Send(new GetOverallStatsQuery<ProjectCalculation, ProjectCalculationOverallDto>());

            // Three in all, one today, and the best day five days back with two.
            AssertStats(overall.NewProjectsOverall, 3, 1, Today.AddDays(-5), 2);
            // 150 + 70 + 70 = 290; today's 150 beats the 140 of the day five days back.
            AssertStats(overall.TotalSavingsOverall, 290, 150, Today, 150);
        }

        [Fact]
        public void OverallQueriesOnAnEmptyDatabaseAnswerZerosAndNoBestDay()
        {
            var library = Send(new GetOverallStatsQuery<DetailItem, LibraryOverallDto>());
            var proposals = Send(new GetOverallStatsQuery<EngineeringProposal, ProjectOverallDto>());
            var calculations = Send(new GetOverallStatsQuery<ProjectCalculation, ProjectCalculationOverallDto>());

            // Every stats object must report zeros and a null BestEver when no rows exist.
            foreach (var stats in new[] { library.ViewsOverall, library.DownloadsOverall, proposals.NewProjectsOverall, proposals.ValueOverall, calculations.NewProjectsOverall, calculations.TotalSavingsOverall })
            {
                Assert.Equal(0, stats.AllTime);
                Assert.Equal(0, stats.Today);
                Assert.Null(stats.BestEver);
            }
        }
    }
}
