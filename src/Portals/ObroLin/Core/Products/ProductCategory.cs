/*
 * Audited, self-referencing tree of product categories. A null ParentId leaves a category with no
 * parent, and Children holds its direct subcategories. CategoryProducts links the category to
 * products through ProductToProductCategory rows.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Products
{
    public class ProductCategory : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public virtual ProductCategory Parent { get; set; }
        public virtual ICollection<ProductCategory> Children { get; set; }
        public virtual ICollection<ProductToProductCategory> CategoryProducts { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
