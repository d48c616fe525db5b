/*
 * Maps one map point row for Entity Framework: each scalar setter wraps its write in
 * ReportPropertyChanging and ReportPropertyChanged, and each navigation property reads and writes
 * through the RelationshipManager under a fixed relationship name. Before a save, OnSaving
 * collects the IDs of the tours reached through TourMapPoints and passes them to the update step.
 * That step asks Tour for a route update every time, and asks SearchData for a search text rebuild
 * only when the point is a highlight. OnDeleting runs the same step with OldTourIDs instead, which
 * this class never assigns, so it must be filled before deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Flow.WebPortal.Core;

namespace Flow.WebPortal.Entities {
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "MapPoint")]
	public class MapPoint: EntityObject, ISortable, INotifySaving, INotifyDeleting {
		/// <summary>
		/// Backs the entity key; the constructor fills it with a new Guid, so every new point has a
		/// key before it is added to a context.
		/// </summary>
		private Guid _ID;
		private Guid _TourGroupID;
		private string _DisplayName;
		private string _InternalName;
		private int _SortOrder;
		private bool _IsHighlight;
		private string _Description;
		private Guid? _MarkerID;
		private double _Latitude;
		private double _Longitude;
		private int? _DayNumber;
		private bool _SkipRouting;

		/// <summary>
		/// Adds InternalName in parentheses only when Strings.IsContent accepts it: DisplayName
		/// "Harbour" with InternalName "h-2" gives "Harbour (h-2)", while a rejected InternalName
		/// gives "Harbour" alone.
		/// </summary>
		public string GetFullName() {
			if (Fentevan.Base.Strings.IsContent(InternalName)) {
				return String.Format("{0} ({1})", DisplayName, InternalName);
			}
			else {
				return DisplayName;
			}
		}

		/// <summary>
		/// The ISortable peers are all map points of the same tour group, so TourGroup must not be
		/// null when this is read, or the access throws.
		/// </summary>
		public IEnumerable<ISortable> SortSiblings => TourGroup.MapPoints;

		/// <summary>
		/// Tour IDs used by OnDeleting in place of the live links; nothing in this class sets it,
		/// so it stays null unless assigned from outside.
		/// </summary>
		public Guid[] OldTourIDs { get; set; }


		/// <summary>
		/// Save hook: it works from the tours the point is linked to at the moment of saving, so
		/// the updates cover its current tour set.
		/// </summary>
		public void OnSaving() {
			UpdateRoutingAndSearching();
		}

		private void UpdateRoutingAndSearching() {
			// Each TourMapPoint must have its Tour reachable for x.ID; a tour linked twice yields
			// its ID twice, and the array is passed on as it is.
			UpdateRoutingAndSearching(TourMapPoints
				.Select(p => p.Tour)
				.Select(x => x.ID)
				.ToArray());
		}

		public void OnDeleting() {
			UpdateRoutingAndSearching(OldTourIDs);
		}

		/// <summary>
		/// IsHighlight gates only the search rebuild; the route update runs for every save or
		/// delete. The SearchData call starts a background task and returns without waiting for it.
		/// </summary>
		private void UpdateRoutingAndSearching(Guid[] tourIDs) {
			if (IsHighlight) {
				SearchData.UpdateSearchesAsync(tourIDs);
			}
			Tour.UpdateRouteAsync(tourIDs);
		}


		public MapPoint() {
			ID = Guid.NewGuid();
		}

		[EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
		[DataMember]
		public Guid ID {
			get { return _ID; }
			set {
				// The ID setter compares first, so assigning the same key reports no change; the
				// other setters report on every assignment, even of an equal value.
				if (_ID != value) {
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public Guid TourGroupID {
			get { return _TourGroupID; }
			set {
				ReportPropertyChanging("TourGroupID");
				_TourGroupID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TourGroupID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string DisplayName {
			get { return _DisplayName; }
			set {
				ReportPropertyChanging("DisplayName");
				// SetValidValue with false rejects null with a ConstraintException, matching
				// IsNullable = false; InternalName and Description pass true and accept null.
				_DisplayName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("DisplayName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string InternalName {
			get { return _InternalName; }
			set {
				ReportPropertyChanging("InternalName");
				_InternalName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("InternalName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public int SortOrder {
			get { return _SortOrder; }
			set {
				ReportPropertyChanging("SortOrder");
				_SortOrder = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("SortOrder");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public bool IsHighlight {
			get { return _IsHighlight; }
			set {
				ReportPropertyChanging("IsHighlight");
				_IsHighlight = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsHighlight");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string Description {
			get { return _Description; }
			set {
				ReportPropertyChanging("Description");
				_Description = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Description");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public Guid? MarkerID {
			get { return _MarkerID; }
			set {
				ReportPropertyChanging("MarkerID");
				_MarkerID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MarkerID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public double Latitude {
			get { return _Latitude; }
			set {
				ReportPropertyChanging("Latitude");
				_Latitude = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Latitude");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public double Longitude {
			get { return _Longitude; }
			set {
				ReportPropertyChanging("Longitude");
				_Longitude = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Longitude");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public int? DayNumber {
			get { return _DayNumber; }
			set {
				ReportPropertyChanging("DayNumber");
				_DayNumber = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DayNumber");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public bool SkipRouting {
			get { return _SkipRouting; }
			set {
				ReportPropertyChanging("SkipRouting");
				_SkipRouting = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("SkipRouting");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__MapPoint__Marker__1F398B65", "Marker")]
		public Marker Marker {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Marker>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "Marker").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Marker>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "Marker").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<Marker> MarkerReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Marker>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "Marker");
			}
			set {
				// A null assignment is ignored and leaves the current reference in place; a
				// non-null one is attached through InitializeRelatedReference. The same rule holds
				// for TourGroupReference and TourMapPoints.
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<Marker>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "Marker", value);
				}
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__MapPoint__TourGr__1E45672C", "TourGroup")]
		public TourGroup TourGroup {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "TourGroup").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "TourGroup").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<TourGroup> TourGroupReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "TourGroup");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<TourGroup>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "TourGroup", value);
				}
			}
		}

		/// <summary>
		/// Link rows to tours; OnSaving reads their Tour IDs to decide which routes and search
		/// texts to refresh.
		/// </summary>
		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourMapPo__MapPo__797309D9", "TourMapPoint")]
		public EntityCollection<TourMapPoint> TourMapPoints {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<TourMapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "TourMapPoint");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<TourMapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "TourMapPoint", value);
				}
			}
		}
	}
}
