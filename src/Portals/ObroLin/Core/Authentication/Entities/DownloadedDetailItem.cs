/*
 * Audited link between a User and a DetailItem that keeps a DownloadTimes counter for the pair. It
 * declares no Id of its own and does not derive from Entity, so its only identifying values here
 * are UserId and DetailItemId.
 */
using System;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Authentication.Entities
{
    public class DownloadedDetailItem : IHaveAudits
    {
        public Guid UserId { get; set; }
        public virtual User User { get; set; }
        public Guid DetailItemId { get; set; }
        public virtual DetailItem DetailItem { get; set; }
        /// <summary>
        /// A plain int counter on the link row.
        /// </summary>
        public int DownloadTimes { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
