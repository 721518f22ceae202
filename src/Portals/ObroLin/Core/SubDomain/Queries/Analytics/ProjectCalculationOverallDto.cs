/*
 * Overall stats for new project calculations and for their total savings.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class ProjectCalculationOverallDto
    {
        public OverallStatsDto NewProjectsOverall { get; set; }
        public OverallStatsDto TotalSavingsOverall { get; set; }
    }
}
