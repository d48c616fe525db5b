#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Fentevan.Base;
using Flow.WebPortal.Core;

namespace Flow.WebPortal.Entities
{
	#region Entities

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="TourCategoryOrder")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class TourCategoryOrder : EntityObject
	{
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Guid TourID
		{
			get
			{
				return _TourID;
			}
			set
			{
				if (_TourID != value)
				{
					OnTourIDChanging(value);
					ReportPropertyChanging("TourID");
					_TourID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("TourID");
					OnTourIDChanged();
				}
			}
		}
		private global::System.Guid _TourID;
		partial void OnTourIDChanging(global::System.Guid value);
		partial void OnTourIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Guid CategoryID
		{
			get
			{
				return _CategoryID;
			}
			set
			{
				if (_CategoryID != value)
				{
					OnCategoryIDChanging(value);
					ReportPropertyChanging("CategoryID");
					_CategoryID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("CategoryID");
					OnCategoryIDChanged();
				}
			}
		}
		private global::System.Guid _CategoryID;
		partial void OnCategoryIDChanging(global::System.Guid value);
		partial void OnCategoryIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 SortOrder
		{
			get
			{
				return _SortOrder;
			}
			set
			{
				OnSortOrderChanging(value);
				ReportPropertyChanging("SortOrder");
				_SortOrder = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("SortOrder");
				OnSortOrderChanged();
			}
		}
		private global::System.Int32 _SortOrder;
		partial void OnSortOrderChanging(global::System.Int32 value);
		partial void OnSortOrderChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourCateg__Categ__02DD43D9", "Category")]
		public Category Category
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Category>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "Category").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Category>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "Category").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Category> CategoryReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Category>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "Category");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Category>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "Category", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourCateg__TourI__01E91FA0", "Tour")]
		public Tour Tour
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "Tour").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "Tour").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Tour> TourReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "Tour");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "Tour", value);
				}
			}
		}

		#endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="TourGroup")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class TourGroup : EntityObject, IImageGallery, INotifySaving
	{

        #region Computed Properties

	
        public GalleryData[] GalleryData
        {
            get
            {
                return Images.OrderBy(s => s.SortOrder).Select(p => new GalleryData(p.ID, p.Caption)).ToArray();
            }
            set
            {
                Entities.GalleryData.UpdateImages(Images, value);
            }
        }

        public string GroupHeadingOrDefault
        {
            get
            {
                return Strings.IsContent(GroupHeading) ? GroupHeading : "About our tours";
            }
        }

        public void OnSaving()
        {
            SearchData.UpdateSearchesAsync(Tours.Select(t => t.ID).ToArray());
        }

        public void Delete()
        {
            for (int i = Tours.Count - 1; i >= 0; i--) Tours.ElementAt(i).Delete();
            for (int i = MapPoints.Count - 1; i >= 0; i--) Database.MapPoints.DeleteObject(MapPoints.ElementAt(i));
            for (int i = Images.Count - 1; i >= 0; i--) Database.Images.DeleteObject(Images.ElementAt(i));
            Database.TourGroups.DeleteObject(this);
        }

        #endregion

        #region Constructor

        public TourGroup()
        {
            ID = Guid.NewGuid();
        }

        #endregion

        #region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Guid ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (_ID != value)
				{
					OnIDChanging(value);
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
					OnIDChanged();
				}
			}
		}
		private global::System.Guid _ID;
		partial void OnIDChanging(global::System.Guid value);
		partial void OnIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String InternalName
		{
			get
			{
				return _InternalName;
			}
			set
			{
				OnInternalNameChanging(value);
				ReportPropertyChanging("InternalName");
				_InternalName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("InternalName");
				OnInternalNameChanged();
			}
		}
		private global::System.String _InternalName;
		partial void OnInternalNameChanging(global::System.String value);
		partial void OnInternalNameChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String InternalNotes
		{
			get
			{
				return _InternalNotes;
			}
			set
			{
				OnInternalNotesChanging(value);
				ReportPropertyChanging("InternalNotes");
				_InternalNotes = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("InternalNotes");
				OnInternalNotesChanged();
			}
		}
		private global::System.String _InternalNotes;
		partial void OnInternalNotesChanging(global::System.String value);
		partial void OnInternalNotesChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				OnDescriptionChanging(value);
				ReportPropertyChanging("Description");
				_Description = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Description");
				OnDescriptionChanged();
			}
		}
		private global::System.String _Description;
		partial void OnDescriptionChanging(global::System.String value);
		partial void OnDescriptionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String GroupHeading
		{
			get
			{
				return _GroupHeading;
			}
			set
			{
				OnGroupHeadingChanging(value);
				ReportPropertyChanging("GroupHeading");
				_GroupHeading = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("GroupHeading");
				OnGroupHeadingChanged();
			}
		}
		private global::System.String _GroupHeading;
		partial void OnGroupHeadingChanging(global::System.String value);
		partial void OnGroupHeadingChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String DescriptionTitle
		{
			get
			{
				return _DescriptionTitle;
			}
			set
			{
				OnDescriptionTitleChanging(value);
				ReportPropertyChanging("DescriptionTitle");
				_DescriptionTitle = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("DescriptionTitle");
				OnDescriptionTitleChanged();
			}
		}
		private global::System.String _DescriptionTitle;
		partial void OnDescriptionTitleChanging(global::System.String value);
		partial void OnDescriptionTitleChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__Image__TourGroup__3AE1A5DA", "Image")]
		public EntityCollection<Image> Images
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Image>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "Image");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Image>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "Image", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__MapPoint__TourGr__1E45672C", "MapPoint")]
		public EntityCollection<MapPoint> MapPoints
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MapPoint>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "MapPoint");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MapPoint>("Flow.WebPortal.FK__MapPoint__TourGr__1E45672C", "MapPoint", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__Tour__TourGroupI__0856260D", "Tour")]
		public EntityCollection<Tour> Tours
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Tour>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "Tour");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Tour>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "Tour", value);
				}
			}
		}

		#endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="TourInfo")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class TourInfo : EntityObject, INotifySaving
	{

        public void OnSaving()
        {
            SearchData.UpdateSearchesAsync(Tour.ID);
        }

        #region Primitive Properties

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Guid TourID
		{
			get
			{
				return _TourID;
			}
			set
			{
				if (_TourID != value)
				{
					OnTourIDChanging(value);
					ReportPropertyChanging("TourID");
					_TourID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("TourID");
					OnTourIDChanged();
				}
			}
		}
		private global::System.Guid _TourID;
		partial void OnTourIDChanging(global::System.Guid value);
		partial void OnTourIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Decimal Price
		{
			get
			{
				return _Price;
			}
			set
			{
				OnPriceChanging(value);
				ReportPropertyChanging("Price");
				_Price = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Price");
				OnPriceChanged();
			}
		}
		private global::System.Decimal _Price;
		partial void OnPriceChanging(global::System.Decimal value);
		partial void OnPriceChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String PricePromotion
		{
			get
			{
				return _PricePromotion;
			}
			set
			{
				OnPricePromotionChanging(value);
				ReportPropertyChanging("PricePromotion");
				_PricePromotion = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("PricePromotion");
				OnPricePromotionChanged();
			}
		}
		private global::System.String _PricePromotion;
		partial void OnPricePromotionChanging(global::System.String value);
		partial void OnPricePromotionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String DepartureTime
		{
			get
			{
				return _DepartureTime;
			}
			set
			{
				OnDepartureTimeChanging(value);
				ReportPropertyChanging("DepartureTime");
				_DepartureTime = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("DepartureTime");
				OnDepartureTimeChanged();
			}
		}
		private global::System.String _DepartureTime;
		partial void OnDepartureTimeChanging(global::System.String value);
		partial void OnDepartureTimeChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String FinishTime
		{
			get
			{
				return _FinishTime;
			}
			set
			{
				OnFinishTimeChanging(value);
				ReportPropertyChanging("FinishTime");
				_FinishTime = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FinishTime");
				OnFinishTimeChanged();
			}
		}
		private global::System.String _FinishTime;
		partial void OnFinishTimeChanging(global::System.String value);
		partial void OnFinishTimeChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String FareInclusion
		{
			get
			{
				return _FareInclusion;
			}
			set
			{
				OnFareInclusionChanging(value);
				ReportPropertyChanging("FareInclusion");
				_FareInclusion = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FareInclusion");
				OnFareInclusionChanged();
			}
		}
		private global::System.String _FareInclusion;
		partial void OnFareInclusionChanging(global::System.String value);
		partial void OnFareInclusionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				OnDescriptionChanging(value);
				ReportPropertyChanging("Description");
				_Description = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Description");
				OnDescriptionChanged();
			}
		}
		private global::System.String _Description;
		partial void OnDescriptionChanging(global::System.String value);
		partial void OnDescriptionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Guid DurationID
		{
			get
			{
				return _DurationID;
			}
			set
			{
				OnDurationIDChanging(value);
				ReportPropertyChanging("DurationID");
				_DurationID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DurationID");
				OnDurationIDChanged();
			}
		}
		private global::System.Guid _DurationID;
		partial void OnDurationIDChanging(global::System.Guid value);
		partial void OnDurationIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Guid DepartureLocationID
		{
			get
			{
				return _DepartureLocationID;
			}
			set
			{
				OnDepartureLocationIDChanging(value);
				ReportPropertyChanging("DepartureLocationID");
				_DepartureLocationID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DepartureLocationID");
				OnDepartureLocationIDChanged();
			}
		}
		private global::System.Guid _DepartureLocationID;
		partial void OnDepartureLocationIDChanging(global::System.Guid value);
		partial void OnDepartureLocationIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String DurationText
		{
			get
			{
				return _DurationText;
			}
			set
			{
				OnDurationTextChanging(value);
				ReportPropertyChanging("DurationText");
				_DurationText = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("DurationText");
				OnDurationTextChanged();
			}
		}
		private global::System.String _DurationText;
		partial void OnDurationTextChanging(global::System.String value);
		partial void OnDurationTextChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String MetaDescription
		{
			get
			{
				return _MetaDescription;
			}
			set
			{
				OnMetaDescriptionChanging(value);
				ReportPropertyChanging("MetaDescription");
				_MetaDescription = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MetaDescription");
				OnMetaDescriptionChanged();
			}
		}
		private global::System.String _MetaDescription;
		partial void OnMetaDescriptionChanging(global::System.String value);
		partial void OnMetaDescriptionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String MetaTitle
		{
			get
			{
				return _MetaTitle;
			}
			set
			{
				OnMetaTitleChanging(value);
				ReportPropertyChanging("MetaTitle");
				_MetaTitle = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MetaTitle");
				OnMetaTitleChanged();
			}
		}
		private global::System.String _MetaTitle;
		partial void OnMetaTitleChanging(global::System.String value);
		partial void OnMetaTitleChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourInfo__Durati__0E0EFF63", "Duration")]
		public Duration Duration
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Duration>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "Duration").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Duration>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "Duration").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Duration> DurationReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Duration>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "Duration");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Duration>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "Duration", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourInfo__Depart__0F03239C", "Location")]
		public Location Location
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "Location").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "Location").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Location> LocationReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "Location");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "Location", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourInfo__TourID__0D1ADB2A", "Tour")]
		public Tour Tour
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "Tour").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "Tour").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Tour> TourReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "Tour");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "Tour", value);
				}
			}
		}

		#endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="TourMapInfo")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class TourMapInfo : EntityObject
	{
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Guid TourID
		{
			get
			{
				return _TourID;
			}
			set
			{
				if (_TourID != value)
				{
					OnTourIDChanging(value);
					ReportPropertyChanging("TourID");
					_TourID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("TourID");
					OnTourIDChanged();
				}
			}
		}
		private global::System.Guid _TourID;
		partial void OnTourIDChanging(global::System.Guid value);
		partial void OnTourIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String RouteData
		{
			get
			{
				return _RouteData;
			}
			set
			{
				OnRouteDataChanging(value);
				ReportPropertyChanging("RouteData");
				_RouteData = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("RouteData");
				OnRouteDataChanged();
			}
		}
		private global::System.String _RouteData;
		partial void OnRouteDataChanging(global::System.String value);
		partial void OnRouteDataChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourMapIn__TourI__13C7D8B9", "Tour")]
		public Tour Tour
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "Tour").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "Tour").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Tour> TourReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "Tour");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "Tour", value);
				}
			}
		}

		#endregion

	}

	#endregion

}
