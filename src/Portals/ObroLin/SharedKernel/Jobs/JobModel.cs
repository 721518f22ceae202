/*
 * Base of every job payload; UserId stays null unless it is set.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Jobs
{
    public abstract class JobModel
    {
        public Guid? UserId { get; set; }
    }
}
