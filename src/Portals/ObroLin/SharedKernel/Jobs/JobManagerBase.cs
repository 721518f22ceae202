/*
 * Lets job managers stamp a job model with the user behind it.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Jobs
{
    public abstract class JobManagerBase
    {
        protected void SetUserId(JobModel model, Guid? userId)
        {
            model.UserId = userId;
        }
    }
}
