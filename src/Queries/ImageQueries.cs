/*
 * Extension methods that look up Image entities by Guid ID on any IQueryable source.
 */
namespace Flow.WebPortal.Queries
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using Flow.WebPortal.Entities;

    public static class ImageQueries
    {
        public static Image ById(this IQueryable<Image> source, Guid id)
        {
            // Executes immediately and returns null if no Image has this ID.
            return source.FirstOrDefault(e => e.ID == id);
        }

        public static IQueryable<Image> ByIds(this IQueryable<Image> source, Guid[] ids)
        {
            var idSet = ids.ToArray();
            return source.Where(e => idSet.Contains(e.ID));
        }
    }
}
