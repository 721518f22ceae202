/*
 * Application user built on ASP.NET Core Identity with a Guid key. It adds name and profile fields
 * and an Address value. It links the user to one optional Company and to the access request that
 * created the account, if there was one. Navigations reach favorite and downloaded detail items,
 * role links and extra company assignments. They also reach the project calculations the user
 * created or joined as owner, GC or factory. The IHaveAudits fields record who created and last
 * changed the row, and when.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Identity;
using Portals.ObroLin.Core.Authentication.ValueObjects;
using Portals.ObroLin.Core.Companies.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.Core.Requests.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Authentication.Entities
{
    public class User : IdentityUser<Guid>, IHaveAudits
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string AssignedColor { get; set; }
        /// <summary>
        /// Nullable, so a user can have no enabled value at all; code reading it must handle null
        /// as well as true and false.
        /// </summary>
        public bool? IsEnabled { get; set; }
        public bool IsInvestor { get; set; }
        public bool IsSubscripedToNews { get; set; }
        public bool IsCompanyAdmin { get; set; }
        public bool IsPolicyAgreedOn { get; set; }
        public virtual Address Address { get; set; }
        /// <summary>
        /// Optional, so a user may belong to no company; UserCompanyAssignments holds further
        /// company links separately from this one.
        /// </summary>
        public Guid? CompanyId { get; set; }
        public virtual Company Company { get; set; }
        /// <summary>
        /// Nullable; it is empty for accounts that have no linked access request.
        /// </summary>
        public Guid? CreatedByRequestId { get; set; }
        public virtual AccessRequest CreatedByRequest { get; set; }
        public virtual ICollection<FavoriteDetailItem> FavoriteDetailItems { get; set; }
        public virtual ICollection<DownloadedDetailItem> DownloadedDetailItems { get; set; }
        public virtual ICollection<UserRole> UserRoles { get; set; }
        public virtual ICollection<UserCompanyAssignment> UserCompanyAssignments { get; set; }
        /// <summary>
        /// The first collection holds ProjectCalculation rows; the other three hold the owner, GC
        /// and factory link rows, each of which has its own User navigation.
        /// </summary>
        public virtual ICollection<ProjectCalculation> CreatedProjectCalcs { get; set; }
        public virtual ICollection<ProjectCalculationOwner> OwnedProjectCalcs { get; set; }
        public virtual ICollection<ProjectCalculationGC> GCForProjectCalcs { get; set; }
        public virtual ICollection<ProjectCalculationFactory> FactoryForProjectCalcs { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
