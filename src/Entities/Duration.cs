/*
 * Defines the Duration entity for an Entity Framework ObjectContext model: a Guid key, a required
 * Name and an integer SortOrder, plus the collection of TourInfo rows linked to it. Each scalar
 * setter wraps its store in ReportPropertyChanging and ReportPropertyChanged so the context's
 * change tracker records the edit. The navigation property reads and writes through the entity's
 * RelationshipManager rather than through a field.
 */
namespace Flow.WebPortal.Entities {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="Duration")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Duration : EntityObject {
        private System.Guid _ID;
        private string _Name;
        private int _SortOrder;
        /// <summary>
        /// Create a new Duration object.
        /// </summary>
        public Duration() {
            // A new Guid gives every freshly constructed Duration a key before it is added to a
            // context, so callers need not set ID themselves.
            this.ID = System.Guid.NewGuid();
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this._ID;
            }
            set {
                // The equality guard makes assigning the current key a no-op that raises no
                // notifications. Name and SortOrder below have no guard and report a change on
                // every assignment, even of the same value.
                if ((this._ID != value)) {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                // Passing false marks the string as non-nullable, so SetValidValue throws when
                // Name is assigned null.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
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
                this._SortOrder = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SortOrder");
            }
        }
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourInfo__Durati__0E0EFF63", "TourInfo")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<TourInfo> TourInfoes {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TourInfo>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "TourInfo");
            }
            set {
                // A null assignment is ignored and leaves the existing related collection in
                // place; only a non-null collection is attached through
                // InitializeRelatedCollection.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TourInfo>("Flow.WebPortal.FK__TourInfo__Durati__0E0EFF63", "TourInfo", value);
                }
            }
        }
    }
}
