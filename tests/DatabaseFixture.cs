using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using StandIns;
using Xunit;

/// <summary>
/// Does the host's part once for the tests that use the database: a fresh database file, the
/// stand-ins in force and the route service started.
/// </summary>
public class DatabaseFixture : IDisposable
{
	readonly ServiceHost routeService;

	public DatabaseFixture()
	{
		KeepAppConfig();
		var data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		if (Directory.Exists(data))
			Directory.Delete(data, true);
		log4net.Config.XmlConfigurator.Configure();
		SqlServerStandIn.Install();
		routeService = RouteServiceStandIn.Start();
	}

	public void Dispose() { routeService.Close(); }

	/// <summary>
	/// The test runner loads System.Web, so Entity Framework looks for ASP.NET on its first use,
	/// and under Mono starting ASP.NET's runtime outside the default application domain swaps
	/// the test assembly's configuration for an empty web one. The runtime is started here once
	/// and the configuration put back.
	/// </summary>
	static void KeepAppConfig()
	{
		var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
		if (system == null)
			return;
		var appConfig = system.GetValue(null);
		Type.GetType("System.Web.HttpRuntime, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
			.GetProperty("AppDomainAppVirtualPath").GetValue(null);
		system.SetValue(null, appConfig);
	}

	/// <summary>
	/// A saved tour as a tour page leaves it: group, departure, destination, duration, info and map.
	/// Call inside a context.
	/// </summary>
	public static Tour NewTour(string name = "Harbour Cruise", TourGroup group = null)
	{
		var suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
		var tour = new Tour
		{
			TourGroup = group ?? new TourGroup { InternalName = "Group " + suffix, Description = "Group description" },
			Code = suffix, DisplayName = name, Summary = "Summary of " + name, TimeModified = DateTime.Now,
		};
		tour.TourInfo = new TourInfo
		{
			Price = 100, Description = "Info", Duration = new Duration { Name = "Duration " + suffix },
			Location = new Location { Name = "Departure " + suffix },
		};
		tour.TourMapInfo = new TourMapInfo { RouteData = "" };
		Database.Tours.AddObject(tour);
		Database.Save();
		return tour;
	}

	/// <summary>Polls until the check passes or thirty seconds have gone by.</summary>
	public static T WaitFor<T>(Func<T> read, Func<T, bool> done)
	{
		var value = read();
		for (var i = 0; i < 150 && !done(value); i++)
		{
			Thread.Sleep(200);
			value = read();
		}
		return value;
	}
}

[CollectionDefinition("Database")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
