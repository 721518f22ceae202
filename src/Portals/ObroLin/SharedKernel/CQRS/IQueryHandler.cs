/*
 * A MediatR handler restricted to queries whose result type matches TResult.
 */
using MediatR;

namespace Portals.ObroLin.SharedKernel.CQRS
{
    public interface IQueryHandler<in TQuery, TResult> : IRequestHandler<TQuery, TResult> where TQuery : IQuery<TResult>
    {
    }
}
