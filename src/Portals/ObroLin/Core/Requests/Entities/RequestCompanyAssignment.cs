/*
 * Join row linking an AccessRequest to a Company by both Guid keys, with audit fields; it
 * implements no IEntity and has no Id of its own.
 */
using System;
using Portals.ObroLin.Core.Companies.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Requests.Entities
{
    public class RequestCompanyAssignment : IHaveAudits
    {
        public Guid RequestId { get; set; }
        public virtual AccessRequest Request { get; set; }
        public Guid CompanyId { get; set; }
        public virtual Company Company { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
