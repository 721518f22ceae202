/*
 * One chart point; the parameterless constructor leaves Date at DateTime.MinValue and Amount at
 * zero.
 */
using System;

namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class DateAmountPair
    {
        public DateAmountPair()
        {
        }

        public DateAmountPair(DateTime date, decimal amount)
        {
            Date = date;
            Amount = amount;
        }

        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
    }
}
