/*
 * Counts views or downloads of one detail item, linking each counter row to a DetailItem through
 * DetailItemId.
 */
using System;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Core.Analytics
{
    public class DetailItemViews : EntityViews
    {
        public Guid DetailItemId { get; set; }
        public virtual DetailItem DetailItem { get; set; }
    }
}
