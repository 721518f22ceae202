/*
 * Counts views or downloads of one engineering proposal, linking each counter row to the proposal
 * through EngineeringProposalId.
 */
using System;
using Portals.ObroLin.Core.EngineeringProposals;

namespace Portals.ObroLin.Core.Analytics
{
    public class EngineeringProposalViews : EntityViews
    {
        public Guid EngineeringProposalId { get; set; }
        public virtual EngineeringProposal EngineeringProposal { get; set; }
    }
}
