/*
 * Describes one property keyed by a string Id: its PropertyType, its PropertyDataType, a default
 * value held as text whatever the data type, an IsSercetForAffiliate flag, a read-only list of
 * option strings and audit fields.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class PropertyBluePrint : Entity<string>, IHaveAudits
    {
        public PropertyType PropertyType { get; set; }
        public PropertyDataType DataType { get; set; }
        public string DefaultValue { get; set; }
        public bool IsSercetForAffiliate { get; set; }
        public IReadOnlyCollection<string> Options { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
