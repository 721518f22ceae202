/*
 * One page of items with totals over all pages. The constructor stores its arguments unchecked, so
 * callers must keep TotalPages, PageNumber and the items consistent.
 */
using System.Collections.Generic;

namespace Portals.ObroLin.SharedKernel.Domain.Repositories.Paging
{
    public class PagedResult<T>
    {
        public PagedResult(int totalCount, int totalPages, int pageNumber, int pageSize, IReadOnlyCollection<T> items)
        {
            TotalCount = totalCount;
            TotalPages = totalPages;
            PageNumber = pageNumber;
            PageSize = pageSize;
            Items = items;
        }

        public int TotalCount { get; }
        public int TotalPages { get; }
        public int PageNumber { get; }
        public int PageSize { get; }
        public IReadOnlyCollection<T> Items { get; }
    }
}
