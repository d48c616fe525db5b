/*
 * Extension methods that find BasketItem entities by Guid ID, one at a time or as a set.
 */
namespace Flow.WebPortal.Queries
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using Flow.WebPortal.Entities;

    public static class BasketItemQueries
    {
        public static BasketItem ById(this IQueryable<BasketItem> source, Guid id)
        {
            return source.FirstOrDefault(e => e.ID == id);
        }

        public static IQueryable<BasketItem> ByIds(this IQueryable<BasketItem> source, Guid[] ids)
        {
            // ToArray throws if ids is null; an empty array gives a query that matches no rows.
            var idSet = ids.ToArray();
            return source.Where(e => idSet.Contains(e.ID));
        }
    }
}
