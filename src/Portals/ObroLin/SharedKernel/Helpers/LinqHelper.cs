/*
 * Parses text such as "Name" or "Owner.Name" into a typed lambda over TEntity; text that doesn't
 * parse throws ParseException.
 */
using System;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;

namespace Portals.ObroLin.SharedKernel.Helpers
{
    public static class LinqHelper
    {
        public static Expression<Func<TEntity, TResult>> GetSelectorExpression<TEntity, TResult>(string expression)
        {
            return DynamicExpressionParser.ParseLambda<TEntity, TResult>(ParsingConfig.Default, false, expression);
        }
    }
}
