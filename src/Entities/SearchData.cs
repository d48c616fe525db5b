/*
 * Keeps one stored search text per tour and runs the site's searches. UpdateSearchesAsync hands a
 * list of tour IDs to a background task. That task waits five seconds, then for each tour opens a
 * fresh database context, loads the tour, flattens its text fields into one string and writes it
 * into the tour's SearchData row, creating the row if none is found. The three Perform methods
 * pass straight through to methods on Database.Store.Context and return their SearchResult rows.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Flow.WebPortal.Core;
using Flow.WebPortal.Queries;
using log4net;

namespace Flow.WebPortal.Entities {
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "SearchData")]
	public class SearchData: EntityObject {
		private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Static, so all update tasks in the process run the find-or-create and save step one at a
		/// time; without it, two tasks for the same tour could both miss the row and each add one.
		/// </summary>
		private static readonly object Locker = new object();

		private Guid _ID;
		private Guid? _TourID;
		private string _SearchText;

		/// <summary>
		/// Puts DisplayName in three times, then summary, meta description, code, group and tour
		/// descriptions, group heading, each highlight's description and name, and finally the tour
		/// info description and location name. TourGroup, TourInfo and its Location must not be
		/// null, or the access throws.
		/// </summary>
		private static string GetSearchText(Tour tour) {
			var sb = new StringBuilder();

			AppendWithSpace(sb, tour.DisplayName);
			AppendWithSpace(sb, tour.DisplayName);
			AppendWithSpace(sb, tour.DisplayName);
			AppendWithSpace(sb, tour.Summary);
			AppendWithSpace(sb, tour.MetaDescription);
			AppendWithSpace(sb, tour.Code);
			AppendWithSpace(sb, tour.TourGroup.Description);
			AppendWithSpace(sb, tour.Description);
			AppendWithSpace(sb, tour.TourGroup.GroupHeading);

			foreach (var highlight in tour.Highlights) {
				AppendWithSpace(sb, highlight.Description);
				AppendWithSpace(sb, highlight.DisplayName);
			}

			AppendWithSpace(sb, tour.TourInfo.Description);
			AppendWithSpace(sb, tour.TourInfo.Location.Name);

			return sb.ToString();
		}

		/// <summary>
		/// A null text formats as empty and adds only the trailing space: "Alps" followed by null
		/// gives "Alps" plus two spaces.
		/// </summary>
		private static void AppendWithSpace(StringBuilder sb, string text) {
			sb.AppendFormat("{0} ", text);
		}

		public static void UpdateSearchesAsync(Guid[] tourIDs) {
			// The task is not returned or awaited, so callers cannot see when it finishes or
			// whether it failed.
			System.Threading.Tasks.Task.Factory.StartNew(() => RunUpdate(tourIDs));
		}

		private static void RunUpdate(Guid[] tourIDs) {
			// Blocks the pool thread for five seconds before any tour is read.
			Thread.Sleep(5000);
			foreach (var id in tourIDs) {
				// Each tour has its own try, so a tour that fails to load or save is logged and
				// the rest of the list still updates.
				try {
					// A new context per tour, disposed once that tour's row is saved.
					using (Database.Context()) {
						var tour = TourQueries.ById(Database.Tours, id);
						var text = GetSearchText(tour);

						lock (Locker) {
							var search = Database.SearchDatas
							.Where(sd => sd.TourID == id)
							.FirstOrDefault();
							if (search == null) {
								search = new SearchData();
								// Adding through tour.SearchDatas ties the new row to the tour, so
								// the TourID filter above finds it on the next run.
								tour.SearchDatas.Add(search);
							}
							search.SearchText = text;
							Database.Save();
						}
					}
				}
				catch (Exception ex) {
					Log.Error("error during update of search data", ex);
				}
			}
		}

		/// <summary>
		/// Convenience for one tour; it wraps the ID in a one-element array.
		/// </summary>
		public static void UpdateSearchesAsync(Guid tourID) {
			UpdateSearchesAsync(new[] { tourID });
		}

		public static System.Collections.Generic.IEnumerable<SearchResult> PerformBasicSearch(string text) {
			return Flow.WebPortal.Core.Database.Store.Context.FullTextSearchProc(text);
		}

		public static System.Collections.Generic.IEnumerable<SearchResult> PerformAdvancedSearch(System.Guid? departure, System.Guid? duration, System.Guid? destination) {
			return Flow.WebPortal.Core.Database.Store.Context.AdvancedSearch(departure, duration, destination);
		}

		public static System.Collections.Generic.IEnumerable<SearchResult> PerformSearchAll() {
			return Flow.WebPortal.Core.Database.Store.Context.SearchAll();
		}

		public SearchData() {
			ID = Guid.NewGuid();
		}

		[EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
		[DataMember]
		public Guid ID {
			get { return _ID; }
			set {
				if (_ID != value) {
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public Guid? TourID {
			get { return _TourID; }
			set {
				ReportPropertyChanging("TourID");
				_TourID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TourID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string SearchText {
			get { return _SearchText; }
			set {
				ReportPropertyChanging("SearchText");
				_SearchText = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("SearchText");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__SearchDat__TourI__5E2AE217", "Tour")]
		public Tour Tour {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "Tour").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "Tour").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<Tour> TourReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "Tour");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "Tour", value);
				}
			}
		}
	}
}
