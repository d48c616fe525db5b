/*
 * Extends the generated Tour entity with ID-array views over its relationships for editing, image
 * lookups, deletion of the tour with its dependent rows, and a save hook. On saving,
 * UpdateMapPoints rebuilds the route from the Bing Maps route service, one request per consecutive
 * pair of ordered map points, and a search-data update is started. UpdateRouteAsync runs the same
 * route rebuild later on a background task, with a separate database context for each tour.
 * Members work through the static Database accessor to the current context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using Flow.WebPortal.Queries;
using System.Data.Entity.Core.Objects;
using System.Reflection;
using log4net;
using Fentevan.Base;
using System.Threading.Tasks;
using Flow.WebPortal.BingMaps.RouteService;
using System.ServiceModel;
using System.Configuration;
using System.Globalization;

namespace Flow.WebPortal.Entities
{
    public partial class Tour : ISortable, INotifySaving, IImageGallery, INotifyDeleting
    {
        public Tour()
        {
            // The key is assigned at construction, so a new tour has a usable ID before it is
            // first saved.
            ID = Guid.NewGuid();
        }

        public IEnumerable<ISortable> SortSiblings
        {
            get
            {
                // The sort siblings are every tour in the same group, this one included. TourGroup
                // must be set for this to work.
                return TourGroup.Tours;
            }
        }

        public Guid[] MapPointIDs
        {
            // Returns map point IDs in SortOrder order, the same order the setter writes.
            get { return TourMapPoints.OrderBy(p => p.SortOrder).Select(p => p.MapPointID).ToArray(); }
            set
            {
                // ToArray copies the rows first, because deleting them changes TourMapPoints while
                // it is being enumerated.
                TourMapPoints.ToArray().ForEach(Database.TourMapPoints.DeleteObject);
                TourMapPoints.Clear();

                // Each new row's SortOrder is its array index, e.g. [a, b, c] gives a:0, b:1, c:2.
                // An empty array leaves no points, which Delete relies on.
                TourMapPoints.AddRange(value.Select((p, i) => new TourMapPoint
                {
                    MapPointID = p,
                    SortOrder = i,
                }));
            }
        }

        public Guid[] LocationIDs
        {
            get { return Locations.Select(l => l.ID).ToArray(); }
            set
            {
                // A null or empty array clears the links instead of querying the database with no
                // IDs.
                if (value == null || !value.Any())
                {
                    Locations.Clear();
                }
                else
                {
                    Locations.Replace(LocationQueries.ByIds(Database.Locations, value));
                }
            }
        }

        public Guid[] CategoryIDs
        {
            get { return Categories.Select(c => c.ID).ToArray(); }
            set
            {
                if (value == null || !value.Any())
                {
                    Categories.Clear();
                }
                else
                {
                    Categories.Replace(CategoryQueries.ByIds(Database.Categories, value));
                }
            }
        }

        /// <summary>
        /// Writes the RelatedTours end of the tour-to-tour relationship. Tour1 is the other end.
        /// </summary>
        public Guid[] RealtedTourIDs
        {
            get { return RelatedTours.Select(c => c.ID).ToArray(); }
            set
            {
                if (value == null || !value.Any())
                {
                    RelatedTours.Clear();
                }
                else
                {
                    RelatedTours.Replace(TourQueries.ByIds(Database.Tours, value));
                }
            }
        }

        // ImageGallery extra
        public GalleryData[] GalleryData
        {
            // Only images keyed "TourImages" count as gallery images. The setter passes the whole
            // Images collection to GalleryData.UpdateImages.
            get { return Images.Where(i => i.ImageKey == "TourImages").OrderBy(s => s.SortOrder).Select(p => new GalleryData(p.ID, p.Caption)).ToArray(); }
            set { Flow.WebPortal.Entities.GalleryData.UpdateImages(Images, value); }
        }

        public Guid? DefaultImageID
        {
            get 
            {
                var defaultId = Images.Where(s => s.ImageKey == "TourImages").OrderBy(s => s.SortOrder).Select(s => s.ID).FirstOrDefault();
                // FirstOrDefault on Guid yields Guid.Empty when the tour has no gallery image,
                // which triggers the fallback to the group's first image. If the group has none
                // either, the result is Guid.Empty, not null.
                if (defaultId == Guid.Empty)
                {
                    defaultId = TourGroup.Images.Where(s => s.ImageKey == "TourImages").OrderBy(s => s.SortOrder).Select(s => s.ID).FirstOrDefault();
                }

                return defaultId;
            }
        }
        
        public void Delete()
        {
            if (TourInfo != null)
            {
                Database.TourInfoes.DeleteObject(TourInfo);
            }
            if (TourMapInfo != null)
            {
                Database.TourMapInfoes.DeleteObject(TourMapInfo);
            }
            // The loops run backwards because each deletion removes the item from the collection.
            // With three items, the indexes 2, 1 and 0 stay valid.
            for (var i = BasketItems.Count - 1; i >= 0; i--)
            {
                Database.BasketItems.DeleteObject(BasketItems.ElementAt(i));
            }
            for (var i = Images.Count - 1; i >= 0; i--)
            {
                Database.Images.DeleteObject(Images.ElementAt(i));
            }
            for (var i = SearchDatas.Count - 1; i >= 0; i--)
            {
                Database.SearchDatas.DeleteObject(SearchDatas.ElementAt(i));
            }
            // Many-to-many links are only cleared. Setting MapPointIDs to an empty array deletes
            // the TourMapPoint rows through its setter.
            Tour1.Clear();
            RelatedTours.Clear();
            Categories.Clear();
            MapPointIDs = new Guid[0];
            Locations.Clear();
            TourCategoryOrders.Clear();

            // The tour itself is deleted last, after its dependents have been removed from the
            // context.
            Database.Tours.DeleteObject(this);
        }

        public void OnSaving()
        {
            // The route rebuild runs synchronously, so a save waits for every route request.
            UpdateMapPoints();
            SearchData.UpdateSearchesAsync(ID);
        }

        protected SearchData SearchData
        {
            get
            {
                // Uses the first existing search row. Otherwise it returns a new one linked to
                // this tour.
                var dbSearch = SearchDatas.FirstOrDefault();
                if (dbSearch == null)
                {
                    dbSearch = new SearchData
                    {
                        Tour = this
                    };
                }
                return dbSearch;
            }
        }

        public IEnumerable<MapPoint> Highlights
        {
            get
            {
                // Follows the collection order, not SortOrder.
                return TourMapPoints.Select(mp => mp.MapPoint)
                                    .Where(mp => mp.IsHighlight);
            }
        }

        public Guid? TopFiveImageID 
        {
            get
            {
                var topFiveImage = TopFiveImage;
                return topFiveImage == null ? default(Guid?) : topFiveImage.ID;
            }
        }

        public Image TopFiveImage
        {
            get
            {
                // No ordering is applied, so if several images have this key, whichever the
                // collection yields first is used.
                return Images.Where(i => i.ImageKey == "TopFiveImages").FirstOrDefault();
            }
        }

        public void DeleteTopFiveImage()
        {
            var topFiveImage = TopFiveImage;
            if (topFiveImage != null)
            {
                Database.Images.DeleteObject(topFiveImage);
            }
        }

        private void UpdateMapPoints()
        {
            // A tour without a map info record gets one to hold its route data.
            if (TourMapInfo == null)
            {
                TourMapInfo = new TourMapInfo();
            }

            // A route needs at least two points, so with fewer the stored route data becomes an
            // empty string.
            if (TourMapPoints.Count < 2) 
            {
                TourMapInfo.RouteData = "";
                return; 
            }

            var points = TourMapPoints.OrderBy(p => p.SortOrder).Select(p => p.MapPoint).ToArray();
            var waypoints = points.Select(e => new
                            {
                                Entity = e,
                                Waypoint = new Waypoint
                                {
                                    Location = new BingMaps.RouteService.Location
                                    {
                                        Latitude = e.Latitude,
                                        Longitude = e.Longitude,
                                    }
                                }
                            }).ToArray();
            // Skip(1).Zip pairs each point with its predecessor, so points A, B, C give segments
            // A→B and B→C. AsOrdered keeps the parallel segment results in this order.
            var route = waypoints.Skip(1)
                .Zip(waypoints, (a, b) => new { From = b, To = a })
                .AsParallel()
                .AsOrdered()
                .SelectMany(
                p =>
                {
                    // When neither end is a highlight and both ends are marked SkipRouting, the
                    // segment is a straight line of its two endpoints and no service call is made.
                    if (!p.From.Entity.IsHighlight && p.From.Entity.SkipRouting && !p.To.Entity.IsHighlight && p.To.Entity.SkipRouting)
                    {
                        return new[]{
                                string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.From.Waypoint.Location.Latitude, p.From.Waypoint.Location.Longitude),
                                        string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.To.Waypoint.Location.Latitude, p.To.Waypoint.Location.Longitude),
                                    };
                    }
                    // Asks for a driving route returned as path points, using the key from the
                    // "BingMapsApiKey" app setting.
                    var request = new RouteRequest
                        {
                            Credentials = new Credentials
                            {
                                ApplicationId = ConfigurationManager.AppSettings["BingMapsApiKey"]

                            },
                            Options = new RouteOptions
                            {
                                Mode = TravelMode.Driving,
                                RoutePathType = RoutePathType.Points
                            },
                            Waypoints = new[]{
                                p.From.Waypoint,
                                p.To.Waypoint
                            }
                        };
                    // Each segment opens its own client from the named endpoint configuration.
                    // Shared endpoints such as B appear in both adjacent segments' output.
                    using (var routeService = new RouteServiceClient("BasicHttpBinding_IRouteService"))
                    {
                        RouteResponse response = routeService.CalculateRoute(request);
                        return response.Result.RoutePath.Points.Select(l => string.Format(CultureInfo.InvariantCulture, "{0} {1}", l.Latitude, l.Longitude));
                    }
                });
            // Route data is comma-separated "lat lon" pairs with invariant decimal points, e.g.
            // "47.1 8.5,47.2 8.6".
            TourMapInfo.RouteData = string.Join(",", route);
        }
        public static void UpdateRouteAsync(Guid[] tourIDs)
        {
            // Fire-and-forget: the method returns before any route is rebuilt.
            Task.Factory.StartNew(() => RunUpdate(tourIDs));
        }

        private static void RunUpdate(Guid[] tourIDs)
        {
            // Waits three seconds before starting. A null ID array does nothing.
            System.Threading.Thread.Sleep(3000);
            if (tourIDs == null) { return; }
            foreach (var tourID in tourIDs)
            {
                try
                {
                    // Each tour gets its own context and save, so one tour's failure is logged and
                    // the remaining tours still run.
                    using (Database.Context())
                    {
                        var foundTour = TourQueries.ById(Database.Tours, tourID);
                        foundTour.UpdateMapPoints();
                        Database.Save();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("error during update of search data", ex);
                }
            }
        }

        /// <summary>
        /// Does nothing; cleanup of dependent rows is done in Delete.
        /// </summary>
        public void OnDeleting()
        {
            
        }

		/// <summary>
		/// The logger is named after the declaring type, Tour.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
