/*
 * Stores one access request: the requester's name, email, company and project, a location, a
 * token, and a RequestState that starts at Pending, the enum's zero value. The location is kept
 * both as raw text (city, state code, zip) and as a State navigation. CreatedUsers lists users
 * tied to the request. CompanyAssignments links the request to companies through
 * RequestCompanyAssignment rows.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.Region.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Requests.Entities
{
    public class AccessRequest : Entity, IHaveAudits
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public string ProjectName { get; set; }
        public string CityName { get; set; }
        public string StateCode { get; set; }
        public string ZipCode { get; set; }
        public string Token { get; set; }
        public RequestState RequestState { get; set; }
        public virtual State State { get; set; }
        public virtual ICollection<User> CreatedUsers { get; set; }
        public virtual ICollection<RequestCompanyAssignment> CompanyAssignments { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
