/*
 * Audited line item tying one Product to one ProductQuote with a quantity. Unlike the link rows
 * that declare no Id, it derives from Entity.
 */
using System;
using Portals.ObroLin.Core.Products;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProductQuotes
{
    public class ProductSpecification : Entity, IHaveAudits
    {
        public Guid ProductId { get; set; }
        public virtual Product Product { get; set; }
        public Guid ProductQuoteId { get; set; }
        public virtual ProductQuote ProductQuote { get; set; }
        /// <summary>
        /// A plain int with no range check on this type, so zero or negative values are not
        /// rejected here.
        /// </summary>
        public int Quantity { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
