/*
 * Audited link row that places one DetailItem in one Category. It has no Id, so only the two keys
 * tell rows apart. Many such rows let an item belong to many categories and a category hold many
 * items.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.DetailLibrary.Entities
{
    public class DetailItemCategory : IHaveAudits
    {
        public Guid DetailItemId { get; set; }
        public virtual DetailItem DetailItem { get; set; }
        public Guid CategoryId { get; set; }
        public virtual Category Category { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
