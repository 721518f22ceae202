/*
 * Audited detail library item with a name and number, and two TsnFile references: the file and its
 * thumbnail. Category membership goes through DetailItemCategory link rows, so one item can sit in
 * several categories.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.DetailLibrary.Entities
{
    public class DetailItem : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public string Number { get; set; }
        public virtual TsnFile File { get; set; }
        public virtual TsnFile Thumbnail { get; set; }
        public virtual ICollection<DetailItemCategory> DetailItemCategories { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
