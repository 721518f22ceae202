/*
 * Kind of change in a history entry: Create, Modify or Delete.
 */
namespace Portals.ObroLin.Core.Logging
{
    public enum ChangeKind
    {
        Create,
        Modify,
        Delete
    }
}
