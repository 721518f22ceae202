/*
 * Audited engineering proposal from a contact, holding their details, project name, a Token, notes
 * and a status from New through Rejected. It has optional links to a state, to a user and to an
 * engineering manager. UserId and EngineeringManagerId both point into the User table, so each
 * relation needs its own foreign key and navigation. It also holds the submission, design and
 * fabrication dates, the fee, a quote file, drawings and panel specifications.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.Region.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.EngineeringProposals
{
    public class EngineeringProposal : Entity, IHaveAudits
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string ProjectName { get; set; }
        public string Token { get; set; }
        public string Notes { get; set; }
        public EngineeringProposalStatus Status { get; set; }
        /// <summary>
        /// Nullable int key, so a proposal can have no state.
        /// </summary>
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        /// <summary>
        /// Nullable, so a proposal can exist with no linked user account.
        /// </summary>
        public Guid? UserId { get; set; }
        public virtual User User { get; set; }
        public Guid? EngineeringManagerId { get; set; }
        public virtual User EngineeringManager { get; set; }
        /// <summary>
        /// Non-nullable, unlike the two start dates below, which may be absent.
        /// </summary>
        public DateTime DateQuoteSubmitted { get; set; }
        public DateTime? DesignStartDate { get; set; }
        public DateTime? FabricationStartDate { get; set; }
        /// <summary>
        /// A decimal, so the fee is kept without binary floating-point rounding.
        /// </summary>
        public decimal EngineeringFee { get; set; }
        public bool AcceptedOnce { get; set; }
        public virtual TsnFile QuoteFile { get; set; }
        /// <summary>
        /// Both collections hold types that declare no key of their own.
        /// </summary>
        public virtual ICollection<TsnFile> Drawings { get; set; }
        public virtual ICollection<PanelSpecification> PanelSpecifications { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
