/*
 * Overall totals for library views and for library downloads.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class LibraryOverallDto
    {
        public OverallStatsDto ViewsOverall { get; set; }
        public OverallStatsDto DownloadsOverall { get; set; }
    }
}
