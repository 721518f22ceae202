/*
 * Audited catalog product with a name, part number and optional height and width. Category links
 * go through ProductToProductCategory rows.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Products
{
    public class Product : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public string PartNumber { get; set; }
        /// <summary>
        /// Height and Width are nullable decimals, so a product may have no dimensions recorded.
        /// </summary>
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public virtual ICollection<ProductToProductCategory> ProductCategories { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
