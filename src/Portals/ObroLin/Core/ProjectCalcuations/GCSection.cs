/*
 * GC inputs for a project calculation: trade selections plus unit, area, duration, bid, RFI, cost,
 * budget and schedule figures, each wrapped in Property. Ownership marks which party the section
 * belongs to, and audit fields record changes.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class GCSection : Entity, IHaveAudits
    {
        public Ownership Ownership { get; set; }
        public virtual ICollection<TradeSelection> TradesSelections { get; set; }
        /// <summary>
        /// These four inputs wrap int?, so they may be empty, unlike the plain int inputs that
        /// follow.
        /// </summary>
        public virtual Property<int?> NumberOfUnitsOrKeys { get; set; }
        public virtual Property<int?> PanelizedExteriorSkin { get; set; }
        public virtual Property<int?> TotalConstructionDurationMonths { get; set; }
        public virtual Property<int?> TotalGSF { get; set; }
        /// <summary>
        /// HoursPerBid is the only decimal input; the other numeric inputs are whole numbers.
        /// </summary>
        public virtual Property<decimal> HoursPerBid { get; set; }
        public virtual Property<int> BidsPerSub { get; set; }
        public virtual Property<int> CostPerFRI { get; set; }
        public virtual Property<int> CostPerHour { get; set; }
        public virtual Property<int> DailyWorkingHours { get; set; }
        public virtual Property<int> ExteriorSkinInstallDurationInWeeks { get; set; }
        public virtual Property<int> MonthlyGCBudget { get; set; }
        public virtual Property<int> RFIsPerSub { get; set; }
        public virtual Property<int> WorkingDaysOfWeek { get; set; }
        /// <summary>
        /// The state is stored as a string, like FactoryState in the factory section.
        /// </summary>
        public virtual Property<string> ProjectState { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
