/*
 * Holds a stored report as a name and a TsnFile reference, plus audit fields recording who created
 * and last modified it, and when.
 */
using System;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Analytics
{
    public class Report : Entity, IHaveAudits
    {
        public string Name { get; set; }
        public virtual TsnFile File { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
