/*
 * Records a selection for one trade: a string TradeKey and the chosen value as a tracked
 * Property<string>, audited, with a Guid Id generated at construction.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class TradeSelection : IEntity<Guid>, IHaveAudits
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string TradeKey { get; set; }
        public virtual Property<string> Selection { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
