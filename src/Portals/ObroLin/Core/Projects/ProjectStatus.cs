/*
 * Stages of a project; New is zero and so the default.
 */
namespace Portals.ObroLin.Core.Projects
{
    public enum ProjectStatus
    {
        New,
        InProgress,
        Completed
    }
}
