/*
 * Maps one basket line onto an Entity Framework entity that links a basket to a tour. BasketID and
 * TourID hold the foreign keys as scalars. Basket and Tour resolve the same links through the
 * relationship manager, and each of those associations requires exactly one end. The two Reference
 * properties expose the EntityReference objects behind the navigation properties, for loading or
 * for setting the link.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// One tour in a basket.
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "BasketItem")]
	public class BasketItem: EntityObject {
		private Guid _ID;
		private Guid _BasketID;
		private Guid _TourID;

		/// <summary>
		/// The key is assigned at construction, so each new line has a unique ID before saving.
		/// </summary>
		public BasketItem() {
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

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public Guid BasketID {
			// This holds the key value only; the Basket property below resolves the related
			// object.
			get { return _BasketID; }
			set {
				ReportPropertyChanging("BasketID");
				_BasketID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("BasketID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public Guid TourID {
			get { return _TourID; }
			set {
				ReportPropertyChanging("TourID");
				_TourID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TourID");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__BasketIte__Baske__483BA0F8", "Basket")]
		public Basket Basket {
			// Returns the reference's Value, which is null while the basket is neither attached
			// nor loaded.
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Basket>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "Basket").Value;
			}
			// Assigning an object updates the association through the relationship manager instead
			// of writing BasketID directly.
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Basket>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "Basket").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<Basket> BasketReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Basket>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "Basket");
			}
			// A null assignment is ignored. InitializeRelatedReference is used only with a
			// non-null reference.
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<Basket>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "Basket", value);
				}
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__BasketIte__TourI__492FC531", "Tour")]
		public Tour Tour {
			// Like Basket, this returns null until the related tour is in the context.
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "Tour").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "Tour").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<Tour> TourReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<Tour>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "Tour");
			}
			// As with BasketReference, assigning null leaves the current reference unchanged.
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<Tour>("Flow.WebPortal.FK__BasketIte__TourI__492FC531", "Tour", value);
				}
			}
		}
	}
}
