/*
 * Creation time and author, plus modification time and author, where ModificationDate is nullable.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Domain.Entities
{
    public interface IHaveAudits
    {
        DateTime CreationDate { get; set; }
        string CreatedBy { get; set; }
        DateTime? ModificationDate { get; set; }
        string ModifiedBy { get; set; }
    }
}
