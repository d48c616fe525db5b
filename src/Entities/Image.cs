/*
 * Defines the Image entity for an ObjectContext model: a Guid key, a caption, a sort position, an
 * optional ImageKey naming the set the image belongs to, an upload time, and three optional
 * owners, a TourGroup, a Tour and a CmsPage, each held by a nullable foreign key. Scalar setters
 * wrap every store in change notifications for the tracker. Each owner is exposed twice, as the
 * related object and as its EntityReference, and both are resolved through the RelationshipManager
 * with the same relationship name.
 */
namespace Flow.WebPortal.Entities {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="Image")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Image : EntityObject {
        private System.Guid _ID;
        /// <summary>
        /// The three owner keys are nullable, so nothing here stops an image from belonging to any,
        /// all or none of a tour group, a tour and a page.
        /// </summary>
        private System.Nullable<System.Guid> _TourGroupID;
        private System.Nullable<System.Guid> _TourID;
        private System.Nullable<System.Guid> _CmsPageID;
        private string _Caption;
        private int _SortOrder;
        private string _ImageKey;
        private System.DateTime _TimeUploaded;
        /// <summary>
        /// Create a new Image object.
        /// </summary>
        public Image() {
            // New images get a Guid key at construction, before they are added to a context.
            this.ID = System.Guid.NewGuid();
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this._ID;
            }
            set {
                // Reassigning the current key is a no-op with no notifications, while every other
                // setter reports a change even when the value is unchanged.
                if ((this._ID != value)) {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.Guid> TourGroupID {
            get {
                return this._TourGroupID;
            }
            set {
                this.ReportPropertyChanging("TourGroupID");
                this._TourGroupID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TourGroupID");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.Guid> TourID {
            get {
                return this._TourID;
            }
            set {
                this.ReportPropertyChanging("TourID");
                this._TourID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TourID");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.Guid> CmsPageID {
            get {
                return this._CmsPageID;
            }
            set {
                this.ReportPropertyChanging("CmsPageID");
                this._CmsPageID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CmsPageID");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Caption {
            get {
                return this._Caption;
            }
            set {
                this.ReportPropertyChanging("Caption");
                // Caption is non-nullable, so SetValidValue throws on null; this is why
                // GalleryData stores an empty string instead.
                this._Caption = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Caption");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SortOrder {
            get {
                return this._SortOrder;
            }
            set {
                this.ReportPropertyChanging("SortOrder");
                // GalleryData.UpdateImages writes the image's index in the submitted list here.
                this._SortOrder = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SortOrder");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ImageKey {
            get {
                return this._ImageKey;
            }
            set {
                this.ReportPropertyChanging("ImageKey");
                // Passing true lets ImageKey be null. GalleryData deletes an unlisted image only
                // when this equals its TourImages key.
                this._ImageKey = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ImageKey");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime TimeUploaded {
            get {
                return this._TimeUploaded;
            }
            set {
                this.ReportPropertyChanging("TimeUploaded");
                this._TimeUploaded = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimeUploaded");
            }
        }
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__Image__CmsPageID__3CC9EE4C", "CmsPage")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public CmsPage CmsPage {
            get {
                // Returns the referenced page, or null when the reference holds none. The setter
                // assigns the Value of the same EntityReference, which changes the relationship in
                // the tracker.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "CmsPage").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "CmsPage").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CmsPage> CmsPageReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "CmsPage");
            }
            set {
                // Null is ignored and the existing reference is kept; a non-null reference is
                // attached with InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CmsPage>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "CmsPage", value);
                }
            }
        }
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__Image__TourGroup__3AE1A5DA", "TourGroup")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public TourGroup TourGroup {
            get {
                // Reads and writes the TourGroup owner through its EntityReference, in the same
                // way as CmsPage.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "TourGroup").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "TourGroup").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TourGroup> TourGroupReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TourGroup>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "TourGroup");
            }
            set {
                // As with CmsPageReference, only a non-null reference is attached.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<TourGroup>("Flow.WebPortal.FK__Image__TourGroup__3AE1A5DA", "TourGroup", value);
                }
            }
        }
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__Image__TourID__3BD5CA13", "Tour")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Tour Tour {
            get {
                // The Tour owner follows the same pattern, using its own relationship name for
                // both the object and the reference.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Tour").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Tour").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Tour> TourReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Tour>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Tour");
            }
            set {
                // A null reference is ignored here too.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__Image__TourID__3BD5CA13", "Tour", value);
                }
            }
        }
    }
}
