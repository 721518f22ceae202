/*
 * Marks a read request; it is a MediatR request returning TResult.
 */
using MediatR;

namespace Portals.ObroLin.SharedKernel.CQRS
{
    public interface IQuery<out TResult> : IRequest<TResult>
    {
    }
}
