/*
 * Charts named for new projects and for value, each holding three series.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class ProjectChartsDto
    {
        public AnalyticsChartDto NewProjectsChart { get; set; }
        public AnalyticsChartDto ValueChart { get; set; }
    }
}
