/*
 * Extension methods that fetch Category entities by Guid ID, singly or by a list of IDs.
 */
namespace Flow.WebPortal.Queries
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using Flow.WebPortal.Entities;

    public static class CategoryQueries
    {
        public static Category ById(this IQueryable<Category> source, Guid id)
        {
            return source.FirstOrDefault(e => e.ID == id);
        }

        public static IQueryable<Category> ByIds(this IQueryable<Category> source, Guid[] ids)
        {
            var idSet = ids.ToArray();
            // Contains over the local array becomes an IN test in the query; duplicate IDs yield
            // each row once.
            return source.Where(e => idSet.Contains(e.ID));
        }
    }
}
