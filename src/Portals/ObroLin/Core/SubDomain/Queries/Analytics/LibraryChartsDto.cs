/*
 * Two charts of the library: one for views and one for downloads.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class LibraryChartsDto
    {
        public AnalyticsChartDto ViewsChart { get; set; }
        public AnalyticsChartDto DownloadsChart { get; set; }
    }
}
