// Stand-in for the SQL Server search procedures (DbUpdate23, DbUpdate26, DbUpdate27), which
// SQLite lacks: the procedure call is answered by a parameterised SQLite query with the same
// result columns. Full-text search becomes a plain whole-word match of the term in
// SearchData.SearchText, ranked by how often it occurs.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;

namespace StandIns
{
	public class SearchProcedures : IDbCommandInterceptor
	{
		// The tour's first TourImages image by SortOrder, else its group's first.
		const string ImageID = @"coalesce(
	(select i.ID from Image i where i.TourID = t.ID and i.ImageKey = 'TourImages' order by i.SortOrder limit 1),
	(select i.ID from Image i where i.TourGroupID = t.TourGroupID and i.ImageKey = 'TourImages' order by i.SortOrder limit 1))";

		// Words are set apart by spaces of their own, so " word " counts each whole-word occurrence.
		const string FullTextSearchProc = @"
select * from (
	select t.ID, t.Code, t.DisplayName, t.Summary, " + ImageID + @" as ImageID,
		(length(words) - length(replace(words, ' ' || lower(@SearchTerm) || ' ', ''))) / (length(@SearchTerm) + 2) as Score
	from (select TourID, ' ' || replace(replace(replace(replace(replace(lower(SearchText), ',', ' '), '.', ' '), '!', ' '), '?', ' '), ' ', '  ') || ' ' as words
		from SearchData) sd
	inner join Tour t on t.ID = sd.TourID
	where length(@SearchTerm) > 0)
where Score > 0
order by Score desc";

		const string AdvancedSearch = @"
select t.ID, t.Code, t.DisplayName, t.Summary, " + ImageID + @" as ImageID,
	(case when ti.DepartureLocationID = @depart then 1 else 0 end) +
	(case when ti.DurationID = @duration then 1 else 0 end) +
	(case when exists(select * from TourDestination td where td.DestinationID = @dest and td.TourID = t.ID) then 1 else 0 end) as Score
from Tour t
inner join TourInfo ti on ti.TourID = t.ID
order by Score desc";

		const string SearchAll = @"
select t.ID, t.Code, t.DisplayName, t.Summary, " + ImageID + @" as ImageID, 0 as Score
from Tour t
order by t.Code";

		public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
		{
			var name = command.CommandText;
			var sql = name == "FullTextSearchProc" ? FullTextSearchProc
				: name == "AdvancedSearch" ? AdvancedSearch
				: name == "SearchAll" ? SearchAll
				: null;
			if (sql == null)
				return;

			using (var query = command.Connection.CreateCommand())
			{
				query.Transaction = command.Transaction;
				query.CommandText = sql;
				foreach (DbParameter parameter in command.Parameters)
				{
					var copy = query.CreateParameter();
					copy.ParameterName = "@" + parameter.ParameterName.TrimStart('@');
					copy.Value = parameter.Value ?? DBNull.Value;
					query.Parameters.Add(copy);
				}
				interceptionContext.Result = Read(query);
			}
		}

		/// <summary>
		/// SQLite gives computed columns no declared type, so the rows are handed on with the
		/// procedures' column types.
		/// </summary>
		static DbDataReader Read(DbCommand query)
		{
			var table = new DataTable();
			table.Columns.Add("ID", typeof(Guid));
			table.Columns.Add("Code", typeof(string));
			table.Columns.Add("DisplayName", typeof(string));
			table.Columns.Add("Summary", typeof(string));
			table.Columns.Add("ImageID", typeof(Guid));
			table.Columns.Add("Score", typeof(int));
			using (var reader = query.ExecuteReader())
			{
				while (reader.Read())
				{
					table.Rows.Add(
						new Guid(reader.GetValue(0).ToString()),
						reader.GetString(1),
						reader.GetString(2),
						reader.GetString(3),
						reader.IsDBNull(4) ? (object)DBNull.Value : new Guid(reader.GetValue(4).ToString()),
						Convert.ToInt32(reader.GetValue(5)));
				}
			}
			return table.CreateDataReader();
		}

		public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
		public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
		public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
		public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
		public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
	}
}
