/*
 * Counts views or downloads of one project, linked through ProjectId.
 */
using System;
using Portals.ObroLin.Core.Projects;

namespace Portals.ObroLin.Core.Analytics
{
    public class ProjectViews : EntityViews
    {
        public Guid ProjectId { get; set; }
        public virtual Project Project { get; set; }
    }
}
