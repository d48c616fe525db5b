/*
 * Checks tour behaviour against the database. It covers setters that rewrite link rows, gallery
 * and file lists that delete the images and uploads left out, the default image fallback,
 * cascading deletes, route building on save and in the background, search-text building, and the
 * three searches. Helpers add rows to the current context, and results whose stored form matters
 * are read back in a new context. Background work is awaited with DatabaseFixture.WaitFor, which
 * polls a fresh context until the expected value appears or thirty seconds pass. Routed legs come
 * from the loopback route service that DatabaseFixture starts.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using Flow.WebPortal.Queries;
using Xunit;

[Collection("Database")]
public class TourTests
{
	/// <summary>
	/// Makes one point per flag, in the tour's group, at latitude -45+i and longitude 168+i, so
	/// each point is one degree north-east of the one before. A skipped point is not a highlight,
	/// and a routed one is. The points never go through AddObject. Linking them to the tracked
	/// group is what this Save relies on to write them and fill in their IDs.
	/// </summary>
	static MapPoint[] NewMapPoints(Tour tour, params bool[] skipRouting)
	{
		var points = skipRouting.Select((skip, i) => new MapPoint
		{
			TourGroup = tour.TourGroup, DisplayName = "Point " + i, SortOrder = i,
			Latitude = -45 + i, Longitude = 168 + i, SkipRouting = skip, IsHighlight = !skip,
		}).ToArray();
		Database.Save();
		return points;
	}

	/// <summary>
	/// Adds an image without saving it, so callers can add several and save once. An image may
	/// belong to a tour, a group or both.
	/// </summary>
	static Image NewImage(string key, int sortOrder, Tour tour = null, TourGroup group = null)
	{
		var image = new Image { ImageKey = key, SortOrder = sortOrder, Caption = "", TimeUploaded = DateTime.Now, Tour = tour, TourGroup = group };
		Database.Images.AddObject(image);
		return image;
	}

	[Fact]
	public void MapPointIDsKeepTheGivenOrderAndReplaceTheOldLinks()
	{
		Guid tourId;
		Guid[] ids;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			ids = NewMapPoints(tour, true, true, true).Select(p => p.ID).ToArray();
			tour.MapPointIDs = ids;
			Database.Save();
			// The second list reverses the order and leaves out ids[1]. It must replace the old
			// links rather than add to them, which leaves two rows.
			tour.MapPointIDs = new[] { ids[2], ids[0] };
			Database.Save();
			tourId = tour.ID;
		}
		using (Database.Context())
		{
			// MapPointIDs must come back in the order it was last given.
			Assert.Equal(new[] { ids[2], ids[0] }, Database.Tours.ById(tourId).MapPointIDs);
			Assert.Equal(2, Database.TourMapPoints.Count(p => p.TourID == tourId));
		}
	}

	[Fact]
	public void LinkSettersReplaceTheLinksAndNullOrEmptyClearsThem()
	{
		Guid tourId;
		Location first, second;
		Category category;
		Tour other;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			other = DatabaseFixture.NewTour("Other");
			first = new Location { Name = "First " + Guid.NewGuid() };
			second = new Location { Name = "Second " + Guid.NewGuid() };
			category = new Category { DisplayName = "Walks" };
			Database.Locations.AddObject(first);
			Database.Locations.AddObject(second);
			Database.Categories.AddObject(category);
			Database.Save();

			tour.LocationIDs = new[] { first.ID, second.ID };
			tour.CategoryIDs = new[] { category.ID };
			tour.RealtedTourIDs = new[] { other.ID };
			Database.Save();
			// Assigning a shorter list removes the first location's link.
			tour.LocationIDs = new[] { second.ID };
			Database.Save();
			tourId = tour.ID;
		}
		using (Database.Context())
		{
			var tour = Database.Tours.ById(tourId);
			Assert.Equal(new[] { second.ID }, tour.LocationIDs);
			Assert.Equal(new[] { category.ID }, tour.CategoryIDs);
			Assert.Equal(new[] { other.ID }, tour.RealtedTourIDs);

			// Both null and an empty array must clear the links.
			tour.LocationIDs = null;
			tour.CategoryIDs = new Guid[0];
			tour.RealtedTourIDs = null;
			Database.Save();
		}
		using (Database.Context())
		{
			var tour = Database.Tours.ById(tourId);
			Assert.Empty(tour.LocationIDs);
			Assert.Empty(tour.CategoryIDs);
			Assert.Empty(tour.RealtedTourIDs);
		}
	}

	[Fact]
	public void SettingGalleryDataReordersCaptionsAndRemovesMissingImages()
	{
		Guid tourId;
		Image a, b, removed, topFive;
		var removedFile = "";
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			a = NewImage("TourImages", 0, tour);
			b = NewImage("TourImages", 1, tour);
			removed = NewImage("TourImages", 2, tour);
			topFive = NewImage("TopFiveImages", 0, tour);
			Database.Save();
			// The path follows the layout that ImageService.DeleteImage searches,
			// DataPath/Images/key/id*, so this file must vanish once the image is dropped.
			removedFile = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["DataPath"], "Images", "TourImages", removed.ID + ".jpg");
			Directory.CreateDirectory(Path.GetDirectoryName(removedFile));
			File.WriteAllText(removedFile, "image");

			// An image deleted meanwhile is left out; the rest keep their places.
			tour.GalleryData = new[] { new GalleryData(Guid.NewGuid(), "Gone"), new GalleryData(b.ID, null), new GalleryData(a.ID, "Harbour") };
			Database.Save();
			tourId = tour.ID;
		}
		// This is checked after the context closes, once the Save has run.
		Assert.False(File.Exists(removedFile));
		using (Database.Context())
		{
			var tour = Database.Tours.ById(tourId);
			// The unknown Guid is skipped, and b comes before a as given. A null caption is stored
			// as an empty string.
			Assert.Equal(new[] { b.ID, a.ID }, tour.GalleryData.Select(g => g.ID));
			Assert.Equal(new[] { "", "Harbour" }, tour.GalleryData.Select(g => g.Caption));
			Assert.Null(Database.Images.ById(removed.ID));
			// The gallery list covers only TourImages, so the TopFiveImages image stays. b is now
			// first, so it becomes the default image.
			Assert.Equal(topFive.ID, tour.TopFiveImageID);
			Assert.Equal(b.ID, tour.DefaultImageID);

			tour.DeleteTopFiveImage();
			Database.Save();
			Assert.Null(tour.TopFiveImageID);
		}
	}

	[Fact]
	public void DefaultImageFallsBackToTheGroupsFirstGalleryImage()
	{
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			// With no images at all, DefaultImageID is Guid.Empty, not null.
			Assert.Equal(Guid.Empty, tour.DefaultImageID);

			// The group images are added with SortOrder 1 and then 0, so the expected default
			// shows ordering by SortOrder, not by insertion. The tour's own image at -1 has a
			// different key and must be ignored.
			NewImage("TourImages", 1, group: tour.TourGroup);
			var first = NewImage("TourImages", 0, group: tour.TourGroup);
			NewImage("TopFiveImages", -1, tour);
			Database.Save();
			Assert.Equal(first.ID, tour.DefaultImageID);
		}
	}

	[Fact]
	public void DeletingToursAndGroupsLeavesNoDependentRows()
	{
		Guid tourId, groupId, pointId;
		using (Database.Context())
		{
			// Builds every kind of row that hangs off a tour: a basket item, images of the tour
			// and the group, search data, a category order, category and location links, related
			// tours both ways, and a map point link. The deletion must then clear each of them.
			var tour = DatabaseFixture.NewTour();
			var sibling = DatabaseFixture.NewTour("Sibling", tour.TourGroup);
			var other = DatabaseFixture.NewTour("Other");
			var category = new Category { DisplayName = "Delete" };
			var basket = new Basket { TimeCreated = DateTime.Now, TimeModified = DateTime.Now };
			basket.BasketItems.Add(new BasketItem { Tour = tour });
			Database.Baskets.AddObject(basket);
			NewImage("TourImages", 0, tour);
			NewImage("TourImages", 0, group: tour.TourGroup);
			tour.SearchDatas.Add(new SearchData { SearchText = "delete me" });
			tour.TourCategoryOrders.Add(new TourCategoryOrder { Category = category });
			tour.Categories.Add(category);
			tour.Locations.Add(tour.TourInfo.Location);
			tour.RelatedTours.Add(other);
			other.RelatedTours.Add(tour);
			pointId = NewMapPoints(tour, true)[0].ID;
			tour.MapPointIDs = new[] { pointId };
			Database.Save();
			tourId = tour.ID;
			groupId = tour.TourGroup.ID;
		}
		using (Database.Context())
		{
			// The delete runs in a new context, so the dependents must be found in the database
			// rather than among objects this test still holds.
			Database.Tours.ById(tourId).Delete();
			Database.Save();
		}
		using (Database.Context())
		{
			Assert.Null(Database.Tours.ById(tourId));
			Assert.False(Database.TourInfoes.Any(t => t.TourID == tourId) || Database.TourMapInfoes.Any(t => t.TourID == tourId));
			Assert.False(Database.BasketItems.Any(t => t.TourID == tourId) || Database.Images.Any(t => t.TourID == tourId));
			Assert.False(Database.SearchDatas.Any(t => t.TourID == tourId) || Database.TourMapPoints.Any(t => t.TourID == tourId));
			Assert.False(Database.TourCategoryOrders.Any(t => t.TourID == tourId));

			// The group still holds the sibling tour, the map point and a group image, and all of
			// them must go with it.
			Database.TourGroups.ById(groupId).Delete();
			Database.Save();
		}
		using (Database.Context())
		{
			Assert.Null(Database.TourGroups.ById(groupId));
			Assert.False(Database.Tours.Any(t => t.TourGroupID == groupId) || Database.MapPoints.Any(p => p.TourGroupID == groupId));
			Assert.False(Database.Images.Any(i => i.TourGroupID == groupId));
		}
	}

	[Fact]
	public void SavingATourRoutesItsMapPointsWithStraightLegsBetweenSkippedPoints()
	{
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			// Points 0 and 1 are skipped and point 2 is not. Each pair in RouteData is latitude
			// then longitude. The routed leg adds quarter steps: (170-169)/4 = 0.25 gives 169.25,
			// 169.5 and 169.75. The legs are joined without dropping their shared end, so -44 169
			// appears twice.
			var points = NewMapPoints(tour, true, true, false);
			tour.MapPointIDs = points.Select(p => p.ID).ToArray();
			tour.TimeModified = DateTime.Now;
			Database.Save();

			// -45 168 to -44 169 is straight; -44 169 to -43 170 comes from the route service.
			Assert.Equal("-45 168,-44 169,-44 169,-43.75 169.25,-43.5 169.5,-43.25 169.75,-43 170", tour.TourMapInfo.RouteData);
		}
	}

	[Fact]
	public void SavingATourWithoutMapInfoStoresItsRouteWithDecimalPointsInAnyCulture()
	{
		var culture = CultureInfo.DefaultThreadCurrentCulture;
		var current = CultureInfo.CurrentCulture;
		try
		{
			// de-DE writes decimals with a comma. Setting the current culture and the default for
			// new threads checks that RouteData keeps '.' wherever the route is built.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			using (Database.Context())
			{
				var tour = DatabaseFixture.NewTour();
				// The map info row is removed first, so the next save has to create a new one.
				Database.TourMapInfoes.DeleteObject(tour.TourMapInfo);
				Database.Save();
				var points = NewMapPoints(tour, true, false);
				// With the start at -45.5, each quarter step is (-44 - -45.5)/4 = 0.375, which
				// gives -45.125, -44.75 and -44.375.
				points[0].Latitude = -45.5;
				tour.MapPointIDs = points.Select(p => p.ID).ToArray();
				tour.TimeModified = DateTime.Now;
				Database.Save();

				Assert.Equal("-45.5 168,-45.125 168.25,-44.75 168.5,-44.375 168.75,-44 169", tour.TourMapInfo.RouteData);
			}
		}
		finally
		{
			// Restored in finally so that the tests that run after this one keep the original
			// culture.
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.CurrentCulture = current;
		}
	}

	[Fact]
	public void SavingAMapPointReroutesItsToursInTheBackground()
	{
		Guid tourId, pointId;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour();
			var points = NewMapPoints(tour, true, true);
			tour.MapPointIDs = points.Select(p => p.ID).ToArray();
			tour.TimeModified = DateTime.Now;
			Database.Save();
			// Two skipped points give a straight leg of just its two ends.
			Assert.Equal("-45 168,-44 169", tour.TourMapInfo.RouteData);
			tourId = tour.ID;
			pointId = points[1].ID;
		}
		using (Database.Context())
		{
			// Only the point is changed. The tour's route is rebuilt on another thread, so it is
			// polled rather than read at once.
			Database.MapPoints.ById(pointId).Latitude = -40;
			Database.Save();
		}
		var route = DatabaseFixture.WaitFor(() =>
		{
			using (Database.Context())
				return Database.TourMapInfoes.First(m => m.TourID == tourId).RouteData;
		}, r => r != "-45 168,-44 169");
		Assert.Equal("-45 168,-40 169", route);
	}

	[Fact]
	public void SearchTextIsBuiltInTheBackgroundIntoOneRowPerTour()
	{
		Guid tourId;
		string code;
		using (Database.Context())
		{
			var tour = DatabaseFixture.NewTour("Lake Walk");
			tour.TourGroup.GroupHeading = "Heading";
			tour.Description = "Long walk";
			var points = NewMapPoints(tour, true, false);
			points[1].Description = "Waterfall";
			tour.MapPointIDs = points.Select(p => p.ID).ToArray();
			Database.Save();
			tourId = tour.ID;
			code = tour.Code;
			// Waiting for exactly one row with the full text checks that the tour ends up with a
			// single SearchData row.
			SearchData.UpdateSearchesAsync(tourId);
		}
		// The expected text follows the data in this order: the display name three times, the
		// summary, an empty part (hence the double space), the code, and the group description.
		// Then come the tour description, the group heading, the description and name of point 1
		// only (the highlight), the info description and the departure name, each followed by a
		// space.
		var expected = string.Format("Lake Walk Lake Walk Lake Walk Summary of Lake Walk  {0} Group description Long walk Heading Waterfall Point 1 Info Departure {0} ", code);
		var rows = DatabaseFixture.WaitFor(() =>
		{
			using (Database.Context())
				return Database.SearchDatas.Where(s => s.TourID == tourId).Select(s => s.SearchText).ToArray();
		}, r => r.Length == 1 && r[0] == expected);
		Assert.Equal(new[] { expected }, rows);
	}

	[Fact]
	public void SearchesScoreAndRankTours()
	{
		using (Database.Context())
		{
			var match = DatabaseFixture.NewTour("Glowworm Caves");
			var other = DatabaseFixture.NewTour("Wine Trail");
			// Linking other's departure to match as a destination lets the advanced search below
			// score 1 each for match's departure, duration and destination, 3 in all. other scores
			// 0 on all three.
			match.Locations.Add(other.TourInfo.Location);
			// "caves" occurs twice in match's text and once in other's, and "glowworm" only in
			// match's. So "caves" ranks match first, and "Glowworm" finds match alone.
			match.SearchDatas.Add(new SearchData { SearchText = "caves, glowworm caves" });
			other.SearchDatas.Add(new SearchData { SearchText = "wine trail, no caves" });
			Database.Save();

			var advanced = SearchData.PerformAdvancedSearch(match.TourInfo.DepartureLocationID, match.TourInfo.DurationID, other.TourInfo.DepartureLocationID).ToArray();
			Assert.Equal(3, advanced.Single(r => r.ID == match.ID).Score);
			Assert.Equal(0, advanced.Single(r => r.ID == other.ID).Score);
			// The first result holds the top score, so results are ranked with the highest score
			// first.
			Assert.Equal(advanced.Max(r => r.Score), advanced.First().Score);

			Assert.Equal(new[] { match.ID }, SearchData.PerformBasicSearch("Glowworm").Select(r => r.ID));
			Assert.Equal(match.ID, SearchData.PerformBasicSearch("caves").First().ID);

			var all = SearchData.PerformSearchAll().ToArray();
			Assert.Contains(all, r => r.ID == other.ID && r.Score == 0 && r.DisplayName == "Wine Trail");
			// Search-all gives every tour score 0, sorted by Code in ordinal order.
			Assert.Equal(all.Select(r => r.Code).OrderBy(c => c, StringComparer.Ordinal), all.Select(r => r.Code));
		}
	}

	[Fact]
	public void UpdateFilesDeletesTheFileAndRowOfEachUploadLeftOut()
	{
		FileUpload kept, dropped;
		using (Database.Context())
		{
			var page = new CmsPage { Title = "Brochures", TimeModified = DateTime.Now };
			kept = new FileUpload { Name = "kept", Extension = ".pdf", TimeUploaded = DateTime.Now };
			dropped = new FileUpload { Name = "dropped", Extension = ".pdf", TimeUploaded = DateTime.Now };
			page.FileUploads.Add(kept);
			page.FileUploads.Add(dropped);
			Database.CmsPages.AddObject(page);
			Database.Save();
			foreach (var upload in page.FileUploads)
			{
				// FileNameAndPath is where the real file lives, so that file is written here for
				// the save to delete.
				Directory.CreateDirectory(Path.GetDirectoryName(upload.FileNameAndPath));
				File.WriteAllText(upload.FileNameAndPath, upload.Name);
			}

			// Listing only kept drops the other upload, so both its row and its file must go.
			page.FileData = new[] { new FileData(kept.ID) };
			Database.Save();
			var listed = Assert.Single(page.FileData);
			Assert.Equal(kept.ID, listed.ID);
			// The name comes back although FileData was given only an ID, so the list is filled
			// from the stored upload.
			Assert.Equal("kept", listed.Name);
		}
		// The files are checked after the context has closed.
		Assert.True(File.Exists(kept.FileNameAndPath));
		Assert.False(File.Exists(dropped.FileNameAndPath));
		using (Database.Context())
		{
			Assert.NotNull(Database.FileUploads.ById(kept.ID));
			Assert.Null(Database.FileUploads.ById(dropped.ID));
		}
	}
}
