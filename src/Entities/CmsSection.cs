/*
 * Maps a CMS section onto an Entity Framework entity with a key, a required internal name and its
 * pages. The name setter reports changes to the context. CmsPages is the inverse of
 * CmsPage.CmsSection under the same association. A page may have no section, so pages can exist
 * outside any section.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// A named group of CMS pages, such as "About Us".
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "CmsSection")]
	public class CmsSection: EntityObject {
		private Guid _ID;
		private string _InternalName;

		/// <summary>
		/// The key is generated at construction and set once.
		/// </summary>
		public CmsSection() {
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
		public string InternalName {
			get { return _InternalName; }
			set {
				ReportPropertyChanging("InternalName");
				// InternalName is required; passing false makes a null assignment throw.
				_InternalName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("InternalName");
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__CmsPage__CmsSect__2C3393D0", "CmsPage")]
		public EntityCollection<CmsPage> CmsPages {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<CmsPage>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsPage");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<CmsPage>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsPage", value);
				}
			}
		}
	}
}
