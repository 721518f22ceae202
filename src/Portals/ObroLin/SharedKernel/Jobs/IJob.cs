/*
 * Runs one job model of type TJobModel asynchronously.
 */
using System.Threading.Tasks;

namespace Portals.ObroLin.SharedKernel.Jobs
{
    public interface IJob<in TJobModel> where TJobModel : JobModel
    {
        Task RunAsync(TJobModel model);
    }
}
