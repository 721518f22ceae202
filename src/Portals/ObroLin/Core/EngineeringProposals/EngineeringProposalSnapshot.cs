/*
 * Audited copy of an engineering proposal's contact, status, dates, fee, notes and files, tied
 * back to the source by EngineeringProposalId. Users are held as UserReference values that carry
 * only an optional id, not as navigations to User. Unlike the proposal, it has no Token, state,
 * AcceptedOnce flag or navigation back to the proposal.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.EngineeringProposals
{
    public class EngineeringProposalSnapshot : Entity, IHaveAudits
    {
        /// <summary>
        /// A plain Guid with no navigation property on this type.
        /// </summary>
        public Guid EngineeringProposalId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string ProjectName { get; set; }
        public EngineeringProposalStatus Status { get; set; }
        public DateTime DateQuoteSubmitted { get; set; }
        public DateTime? DesignStartDate { get; set; }
        public DateTime? FabricationStartDate { get; set; }
        public decimal EngineeringFee { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Only the user id is kept here, so reading user details needs a separate lookup.
        /// </summary>
        public virtual UserReference User { get; set; }
        public virtual UserReference EngineeringManager { get; set; }
        public virtual TsnFile QuoteFile { get; set; }
        public virtual ICollection<TsnFile> Drawings { get; set; }
        public virtual ICollection<PanelSpecification> PanelSpecifications { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
