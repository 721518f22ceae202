/*
 * Sets up and enqueues jobs, each carried by a JobModel subclass.
 */
namespace Portals.ObroLin.SharedKernel.Jobs
{
    public interface IJobManager
    {
        void Initialize();
        void Enqueue<TJobModel>(TJobModel model) where TJobModel : JobModel;
    }
}
