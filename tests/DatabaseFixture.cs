using System;
using System.IO;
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
		var data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		if (Directory.Exists(data))
			Directory.Delete(data, true);
		log4net.Config.XmlConfigurator.Configure();
		SqlServerStandIn.Install();
		routeService = RouteServiceStandIn.Start();
	}

	public void Dispose() { routeService.Close(); }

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

	/// <summary>Polls until the check passes or ten seconds have gone by.</summary>
	public static T WaitFor<T>(Func<T> read, Func<T, bool> done)
	{
		var value = read();
		for (var i = 0; i < 50 && !done(value); i++)
		{
			Thread.Sleep(200);
			value = read();
		}
		return value;
	}
}

[CollectionDefinition("Database")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
