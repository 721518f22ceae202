/*
 * Audited product quote from a contact, with name, email, company, project, city and zip, a Token,
 * the quoted amount and a status from New through Rejected. It has optional links to a state and a
 * user account. ProductSpecifications holds the product line items with their quantities.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.Region.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProductQuotes
{
    public class ProductQuote : Entity, IHaveAudits
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string ProjectName { get; set; }
        public string CityName { get; set; }
        public string ZipCode { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// A decimal, so money amounts avoid binary floating-point rounding.
        /// </summary>
        public decimal QuoteAmount { get; set; }
        public ProductQuoteStatus Status { get; set; }
        /// <summary>
        /// Nullable, so a quote can have no state.
        /// </summary>
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        /// <summary>
        /// Nullable, so a quote can exist with no linked user account.
        /// </summary>
        public Guid? UserId { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<ProductSpecification> ProductSpecifications { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
