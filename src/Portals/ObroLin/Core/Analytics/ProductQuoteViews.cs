/*
 * Counts views or downloads of one product quote, linked through ProductQuoteId.
 */
using System;
using Portals.ObroLin.Core.ProductQuotes;

namespace Portals.ObroLin.Core.Analytics
{
    public class ProductQuoteViews : EntityViews
    {
        public Guid ProductQuoteId { get; set; }
        public virtual ProductQuote ProductQuote { get; set; }
    }
}
