/*
 * Plain link between users and companies, kept apart from User.CompanyId, holding just the two
 * keys and their navigations.
 */
using System;
using Portals.ObroLin.Core.Companies.Entities;

namespace Portals.ObroLin.Core.Authentication.Entities
{
    public class UserCompanyAssignment
    {
        public Guid UserId { get; set; }
        public virtual User User { get; set; }
        public Guid CompanyId { get; set; }
        public virtual Company Company { get; set; }
    }
}
