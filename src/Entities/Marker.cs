/*
 * Maps a marker row for Entity Framework that holds only a Guid key, set fresh in the constructor,
 * and the collection of map points that refer to it.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "Marker")]
	public class Marker: EntityObject {
		private Guid _ID;

		public Marker() {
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

		/// <summary>
		/// Other end of the relationship that MapPoint.Marker and MarkerReference use; assigning
		/// null is ignored rather than clearing the collection.
		/// </summary>
		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__MapPoint__Marker__1F398B65", "MapPoint")]
		public EntityCollection<MapPoint> MapPoints {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<MapPoint>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "MapPoint");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<MapPoint>("Flow.WebPortal.FK__MapPoint__Marker__1F398B65", "MapPoint", value);
				}
			}
		}
	}
}
