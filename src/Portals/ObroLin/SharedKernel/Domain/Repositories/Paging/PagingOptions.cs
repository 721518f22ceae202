/*
 * Page number and page size, stored as given without range checks.
 */
namespace Portals.ObroLin.SharedKernel.Domain.Repositories.Paging
{
    public class PagingOptions
    {
        public PagingOptions(int pageNumber, int pageSize)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
        }

        public int PageNumber { get; }
        public int PageSize { get; }
    }
}
