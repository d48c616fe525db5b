using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities
{
    [EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "Tour")]
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class Tour : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private Guid _ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public Guid TourGroupID
        {
            get { return _TourGroupID; }
            set
            {
                ReportPropertyChanging("TourGroupID");
                _TourGroupID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TourGroupID");
            }
        }
        private Guid _TourGroupID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Code
        {
            get { return _Code; }
            set
            {
                ReportPropertyChanging("Code");
                _Code = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Code");
            }
        }
        private string _Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                ReportPropertyChanging("DisplayName");
                _DisplayName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DisplayName");
            }
        }
        private string _DisplayName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Summary
        {
            get { return _Summary; }
            set
            {
                ReportPropertyChanging("Summary");
                _Summary = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Summary");
            }
        }
        private string _Summary;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int SortOrder
        {
            get { return _SortOrder; }
            set
            {
                ReportPropertyChanging("SortOrder");
                _SortOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SortOrder");
            }
        }
        private int _SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string MetaDescription
        {
            get { return _MetaDescription; }
            set
            {
                ReportPropertyChanging("MetaDescription");
                _MetaDescription = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MetaDescription");
            }
        }
        private string _MetaDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsFeatured
        {
            get { return _IsFeatured; }
            set
            {
                ReportPropertyChanging("IsFeatured");
                _IsFeatured = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsFeatured");
            }
        }
        private bool _IsFeatured;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime TimeModified
        {
            get { return _TimeModified; }
            set
            {
                ReportPropertyChanging("TimeModified");
                _TimeModified = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeModified");
            }
        }
        private DateTime _TimeModified;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string BookItCode
        {
            get { return _BookItCode; }
            set
            {
                ReportPropertyChanging("BookItCode");
                _BookItCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BookItCode");
            }
        }
        private string _BookItCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string BookItUrl
        {
            get { return _BookItUrl; }
            set
            {
                ReportPropertyChanging("BookItUrl");
                _BookItUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BookItUrl");
            }
        }
        private string _BookItUrl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string TopFiveBody
        {
            get { return _TopFiveBody; }
            set
            {
                ReportPropertyChanging("TopFiveBody");
                _TopFiveBody = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TopFiveBody");
            }
        }
        private string _TopFiveBody;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string DescriptionTitle
        {
            get { return _DescriptionTitle; }
            set
            {
                ReportPropertyChanging("DescriptionTitle");
                _DescriptionTitle = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescriptionTitle");
            }
        }
        private string _DescriptionTitle;

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__BasketIte__TourI__492FC531", "BasketItem")]
        public EntityCollection<BasketItem> BasketItems
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BasketItem>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "BasketItem");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BasketItem>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "BasketItem", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__Image__TourID__3BD5CA13", "Image")]
        public EntityCollection<Image> Images
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Image>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Image");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Image>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Image", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__SearchDat__TourI__5E2AE217", "SearchData")]
        public EntityCollection<SearchData> SearchDatas
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SearchData>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "SearchData");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SearchData>("Flow.WebPortal.FK__SearchDat__TourI__5E2AE217", "SearchData", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__Tour__TourGroupI__0856260D", "TourGroup")]
        public TourGroup TourGroup
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "TourGroup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "TourGroup").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<TourGroup> TourGroupReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "TourGroup");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TourGroup>("Flow.WebPortal.FK__Tour__TourGroupI__0856260D", "TourGroup", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourInfo__TourID__0D1ADB2A", "TourInfo")]
        public TourInfo TourInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourInfo>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "TourInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourInfo>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "TourInfo").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<TourInfo> TourInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourInfo>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "TourInfo");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TourInfo>("Flow.WebPortal.FK__TourInfo__TourID__0D1ADB2A", "TourInfo", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourMapIn__TourI__13C7D8B9", "TourMapInfo")]
        public TourMapInfo TourMapInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourMapInfo>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "TourMapInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourMapInfo>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "TourMapInfo").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<TourMapInfo> TourMapInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TourMapInfo>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "TourMapInfo");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TourMapInfo>("Flow.WebPortal.FK__TourMapIn__TourI__13C7D8B9", "TourMapInfo", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "TourDestination", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("Flow.WebPortal.TourDestination", "Location");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("Flow.WebPortal.TourDestination", "Location", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "TourCategory", "Category")]
        public EntityCollection<Category> Categories
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Category>("Flow.WebPortal.TourCategory", "Category");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Category>("Flow.WebPortal.TourCategory", "Category", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "RelatedTours", "Tour1")]
        public EntityCollection<Tour> Tour1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Tour>("Flow.WebPortal.RelatedTours", "Tour1");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Tour>("Flow.WebPortal.RelatedTours", "Tour1", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "RelatedTours", "Tour")]
        public EntityCollection<Tour> RelatedTours
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Tour>("Flow.WebPortal.RelatedTours", "Tour");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Tour>("Flow.WebPortal.RelatedTours", "Tour", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourMapPo__TourI__787EE5A0", "TourMapPoint")]
        public EntityCollection<TourMapPoint> TourMapPoints
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TourMapPoint>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "TourMapPoint");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TourMapPoint>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "TourMapPoint", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourCateg__TourI__01E91FA0", "TourCategoryOrder")]
        public EntityCollection<TourCategoryOrder> TourCategoryOrders
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TourCategoryOrder>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "TourCategoryOrder");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TourCategoryOrder>("Flow.WebPortal.FK__TourCateg__TourI__01E91FA0", "TourCategoryOrder", value);
                }
            }
        }
    }
}
