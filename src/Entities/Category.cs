/*
 * Maps a tour category onto an Entity Framework entity. It holds a key, a required display name
 * and a sort position. It has two links to tours: a direct many-to-many set, and a set of ordering
 * rows in which each row has exactly one category. Scalar setters report changes so the context
 * tracks them. Relationship collections come from the relationship manager.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// A category of tours, linked through TourCategory and ordered per tour through TourCategoryOrder.
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "Category")]
	public class Category: EntityObject {
		private Guid _ID;
		private string _DisplayName;
		private int _SortOrder;

		/// <summary>
		/// A new GUID is the key, so the category has an ID before it is saved.
		/// </summary>
		public Category() {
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
		public string DisplayName {
			get { return _DisplayName; }
			set {
				ReportPropertyChanging("DisplayName");
				// Passing false to SetValidValue makes a null display name throw at assignment
				// time, not at save time.
				_DisplayName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("DisplayName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public int SortOrder {
			get { return _SortOrder; }
			set {
				ReportPropertyChanging("SortOrder");
				// SortOrder is an int and takes any value; this setter checks no range.
				_SortOrder = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("SortOrder");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "TourCategory", "Tour")]
		public EntityCollection<Tour> Tours {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<Tour>("Flow.WebPortal.TourCategory", "Tour");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<Tour>("Flow.WebPortal.TourCategory", "Tour", value);
				}
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__TourCateg__Categ__02DD43D9", "TourCategoryOrder")]
		public EntityCollection<TourCategoryOrder> TourCategoryOrders {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<TourCategoryOrder>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "TourCategoryOrder");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<TourCategoryOrder>("Flow.WebPortal.FK__TourCateg__Categ__02DD43D9", "TourCategoryOrder", value);
				}
			}
		}
	}
}
