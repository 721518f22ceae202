/*
 * A job that needs no model; RunAsync takes no arguments.
 */
using System.Threading.Tasks;

namespace Portals.ObroLin.SharedKernel.Jobs
{
    public interface IPeriodicJob
    {
        Task RunAsync();
    }
}
