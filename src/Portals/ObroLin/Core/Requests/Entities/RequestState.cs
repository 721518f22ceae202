/*
 * Outcomes of an access request; Pending is zero, the default.
 */
namespace Portals.ObroLin.Core.Requests.Entities
{
    public enum RequestState
    {
        Pending,
        Approved,
        Rejected
    }
}
