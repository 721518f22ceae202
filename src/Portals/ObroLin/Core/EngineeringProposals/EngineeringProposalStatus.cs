/*
 * Status of an engineering proposal: New, Submitted, Accepted or Rejected.
 */
namespace Portals.ObroLin.Core.EngineeringProposals
{
    public enum EngineeringProposalStatus
    {
        New,
        Submitted,
        Accepted,
        Rejected
    }
}
