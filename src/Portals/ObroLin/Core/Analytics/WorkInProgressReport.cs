/*
 * Stores a work-in-progress report as two strings, IframeCode and Src, plus the creation and
 * modification audit fields shared by audited entities.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Analytics
{
    public class WorkInProgressReport : Entity, IHaveAudits
    {
        public string IframeCode { get; set; }
        public string Src { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
