/*
 * Extension methods on UserLogin queries: Validate checks an email and password pair and stamps
 * the access time on success, and ById and ByIds look logins up by key.
 */
namespace Flow.WebPortal.Queries
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using Flow.WebPortal.Entities;

    public static class UserLoginQueries
    {
        public static UserLogin Validate(this IQueryable<UserLogin> source, string emailAddress, string password)
        {
            // The email match runs in the database, so case handling follows the column's
            // collation; with duplicate emails only the first row is checked.
            var login = source.FirstOrDefault(l => l.Email == emailAddress);
            if (login == null)
            {
                // Failure
                return null;
            }

            // An unknown email and a wrong password both return null, so callers cannot tell them
            // apart.
            if (!login.ValidatePassword(password))
            {
                // Failure
                return null;
            }

            // Success (update time accessed)
            login.TimeAccessed = DateTime.UtcNow;
            // The new TimeAccessed reaches the database only when the caller saves the context.
            return login;
        }

        public static UserLogin ById(this IQueryable<UserLogin> source, Guid id)
        {
            return source.FirstOrDefault(e => e.ID == id);
        }

        public static IQueryable<UserLogin> ByIds(this IQueryable<UserLogin> source, Guid[] ids)
        {
            var idSet = ids.ToArray();
            return source.Where(e => idSet.Contains(e.ID));
        }
    }
}
