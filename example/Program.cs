/*
 * Creates a small set of portal data and reads it back the way a page would, printing each result.
 * It first calls SqlServerStandIn.Install and starts RouteServiceStandIn, and only then opens any
 * Database.Context. The first context adds a tour, its info and map info, a CMS page and a login,
 * then saves. The second context adds three map points to the tour's group and links them to the
 * tour. The program then polls for the tour's search text and, in a last context, prints the route
 * data and three searches. Each context is its own using block, so only Guid IDs carry from one
 * block to the next.
 */
using System;
using System.Linq;
using System.Threading;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using Flow.WebPortal.Queries;
using StandIns;

/// <summary>
/// Does the host's part: puts the stand-ins in force, then uses the data layer as a portal page
/// would. Arguments: [CMS page title] [search word].
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		// With no arguments, the title defaults to "Hot Deals!" and the search word to "Glacier";
		// a single argument sets only the title.
		var title = args.Length > 0 ? args[0] : "Hot Deals!";
		var word = args.Length > 1 ? args[1] : "Glacier";
		// log4net is configured before any data code runs.
		log4net.Config.XmlConfigurator.Configure();
		SqlServerStandIn.Install();
		var routeService = RouteServiceStandIn.Start();

		// These are the first six hex digits of a fresh GUID, such as "3f9a1c". The suffix is
		// added to the names, the tour code ("FJ3f9a1c") and the email so that repeated runs don't
		// reuse the same values.
		var suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
		Guid tourId, groupId, departureId, durationId, destinationId;
		using (Database.Context())
		{
			var duration = new Duration { Name = "Full day " + suffix, SortOrder = 0 };
			var departure = new Location { Name = "Queenstown " + suffix };
			var destination = new Location { Name = "Milford Sound " + suffix };
			var group = new TourGroup { InternalName = "Fiordland", Description = "Fiordland tours" };
			var tour = new Tour
			{
				TourGroup = group, Code = "FJ" + suffix, DisplayName = "Glacier and Fiord Explorer",
				Summary = "A day among the fiords", TimeModified = DateTime.Now,
			};
			// Duration and Location here are the objects whose IDs later go to
			// PerformAdvancedSearch as its first two arguments.
			tour.TourInfo = new TourInfo { Price = 199, Description = "Coach and cruise", Duration = duration, Location = departure };
			// RouteData starts empty. The last block prints whatever it holds after the map points
			// are linked.
			tour.TourMapInfo = new TourMapInfo { RouteData = "" };
			// The destination's ID is the third argument of the advanced search.
			tour.Locations.Add(destination);
			Database.Tours.AddObject(tour);

			var page = new CmsPage { Title = title, TimeModified = DateTime.Now };
			Database.CmsPages.AddObject(page);

			var email = "agent-" + suffix + "@portal.example";
			var login = new UserLogin { Email = email, TimeCreated = DateTime.Now, TimeAccessed = DateTime.Now };
			login.SetPassword("secret-" + suffix);
			Database.UserLogins.AddObject(login);
			// UrlName is printed after this call because the page's value comes from Save, not
			// from anything set above.
			Database.Save();

			Console.WriteLine("CMS page UrlName: " + page.UrlName);
			Console.WriteLine("Login validates: " + (Database.UserLogins.Validate(email, "secret-" + suffix) != null));
			Print("All tours", SearchData.PerformSearchAll());
			// Only Guids leave the block; the next blocks reload by ID.
			tourId = tour.ID; groupId = group.ID; departureId = departure.ID; durationId = duration.ID; destinationId = destination.ID;
		}

		using (Database.Context())
		{
			// The tour is loaded again in a new context from the ID saved in the first block.
			var tour = Database.Tours.ById(tourId);
			var points = new[]
			{
				new MapPoint { DisplayName = "Te Anau", Latitude = -45.41, Longitude = 167.72, SortOrder = 0, SkipRouting = true },
				new MapPoint { DisplayName = "Mirror Lakes", Latitude = -45.06, Longitude = 168.00, SortOrder = 1, SkipRouting = true },
				new MapPoint { DisplayName = "Milford Sound", Description = "Glacier carved fiord", Latitude = -44.67, Longitude = 167.93, SortOrder = 2, IsHighlight = true },
			};
			foreach (var point in points)
			{
				// Each point joins the tour's group, because the model requires exactly one
				// TourGroup per MapPoint.
				point.TourGroup = tour.TourGroup;
				Database.MapPoints.AddObject(point);
			}
			Database.Save();

			// As the tour page does: link the saved points in order; changing the tour reroutes it.
			tour.MapPointIDs = points.Select(p => p.ID).ToArray();
			tour.TimeModified = DateTime.Now;
			// The tour change is written in this second Save.
			Database.Save();
		}

		// The search text is written in the background a few seconds after the save.
		string searchText = null;
		// The loop makes at most 40 tries at 500 ms each, about 20 seconds, and stops on the first
		// non-null text. A row whose SearchText is null keeps it polling.
		for (var i = 0; i < 40 && searchText == null; i++)
		{
			Thread.Sleep(500);
			// Each try opens its own context.
			using (Database.Context())
				searchText = Database.SearchDatas.Where(s => s.TourID == tourId).Select(s => s.SearchText).FirstOrDefault();
		}
		// One more second passes before the final reads, even when the loop timed out with
		// searchText still null.
		Thread.Sleep(1000);

		using (Database.Context())
		{
			// First throws if the tour has no TourMapInfo row.
			Console.WriteLine("RouteData: " + Database.TourMapInfoes.First(m => m.TourID == tourId).RouteData);
			Console.WriteLine("Search text: " + searchText);
			Print("Basic search for '" + word + "'", SearchData.PerformBasicSearch(word));
			Print("Advanced search", SearchData.PerformAdvancedSearch(departureId, durationId, destinationId));
			Print("All tours", SearchData.PerformSearchAll());
		}
		// The route service is closed only after every read has finished.
		routeService.Close();
	}

	/// <summary>
	/// Writes the heading and then one indented line per result. An empty result set prints the
	/// heading alone.
	/// </summary>
	static void Print(string heading, System.Collections.Generic.IEnumerable<SearchResult> results)
	{
		Console.WriteLine(heading + ":");
		foreach (var r in results)
			Console.WriteLine("  {0} {1} (score {2}, image {3})", r.Code, r.DisplayName, r.Score, r.ImageID);
	}
}
