// Stand-in for the maker's Fentevan.Data.DbUpdates schema updater, written from its callers in src/.
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Linq;
using System.Text.RegularExpressions;

namespace Fentevan.Data.DbUpdates
{
	/// <summary>
	/// One numbered schema update. Run works through Execute inside the update's own transaction.
	/// </summary>
	public abstract class DbUpdateBase
	{
		public abstract string LogMessage { get; }

		protected DbConnection Connection { get; private set; }
		protected DbTransaction Transaction { get; set; }

		protected abstract void Run();

		protected void Execute(string sql)
		{
			using (var command = Connection.CreateCommand())
			{
				command.Transaction = Transaction;
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
		}

		internal void Apply(DbConnection connection, int number)
		{
			Connection = connection;
			Transaction = connection.BeginTransaction();
			try
			{
				Run();
				using (var command = connection.CreateCommand())
				{
					command.Transaction = Transaction;
					command.CommandText = "insert into " + AssemblyDbUpdater.LogTable + "(Number, LogMessage, TimeApplied) values(@number, @message, @time)";
					AddParameter(command, "@number", number);
					AddParameter(command, "@message", LogMessage);
					AddParameter(command, "@time", DateTime.Now);
					command.ExecuteNonQuery();
				}
				Transaction.Commit();
			}
			catch
			{
				Transaction.Rollback();
				throw;
			}
		}

		static void AddParameter(DbCommand command, string name, object value)
		{
			var parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Value = value;
			command.Parameters.Add(parameter);
		}
	}

	/// <summary>
	/// Applies the DbUpdateN classes of an assembly whose number is above the last one the
	/// database records, in order.
	/// </summary>
	public class AssemblyDbUpdater
	{
		public const string LogTable = "DbUpdateLog";
		static readonly Regex UpdateName = new Regex(@"^DbUpdate(\d+)$");
		readonly Type anchor;

		public AssemblyDbUpdater(Type typeInAssembly)
		{
			anchor = typeInAssembly;
		}

		public void Update(ConnectionStringSettings settings)
		{
			var updates = anchor.Assembly.GetTypes()
				.Where(t => typeof(DbUpdateBase).IsAssignableFrom(t) && !t.IsAbstract && UpdateName.IsMatch(t.Name))
				.Select(t => new { Type = t, Number = int.Parse(UpdateName.Match(t.Name).Groups[1].Value) })
				.OrderBy(u => u.Number)
				.ToArray();

			var factory = DbConfiguration.DependencyResolver.GetService<DbProviderFactory>(settings.ProviderName);
			using (var connection = factory.CreateConnection())
			{
				connection.ConnectionString = settings.ConnectionString;
				connection.Open();
				var applied = LastApplied(connection);
				foreach (var update in updates.Where(u => u.Number > applied))
					((DbUpdateBase)Activator.CreateInstance(update.Type, true)).Apply(connection, update.Number);
			}
		}

		static int LastApplied(DbConnection connection)
		{
			using (var command = connection.CreateCommand())
			{
				try
				{
					command.CommandText = "select max(Number) from " + LogTable;
					var last = command.ExecuteScalar();
					return last == null || last is DBNull ? 0 : Convert.ToInt32(last);
				}
				catch (DbException)
				{
					command.CommandText = "create table " + LogTable + "(Number int not null primary key, LogMessage nvarchar(500) not null, TimeApplied datetime not null)";
					command.ExecuteNonQuery();
					return 0;
				}
			}
		}
	}
}
