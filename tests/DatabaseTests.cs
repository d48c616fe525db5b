/*
 * Checks the database layer through the shared DatabaseFixture. Each test opens one or more
 * Database.Context scopes, changes entities and saves, then often reads the result back in a new
 * context, so the check sees stored rows rather than objects the context still tracks. All tests
 * in the collection share one database file, so names get a new Guid or a prefix used by no other
 * test, and counts stay correct despite rows that other tests leave behind.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using Flow.WebPortal.Queries;
using Xunit;

/// <summary>
/// The Database collection makes xUnit build DatabaseFixture once and run these tests one at a
/// time, together with TourTests, against the same database and route service.
/// </summary>
[Collection("Database")]
public class DatabaseTests
{
	[Fact]
	public void ContextIsPerThreadAndSavedWorkIsSeenByTheNextContext()
	{
		var location = new Location { Name = "Context " + Guid.NewGuid() };
		using (Database.Context())
		{
			// It starts non-null so that the Assert.Null below proves the other thread really read
			// Database.Store.Context and found nothing there.
			object seenByOtherThread = "not read";
			var other = new Thread(() => seenByOtherThread = Database.Store.Context);
			other.Start();
			other.Join();
			Assert.Null(seenByOtherThread);

			Database.Locations.AddObject(location);
			Database.Save();
		}
		// Leaving the using block must clear this thread's context.
		Assert.Null(Database.Store.Context);

		// A fresh context has nothing cached, so finding the name here proves the earlier Save
		// wrote the row.
		using (Database.Context())
			Assert.Equal(location.Name, Database.Locations.ById(location.ID).Name);
	}

	[Fact]
	public void PendingSchemaUpdatesAreAppliedOnFirstUse()
	{
		Guid tourId;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			// Writing BookItUrl and reading it back only works once the column exists, so this
			// round trip shows the pending update ran when the database was first used.
			tour.BookItUrl = "https://book.example/tours/1";
			Database.Save();
			tourId = tour.ID;
		}
		// The stand-in's schema is that of DbUpdate34; DbUpdate35 adds this column.
		using (Database.Context())
			Assert.Equal("https://book.example/tours/1", Database.Tours.ById(tourId).BookItUrl);
	}

	[Fact]
	public void SavingGivesCmsPagesAddressesFromTheirTitles()
	{
		using (Database.Context())
		{
			Func<string, CmsPage> save = title =>
			{
				var page = new CmsPage { Title = title, TimeModified = DateTime.Now };
				Database.CmsPages.AddObject(page);
				Database.Save();
				return page;
			};
			// The expected addresses come from the title: it is lower-cased and spaces become
			// hyphens. The trailing '!' ends up as a trailing hyphen, so "hot-deals" is still free
			// for the next page. Later pages with the same title get -2, then -3.
			Assert.Equal("hot-deals-", save("Hot Deals!").UrlName);
			var first = save("Hot Deals");
			Assert.Equal("hot-deals", first.UrlName);
			Assert.Equal("hot-deals-2", save("Hot Deals").UrlName);
			Assert.Equal("hot-deals-3", save("Hot Deals").UrlName);

			// Renaming a saved page must give it a new address from its new title.
			first.Title = "Last Minute Deals";
			Database.Save();
			Assert.Equal("last-minute-deals", first.UrlName);

			// An IsSpecial page keeps the UrlName it was given instead of one made from its title.
			var special = new CmsPage { Title = "Contact Us", UrlName = "contact", IsSpecial = true, TimeModified = DateTime.Now };
			Database.CmsPages.AddObject(special);
			Database.Save();
			Assert.Equal("contact", special.UrlName);
		}
	}

	[Fact]
	public void SaveHooksRunBeforeAnythingIsWritten()
	{
		Guid tourId;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			tour.TourMapInfo.RouteData = "stale";
			tour.TimeModified = DateTime.Now;
			Database.Save();
			tourId = tour.ID;
		}
		using (Database.Context())
		{
			// Tour.OnSaving cleared the route of a tour with no map points before the write.
			Assert.Equal("", Database.TourMapInfoes.First(m => m.TourID == tourId).RouteData);

			var location = new Location { Name = "Kept " + Guid.NewGuid() };
			Database.Locations.AddObject(location);
			Database.Save();

			// A tour info without its tour fails in its saving hook, so the deletion in the same
			// save is not written either.
			Database.Locations.DeleteObject(location);
			Database.TourInfoes.AddObject(new TourInfo { Description = "x" });
			Assert.Throws<NullReferenceException>(() => Database.Save());
		}
		// Exactly one "Kept " row remains. The first save wrote it, and the failed save did not
		// apply its deletion. No other test uses this prefix.
		using (Database.Context())
			Assert.Equal(1, Database.Locations.Count(l => l.Name.StartsWith("Kept ")));
	}

	[Fact]
	public void EverySetOfTheContextLoads()
	{
		// TestTables is private and static, so it is called by reflection. If it throws, Invoke
		// wraps the exception in a TargetInvocationException, and the test fails.
		using (Database.Context())
			typeof(Database).GetMethod("TestTables", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
	}

	[Fact]
	public void ByIdAndByIdsFindRowsByKey()
	{
		using (Database.Context())
		{
			var a = new Duration { Name = "ById " + Guid.NewGuid() };
			var b = new Duration { Name = "ById " + Guid.NewGuid() };
			Database.Durations.AddObject(a);
			Database.Durations.AddObject(b);
			Database.Save();

			// Assert.Same expects ById to return the object this context already tracks, not a
			// second copy.
			Assert.Same(a, Database.Durations.ById(a.ID));
			// An unknown key gives null rather than an exception.
			Assert.Null(Database.Durations.ById(Guid.NewGuid()));
			// Both sides are sorted so that the check ignores the order ByIds returns. The unknown
			// third Guid is simply left out.
			Assert.Equal(new[] { a.ID, b.ID }.OrderBy(i => i), Database.Durations.ByIds(new[] { a.ID, b.ID, Guid.NewGuid() }).Select(d => d.ID).ToArray().OrderBy(i => i));
			// An empty list of keys gives an empty result.
			Assert.Empty(Database.Durations.ByIds(new Guid[0]));
		}
	}

	[Fact]
	public void UserLoginsValidateChecksEmailAndPassword()
	{
		var email = Guid.NewGuid() + "@portal.example";
		using (Database.Context())
		{
			// TimeAccessed starts at MinValue, so the later check can prove that Validate stamped
			// it.
			var login = new UserLogin { Email = email, TimeCreated = DateTime.Now, TimeAccessed = DateTime.MinValue };
			login.SetPassword("correct horse");
			Database.UserLogins.AddObject(login);
			Database.Save();
		}
		using (Database.Context())
		{
			var valid = Database.UserLogins.Validate(email, "correct horse");
			Assert.NotNull(valid);
			// The stamp is compared with UtcNow and must fall within the last minute.
			Assert.True(valid.TimeAccessed > DateTime.UtcNow.AddMinutes(-1));
			// An unknown email and a wrong password both give null, not an exception.
			Assert.Null(Database.UserLogins.Validate("nobody@portal.example", "correct horse"));
			Assert.Null(Database.UserLogins.Validate(email, "wrong"));
		}
	}
}
