/*
 * Audited link row between a Product and a ProductCategory. It holds a nullable ProductCategoryId
 * paired with the navigation, and a separate non-nullable CategoryId that has no navigation.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Products
{
    public class ProductToProductCategory : IHaveAudits
    {
        public Guid ProductId { get; set; }
        public virtual Product Product { get; set; }
        public Guid? ProductCategoryId { get; set; }
        public virtual ProductCategory ProductCategory { get; set; }
        public Guid CategoryId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
