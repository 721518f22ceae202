/*
 * Audited base record for a calculation participant: the calculation id, an optional user id,
 * name, email, company name and a Token. The owner, GC and factory subtypes add the navigations.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class ProjectCalculationUser : IEntity<Guid>, IHaveAudits
    {
        /// <summary>
        /// A new Guid is set at construction, so each participant row has an id before it is saved.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid ProjectCalculationId { get; set; }
        /// <summary>
        /// Nullable, so a participant can be recorded by name and email without a linked account.
        /// </summary>
        public Guid? UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string Token { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
