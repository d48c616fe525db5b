/*
 * Defines the Location entity: a Guid key and a required Name. It is related to TourInfo rows
 * through one relationship and to Tour rows through another named TourDestination. Scalar setters
 * report each change to the context's change tracker. Both collections are obtained on demand from
 * the RelationshipManager rather than stored in fields.
 */
namespace Flow.WebPortal.Entities {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="Location")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Location : EntityObject {
        private System.Guid _ID;
        private string _Name;
        /// <summary>
        /// Create a new Location object.
        /// </summary>
        public Location() {
            // A new Guid key is assigned at construction, before the entity joins a context.
            this.ID = System.Guid.NewGuid();
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this._ID;
            }
            set {
                // Assigning the current key raises no notifications, whereas Name reports a change
                // on every assignment.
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
                // Passing false makes Name non-nullable, so assigning null throws.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourInfo__Depart__0F03239C", "TourInfo")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<TourInfo> TourInfoes {
            get {
                // Each get asks the RelationshipManager for the collection. Adding or removing
                // TourInfo items through it changes the relationship in the tracker.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TourInfo>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "TourInfo");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TourInfo>("Flow.WebPortal.FK__TourInfo__Depart__0F03239C", "TourInfo", value);
                }
            }
        }
        /// <summary>
        /// Related to a collection of Tour Entities
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "TourDestination", "Tour")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Tour> Tours {
            get {
                // Tours uses a different relationship from TourInfoes, so a Location's links to
                // tours and to tour info are kept independently.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Tour>("Flow.WebPortal.TourDestination", "Tour");
            }
            set {
                // As with TourInfoes, a null assignment is ignored and only a non-null collection
                // is attached.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Tour>("Flow.WebPortal.TourDestination", "Tour", value);
                }
            }
        }
    }
}
