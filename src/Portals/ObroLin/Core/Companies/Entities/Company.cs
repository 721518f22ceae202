/*
 * Audited company record with a name, TsnNo and a CompanyType of Owner, GC or Factory. Employees
 * holds the users attached to the company.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Companies.Entities
{
    public class Company : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public string TsnNo { get; set; }
        public CompanyType CompanyType { get; set; }
        public virtual ICollection<User> Employees { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
