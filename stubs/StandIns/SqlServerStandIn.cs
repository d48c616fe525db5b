// Stand-in for SQL Server: serves the provider name System.Data.SqlClient with SQLite, creates
// the database file from Schema.sql, and answers the search procedures (see SearchProcedures).
using System.Configuration;
using System.Data.Entity;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.IO;

namespace StandIns
{
	public class SqlServerStandIn : DbConfiguration
	{
		public const string ProviderName = "System.Data.SqlClient";

		public SqlServerStandIn()
		{
			SetProviderFactory(ProviderName, SQLiteFactory.Instance);
			SetProviderServices(ProviderName, new ProviderServices((DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices))));
			AddInterceptor(new SearchProcedures());
		}

		/// <summary>
		/// Puts the stand-in in force; must run before the first use of Database. Creates the
		/// database file of the connection string "elbevel" when it is missing.
		/// </summary>
		public static void Install()
		{
			var settings = ConfigurationManager.ConnectionStrings["elbevel"];
			var builder = new SQLiteConnectionStringBuilder(settings.ConnectionString);
			var file = builder.DataSource.StartsWith("|DataDirectory|")
				? Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, builder.DataSource.Substring("|DataDirectory|".Length))
				: builder.DataSource;
			if (!File.Exists(file))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
				using (var connection = new SQLiteConnection(settings.ConnectionString))
				using (var script = typeof(SqlServerStandIn).Assembly.GetManifestResourceStream("StandIns.Schema.sql"))
				using (var command = connection.CreateCommand())
				{
					connection.Open();
					command.CommandText = new StreamReader(script).ReadToEnd();
					command.ExecuteNonQuery();
				}
			}
			SetConfiguration(new SqlServerStandIn());
		}
	
		/// <summary>
		/// SQLite's services, except that a stored procedure call becomes a plain command named
		/// after the procedure, which SearchProcedures answers.
		/// </summary>
		class ProviderServices : DbProviderServices
		{
			readonly DbProviderServices sqlite;

			public ProviderServices(DbProviderServices sqlite) { this.sqlite = sqlite; }

			protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
			{
				var function = tree as DbFunctionCommandTree;
				if (function == null)
					return sqlite.CreateCommandDefinition(manifest, tree);
				var command = SQLiteFactory.Instance.CreateCommand();
				command.CommandText = function.EdmFunction.Name;
				foreach (var parameter in function.Parameters)
				{
					var copy = command.CreateParameter();
					copy.ParameterName = parameter.Key;
					command.Parameters.Add(copy);
				}
				return CreateCommandDefinition(command);
			}

			protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
			{
				sqlite.SetParameterValue(parameter, parameterType, value);
			}

			protected override string GetDbProviderManifestToken(DbConnection connection)
			{
				return sqlite.GetProviderManifestToken(connection);
			}

			protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
			{
				return sqlite.GetProviderManifest(manifestToken);
			}
		}
	}
}
