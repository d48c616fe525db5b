/*
 * Defines an Entity Framework ObjectContext entity that joins one Tour to one MapPoint and gives
 * the pair a SortOrder. TourID and MapPointID together form the entity key. Each scalar setter
 * wraps its assignment in ReportPropertyChanging and ReportPropertyChanged so the context's change
 * tracker sees the edit. The Tour and MapPoint navigation properties and their Reference
 * counterparts have no fields of their own and go through the RelationshipManager, keyed by
 * relationship name strings from the model.
 */
namespace Flow.WebPortal.Entities
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="TourMapPoint")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class TourMapPoint : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// The scalar backing fields are written only through the property setters below, so every
        /// change in this class goes past the tracker.
        /// </summary>
        private global::System.Guid _TourID;

        private global::System.Guid _MapPointID;

        private int _SortOrder;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid TourID
        {
            get
            {
                return this._TourID;
            }
            set
            {
                // Assigning the value already held does nothing, so no notifications are raised
                // and the entity is not marked modified for this key.
                if ((this._TourID != value))
                {
                    // Changing is reported before the field is written and Changed after, so the
                    // tracker sees the old value and then the new one; the order matters.
                    this.ReportPropertyChanging("TourID");
                    this._TourID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TourID");
                }
            }
        }

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid MapPointID
        {
            get
            {
                return this._MapPointID;
            }
            set
            {
                // Same guard as TourID: an unchanged MapPointID raises no notifications.
                if ((this._MapPointID != value))
                {
                    this.ReportPropertyChanging("MapPointID");
                    this._MapPointID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("MapPointID");
                }
            }
        }

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SortOrder
        {
            get
            {
                return this._SortOrder;
            }
            set
            {
                // Unlike the key setters there is no equality check, so setting SortOrder from 3
                // to 3 still reports a change to the tracker.
                this.ReportPropertyChanging("SortOrder");
                this._SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SortOrder");
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourMapPo__MapPo__797309D9", "MapPoint")]
        public global::Flow.WebPortal.Entities.MapPoint MapPoint
        {
            get
            {
                // Reads the MapPoint end of the relationship from the RelationshipManager; if no
                // related entity is loaded or set, Value is null.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.MapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "MapPoint").Value;
            }
            // Setting goes through the same EntityReference, so the change is recorded on the
            // relationship the context tracks.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.MapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "MapPoint").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::Flow.WebPortal.Entities.MapPoint> MapPointReference
        {
            get
            {
                // Returns the EntityReference itself, which offers IsLoaded and Load when the
                // MapPoint must be fetched explicitly.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.MapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "MapPoint");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays; a non-null one is
                // attached through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<global::Flow.WebPortal.Entities.MapPoint>("Flow.WebPortal.FK__TourMapPo__MapPo__797309D9", "MapPoint", value);
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__TourMapPo__TourI__787EE5A0", "Tour")]
        public global::Flow.WebPortal.Entities.Tour Tour
        {
            get
            {
                // Same pattern as MapPoint with the other relationship name; each name string must
                // match the model or the lookup throws at run time.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.Tour>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "Tour").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.Tour>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "Tour").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::Flow.WebPortal.Entities.Tour> TourReference
        {
            get
            {
                // Exposes the EntityReference for explicit loading of the Tour.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::Flow.WebPortal.Entities.Tour>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "Tour");
            }
            set
            {
                // As with MapPointReference, null is ignored.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<global::Flow.WebPortal.Entities.Tour>("Flow.WebPortal.FK__TourMapPo__TourI__787EE5A0", "Tour", value);
                }
            }
        }
    }
}
