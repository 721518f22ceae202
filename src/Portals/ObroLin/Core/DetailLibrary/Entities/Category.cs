/*
 * Audited, self-referencing tree of detail library categories. A null ParentId leaves a category
 * with no parent, at the top of the tree, and Children holds its direct subcategories.
 * CategoryDetailItems links the category to items through DetailItemCategory rows.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.DetailLibrary.Entities
{
    public class Category : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public virtual Category Parent { get; set; }
        public virtual ICollection<Category> Children { get; set; }
        public virtual ICollection<DetailItemCategory> CategoryDetailItems { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
