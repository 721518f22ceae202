/*
 * Overall stats named for new projects and for value.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class ProjectOverallDto
    {
        public OverallStatsDto NewProjectsOverall { get; set; }
        public OverallStatsDto ValueOverall { get; set; }
    }
}
