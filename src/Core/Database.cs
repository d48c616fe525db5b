/*
 * Wraps an Entity Framework ObjectContext behind static members so callers reach the data through
 * `Database` instead of holding a context. The static constructor reads the connection settings,
 * builds the entity connection string, installs the context store and runs the schema updater.
 * Begin, or a `using` over Context(), puts a new Database into `Store.Context`. The static
 * entity-set properties, Save and End then all act on that one context, so Store.Context must hold
 * a Database before any of them is used. Save renames pending CMS pages and then runs the
 * SaveChanges override, which notifies entities before the base save.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Text.RegularExpressions;
using Fentevan.Data.DataContexts;
using Fentevan.Data.DbUpdates;
using Flow.WebPortal.Core;
using Flow.WebPortal.Entities;
using System.Data.Entity.Core.Objects.DataClasses;

namespace Flow.WebPortal.Core
{
	public sealed partial class Database : ObjectContext
	{
		/// <summary>
		/// Passed to the base constructor as the default container, so the unqualified set names
		/// given to CreateObjectSet resolve inside it.
		/// </summary>
		const string ContainerName = "Default";
		/// <summary>
		/// ConfigurationManager returns null for a missing entry, and the static constructor would
		/// then throw in CreateEntityConnectionString, leaving the type unusable.
		/// </summary>
		static readonly ConnectionStringSettings ProviderConnectionString;
		static readonly string EntityConnectionString;
		/// <summary>
		/// Matches each run of one or more characters outside ASCII letters and digits. Example:
		/// "Hot Deals &amp; Tours!" becomes "Hot-Deals-Tours-" and, once lowercased,
		/// "hot-deals-tours-".
		/// </summary>
		static readonly Regex CleanTitle = new Regex("[^a-zA-Z0-9]+");

        /// <summary>
        /// Every static set property, Save and End read Store.Context, so replacing the store
        /// changes where the current context lives.
        /// </summary>
        public static IContextStore<Database> Store { get; set; }

	    /// <summary>
	    /// The order matters: CreateEntityConnectionString reads ProviderConnectionString, so that
	    /// must be set first. The updater runs against the provider connection before any context
	    /// exists.
	    /// </summary>
	    static Database()
		{
            ProviderConnectionString = ConfigurationManager.ConnectionStrings["elbevel"];
			EntityConnectionString = CreateEntityConnectionString();
			Store = new ThreadContextStore<Database>();

			var updater = new AssemblyDbUpdater(typeof(Database));
			updater.Update(ProviderConnectionString);
		}
	    
        /// <summary>
        /// Private, so contexts are created only through Begin. Lazy loading lets navigation
        /// properties load on first access.
        /// </summary>
        private Database()
			: base(EntityConnectionString, ContainerName)
		{
			ContextOptions.LazyLoadingEnabled = true;
		}

		/// <summary>
		/// The AutoContext constructor calls Begin and its Dispose calls End, so a `using` block
		/// brackets one context.
		/// </summary>
		public static IDisposable Context() { return new AutoContext(); }
		public static void Begin() { Store.Context = new Database(); }
        public static void Save()
	    {
            // Modified pages are collected first and added pages after. The whole batch is passed
            // on so that names are checked against each other as well as against stored rows.
            var pending = Store.Context.ObjectStateManager.GetObjectStateEntries(EntityState.Modified).Select(e => e.Entity).OfType<CmsPage>().ToList();
            pending.AddRange(Store.Context.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Select(e => e.Entity).OfType<CmsPage>());

            // Pages are renamed one at a time in list order, so a later page is compared with the
            // names already given to earlier ones. Example: two new pages titled "Tours" get
            // "tours" and "tours-2".
            pending.ForEach(cms =>
                          {
                              cms.UrlName = GenerateUrlName(cms, pending);
                          });

            // The parameterless SaveChanges goes through the SaveChanges(SaveOptions) override
            // below, so the saving and deleting hooks still run.
            Store.Context.SaveChanges();
	    }

        /// <summary>
        /// Special pages keep their stored UrlName unchanged. The existence check queries the
        /// database through CmsPages and also sees the pages pending in this save, so two
        /// pages saved together do not get the same name. A match on the page's own ID is not
        /// treated as a clash.
        /// </summary>
        private static string GenerateUrlName(CmsPage from, List<CmsPage> pending)
	    {
            if (from.IsSpecial)
                return from.UrlName;

	        // A null Title makes Regex.Replace throw.
	        var baseResult = CleanTitle.Replace(from.Title, "-").ToLowerInvariant();
	        
            // The first suffix tried is -2, because i is incremented before use.
            int i = 1;
        	string finalResult = baseResult;
	        CmsPage exists;
            // Each pass queries the database once. The next candidate is always built from
            // baseResult, so "tours" is followed by "tours-2" and then "tours-3", never
            // "tours-2-3".
            while (((exists = CmsPages.FirstOrDefault(cms => cms.UrlName == finalResult)) != null && exists.ID != from.ID)
                || pending.Any(cms => cms.UrlName == finalResult && cms.ID != from.ID))
	            finalResult = string.Format("{0}-{1}", baseResult, ++i);

	        return finalResult;
	    }

        /// <summary>
        /// Store.Context must hold a context here, or Dispose throws. Clearing it makes later set
        /// access fail rather than use a disposed context.
        /// </summary>
        public static void End()
	    {
            Store.Context.Dispose();
            Store.Context = null;
	    }

		/// <summary>
		/// The metadata paths are built from the namespace. For Flow.WebPortal.Core they point at
		/// the embedded resources Flow.WebPortal.Core.Data.csdl, .ssdl and .msl, searched in every
		/// loaded assembly.
		/// </summary>
		static string CreateEntityConnectionString()
		{
			var builder = new EntityConnectionStringBuilder();
			var ns = typeof(Database).Namespace;
			builder.Metadata = 
				string.Format("res://*/{0}.Data.csdl|res://*/{1}.Data.ssdl|res://*/{2}.Data.msl", ns, ns, ns);
			builder.Provider = ProviderConnectionString.ProviderName;
			builder.ProviderConnectionString = ProviderConnectionString.ConnectionString;

			return builder.ToString();
		}

		/// <summary>
		/// Added or modified entities that implement INotifySaving get OnSaving, then deleted ones
		/// that implement INotifyDeleting get OnDeleting. Only after that does the base save run,
		/// so changes made inside the hooks are written in the same save.
		/// </summary>
		public override int SaveChanges(SaveOptions options)
		{
			var saving = from e in this.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified).Select(e => e.Entity).OfType<INotifySaving>()
						select e;

			foreach (var s in saving)
				s.OnSaving();

			var deleted = from e in this.ObjectStateManager.GetObjectStateEntries(EntityState.Deleted).Select(e => e.Entity).OfType<INotifyDeleting>()
						  select e;

			foreach (var d in deleted)
				d.OnDeleting();

			return base.SaveChanges(options);
		}

		/// <summary>
		/// Ties one context's lifetime to an IDisposable for use in `using` blocks.
		/// </summary>
		class AutoContext : IDisposable
		{
			public AutoContext()
			{
				Database.Begin();
			}

			public void Dispose() { Database.End(); }
		}

        public ObjectResult<SearchResult> FullTextSearchProc(string searchTerm)
        {
            // A null term is sent as a typed null string parameter rather than an untyped one, so
            // the function import still receives a string-typed argument.
            var searchTermParameter = searchTerm != null ?
                new ObjectParameter("SearchTerm", searchTerm) :
                new ObjectParameter("SearchTerm", typeof(string));
    
            return ExecuteFunction<SearchResult>("FullTextSearchProc", searchTermParameter);
        }

        public ObjectResult<SearchResult> AdvancedSearch(Guid? depart, Guid? duration, Guid? dest)
        {
            // Each missing Guid is sent as a typed null. In the AdvancedSearch procedure a null
            // never equals a column value, so that criterion adds 0 to Score.
            var departParameter = depart.HasValue ?
                new ObjectParameter("depart", depart) :
                new ObjectParameter("depart", typeof(Guid));

            var durationParameter = duration.HasValue ?
                new ObjectParameter("duration", duration) :
                new ObjectParameter("duration", typeof(Guid));

            var destParameter = dest.HasValue ?
                new ObjectParameter("dest", dest) :
                new ObjectParameter("dest", typeof(Guid));

            return ExecuteFunction<SearchResult>("AdvancedSearch", departParameter, durationParameter, destParameter);
        }

        public ObjectResult<SearchResult> SearchAll()
        {
            return ExecuteFunction<SearchResult>("SearchAll");
        }
    }

	public sealed partial class Database
	{
		/// <summary>
		/// Each cached set belongs to one context instance, so a context created by Begin starts
		/// with none and builds its own on first access.
		/// </summary>
		ObjectSet<Basket> _Baskets;
		/// <summary>
		/// Reads Store.Context on every access, so the returned set always belongs to whatever
		/// context is current at that moment.
		/// </summary>
		public static ObjectSet<Basket> Baskets
		{
			get
			{
				if (Store.Context._Baskets == null)
					Store.Context._Baskets = Store.Context.CreateObjectSet<Basket>("Baskets");
			
				return Store.Context._Baskets;
			}
		}

		ObjectSet<BasketItem> _BasketItems;
		public static ObjectSet<BasketItem> BasketItems
		{
			get
			{
				if (Store.Context._BasketItems == null)
					Store.Context._BasketItems = Store.Context.CreateObjectSet<BasketItem>("BasketItems");
			
				return Store.Context._BasketItems;
			}
		}

		ObjectSet<CmsPage> _CmsPages;
		public static ObjectSet<CmsPage> CmsPages
		{
			get
			{
				if (Store.Context._CmsPages == null)
					Store.Context._CmsPages = Store.Context.CreateObjectSet<CmsPage>("CmsPages");
			
				return Store.Context._CmsPages;
			}
		}

		ObjectSet<CmsSection> _CmsSections;
		public static ObjectSet<CmsSection> CmsSections
		{
			get
			{
				if (Store.Context._CmsSections == null)
					Store.Context._CmsSections = Store.Context.CreateObjectSet<CmsSection>("CmsSections");
			
				return Store.Context._CmsSections;
			}
		}

		ObjectSet<CmsSnippet> _CmsSnippets;
		public static ObjectSet<CmsSnippet> CmsSnippets
		{
			get
			{
				if (Store.Context._CmsSnippets == null)
					Store.Context._CmsSnippets = Store.Context.CreateObjectSet<CmsSnippet>("CmsSnippets");
			
				return Store.Context._CmsSnippets;
			}
		}

		ObjectSet<Duration> _Durations;
		public static ObjectSet<Duration> Durations
		{
			get
			{
				if (Store.Context._Durations == null)
					Store.Context._Durations = Store.Context.CreateObjectSet<Duration>("Durations");
			
				return Store.Context._Durations;
			}
		}

		ObjectSet<FileUpload> _FileUploads;
		public static ObjectSet<FileUpload> FileUploads
		{
			get
			{
				if (Store.Context._FileUploads == null)
					Store.Context._FileUploads = Store.Context.CreateObjectSet<FileUpload>("FileUploads");
			
				return Store.Context._FileUploads;
			}
		}

		ObjectSet<Image> _Images;
		public static ObjectSet<Image> Images
		{
			get
			{
				if (Store.Context._Images == null)
					Store.Context._Images = Store.Context.CreateObjectSet<Image>("Images");
			
				return Store.Context._Images;
			}
		}

		ObjectSet<Location> _Locations;
		public static ObjectSet<Location> Locations
		{
			get
			{
				if (Store.Context._Locations == null)
					Store.Context._Locations = Store.Context.CreateObjectSet<Location>("Locations");
			
				return Store.Context._Locations;
			}
		}

		ObjectSet<MapPoint> _MapPoints;
		public static ObjectSet<MapPoint> MapPoints
		{
			get
			{
				if (Store.Context._MapPoints == null)
					Store.Context._MapPoints = Store.Context.CreateObjectSet<MapPoint>("MapPoints");
			
				return Store.Context._MapPoints;
			}
		}

		ObjectSet<Marker> _Markers;
		public static ObjectSet<Marker> Markers
		{
			get
			{
				if (Store.Context._Markers == null)
					Store.Context._Markers = Store.Context.CreateObjectSet<Marker>("Markers");
			
				return Store.Context._Markers;
			}
		}

		ObjectSet<SearchData> _SearchDatas;
		public static ObjectSet<SearchData> SearchDatas
		{
			get
			{
				if (Store.Context._SearchDatas == null)
					Store.Context._SearchDatas = Store.Context.CreateObjectSet<SearchData>("SearchDatas");
			
				return Store.Context._SearchDatas;
			}
		}

		ObjectSet<Subscription> _Subscriptions;
		public static ObjectSet<Subscription> Subscriptions
		{
			get
			{
				if (Store.Context._Subscriptions == null)
					Store.Context._Subscriptions = Store.Context.CreateObjectSet<Subscription>("Subscriptions");
			
				return Store.Context._Subscriptions;
			}
		}

		ObjectSet<Tour> _Tours;
		public static ObjectSet<Tour> Tours
		{
			get
			{
				if (Store.Context._Tours == null)
					Store.Context._Tours = Store.Context.CreateObjectSet<Tour>("Tours");
			
				return Store.Context._Tours;
			}
		}

		ObjectSet<TourGroup> _TourGroups;
		public static ObjectSet<TourGroup> TourGroups
		{
			get
			{
				if (Store.Context._TourGroups == null)
					Store.Context._TourGroups = Store.Context.CreateObjectSet<TourGroup>("TourGroups");
			
				return Store.Context._TourGroups;
			}
		}

		ObjectSet<TourInfo> _TourInfoes;
		public static ObjectSet<TourInfo> TourInfoes
		{
			get
			{
				if (Store.Context._TourInfoes == null)
					Store.Context._TourInfoes = Store.Context.CreateObjectSet<TourInfo>("TourInfoes");
			
				return Store.Context._TourInfoes;
			}
		}

		ObjectSet<TourMapInfo> _TourMapInfoes;
		public static ObjectSet<TourMapInfo> TourMapInfoes
		{
			get
			{
				if (Store.Context._TourMapInfoes == null)
					Store.Context._TourMapInfoes = Store.Context.CreateObjectSet<TourMapInfo>("TourMapInfoes");
			
				return Store.Context._TourMapInfoes;
			}
		}

		ObjectSet<UserLogin> _UserLogins;
		public static ObjectSet<UserLogin> UserLogins
		{
			get
			{
				if (Store.Context._UserLogins == null)
					Store.Context._UserLogins = Store.Context.CreateObjectSet<UserLogin>("UserLogins");
			
				return Store.Context._UserLogins;
			}
		}

		ObjectSet<Category> _Categories;
		public static ObjectSet<Category> Categories
		{
			get
			{
				if (Store.Context._Categories == null)
					Store.Context._Categories = Store.Context.CreateObjectSet<Category>("Categories");
			
				return Store.Context._Categories;
			}
		}

		ObjectSet<TourMapPoint> _TourMapPoints;
		public static ObjectSet<TourMapPoint> TourMapPoints
		{
			get
			{
				if (Store.Context._TourMapPoints == null)
					Store.Context._TourMapPoints = Store.Context.CreateObjectSet<TourMapPoint>("TourMapPoints");
			
				return Store.Context._TourMapPoints;
			}
		}

		ObjectSet<TourCategoryOrder> _TourCategoryOrders;
		public static ObjectSet<TourCategoryOrder> TourCategoryOrders
		{
			get
			{
				if (Store.Context._TourCategoryOrders == null)
					Store.Context._TourCategoryOrders = Store.Context.CreateObjectSet<TourCategoryOrder>("TourCategoryOrders");
			
				return Store.Context._TourCategoryOrders;
			}
		}

		/// <summary>
		/// Fetches at most one row from each set, which sends one query per mapped table. Any
		/// mapping or table mismatch then surfaces as an exception. It needs a current context.
		/// </summary>
		private static void TestTables()
		{
			Baskets.Take(1).ToArray();
			BasketItems.Take(1).ToArray();
			CmsPages.Take(1).ToArray();
			CmsSections.Take(1).ToArray();
			CmsSnippets.Take(1).ToArray();
			Durations.Take(1).ToArray();
			FileUploads.Take(1).ToArray();
			Images.Take(1).ToArray();
			Locations.Take(1).ToArray();
			MapPoints.Take(1).ToArray();
			Markers.Take(1).ToArray();
			SearchDatas.Take(1).ToArray();
			Subscriptions.Take(1).ToArray();
			Tours.Take(1).ToArray();
			TourGroups.Take(1).ToArray();
			TourInfoes.Take(1).ToArray();
			TourMapInfoes.Take(1).ToArray();
			UserLogins.Take(1).ToArray();
			Categories.Take(1).ToArray();
			TourMapPoints.Take(1).ToArray();
			TourCategoryOrders.Take(1).ToArray();
		}
	}
}
