/*
 * Status of a product quote: New, Submitted, Accepted or Rejected.
 */
namespace Portals.ObroLin.Core.ProductQuotes
{
    public enum ProductQuoteStatus
    {
        New,
        Submitted,
        Accepted,
        Rejected
    }
}
