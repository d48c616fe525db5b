/*
 * Maps a visitor basket onto an Entity Framework ObjectContext entity. Each scalar setter raises
 * change notifications around its write so the context can track edits. Each new basket gets its
 * key in the constructor, so it has an ID before it is saved. The items are reached through the
 * relationship manager under the basket-to-item association, where each item has exactly one
 * basket.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// A visitor's basket of tours. Email is optional and no longer unique (DbUpdate16).
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "Basket")]
	public class Basket: EntityObject {
		private Guid _ID;
		private string _Email;
		private DateTime _TimeCreated;
		private DateTime _TimeModified;

		/// <summary>
		/// The ID is set here rather than by the database, so child items can point at it before
		/// the first save.
		/// </summary>
		public Basket() {
			ID = Guid.NewGuid();
		}

		[EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
		[DataMember]
		public Guid ID {
			get { return _ID; }
			set {
				// Only the ID setter skips equal values. Every other setter reports a change even
				// when the value is unchanged.
				if (_ID != value) {
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string Email {
			get { return _Email; }
			set {
				ReportPropertyChanging("Email");
				// Passing true to SetValidValue allows null, so a basket can have no email.
				_Email = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Email");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public DateTime TimeCreated {
			get { return _TimeCreated; }
			set {
				ReportPropertyChanging("TimeCreated");
				_TimeCreated = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TimeCreated");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public DateTime TimeModified {
			get { return _TimeModified; }
			set {
				ReportPropertyChanging("TimeModified");
				_TimeModified = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TimeModified");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__BasketIte__Baske__483BA0F8", "BasketItem")]
		public EntityCollection<BasketItem> BasketItems {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<BasketItem>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "BasketItem");
			}
			// Assigning null is ignored, which leaves the existing collection in place.
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<BasketItem>("Flow.WebPortal.FK__BasketIte__Baske__483BA0F8", "BasketItem", value);
				}
			}
		}
	}
}
