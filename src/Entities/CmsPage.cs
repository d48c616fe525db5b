/*
 * Maps a CMS page onto an Entity Framework entity with text, flags, sort and time fields. It has
 * an optional section, files and images. Every scalar setter reports changes so the context tracks
 * edits. The non-nullable strings throw when assigned null. FileData is an unmapped view over
 * FileUploads: reading it builds a new array, and writing it passes the new list to
 * FileData.UpdateFiles. Relationships are resolved through the relationship manager under the
 * associations named in each attribute.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// A CMS page. Database.Save sets UrlName from Title unless the page IsSpecial.
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "CmsPage")]
	public class CmsPage: EntityObject {
		private Guid _ID;
		private Guid? _CmsSectionID;
		private string _UrlName;
		private string _Title;
		private string _Body1;
		private string _Body2;
		private string _PromoPane;
		private bool _IsLanding;
		private bool _IsSpecial;
		private string _MetaDescription;
		private int _SortOrder;
		private DateTime _TimeModified;
		private string _Summary;
		private string _MetaTitle;
		private bool _ShowFacebook;

		/// <summary>
		/// The key is assigned at construction, so files and images can refer to the page before
		/// its first save.
		/// </summary>
		public CmsPage() {
			ID = Guid.NewGuid();
		}

		[EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
		[DataMember]
		public Guid ID {
			get { return _ID; }
			set {
				// The ID setter is the only one that checks for an unchanged value before raising
				// notifications.
				if (_ID != value) {
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public Guid? CmsSectionID {
			get { return _CmsSectionID; }
			set {
				ReportPropertyChanging("CmsSectionID");
				_CmsSectionID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CmsSectionID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string UrlName {
			get { return _UrlName; }
			// UrlName is required, and assigning null throws. The Program example prints it right
			// after Save.
			set {
				ReportPropertyChanging("UrlName");
				_UrlName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("UrlName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string Title {
			get { return _Title; }
			set {
				ReportPropertyChanging("Title");
				// Title is required, and a null assignment throws here.
				_Title = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Title");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string Body1 {
			get { return _Body1; }
			set {
				ReportPropertyChanging("Body1");
				// The two body fields, the promo pane, the meta fields and the summary all pass
				// true, so each can be null.
				_Body1 = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Body1");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string Body2 {
			get { return _Body2; }
			set {
				ReportPropertyChanging("Body2");
				_Body2 = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Body2");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string PromoPane {
			get { return _PromoPane; }
			set {
				ReportPropertyChanging("PromoPane");
				_PromoPane = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("PromoPane");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public bool IsLanding {
			get { return _IsLanding; }
			set {
				ReportPropertyChanging("IsLanding");
				_IsLanding = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsLanding");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public bool IsSpecial {
			get { return _IsSpecial; }
			// IsSpecial is stored like the other flags; this class applies no rule to it.
			set {
				ReportPropertyChanging("IsSpecial");
				_IsSpecial = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsSpecial");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string MetaDescription {
			get { return _MetaDescription; }
			set {
				ReportPropertyChanging("MetaDescription");
				_MetaDescription = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MetaDescription");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public int SortOrder {
			get { return _SortOrder; }
			set {
				ReportPropertyChanging("SortOrder");
				_SortOrder = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("SortOrder");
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

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string Summary {
			get { return _Summary; }
			set {
				ReportPropertyChanging("Summary");
				_Summary = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Summary");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public string MetaTitle {
			get { return _MetaTitle; }
			set {
				ReportPropertyChanging("MetaTitle");
				_MetaTitle = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MetaTitle");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public bool ShowFacebook {
			get { return _ShowFacebook; }
			set {
				ReportPropertyChanging("ShowFacebook");
				_ShowFacebook = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ShowFacebook");
			}
		}

		/// <summary>
		/// This has no DataMember or Edm attribute, so it is neither mapped nor serialized. The
		/// getter projects each upload into a new FileData of ID and name on every call. Edits to
		/// the returned array therefore have no effect unless the array is assigned back.
		/// </summary>
		public FileData[] FileData {
			get { return FileUploads.Select(p => new FileData(p.ID, p.Name)).ToArray(); }
			// Inside the class, the bare name FileData means this property, so Entities.FileData
			// is needed to reach the type. The setter passes the live FileUploads collection along
			// with the new array.
			set { Entities.FileData.UpdateFiles(FileUploads, value); }
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__CmsPage__CmsSect__2C3393D0", "CmsSection")]
		public CmsSection CmsSection {
			// Returns null both when the page has no section and when the section isn't loaded.
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<CmsSection>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsSection").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<CmsSection>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsSection").Value = value;
			}
		}

		[Browsable(false), DataMember]
		public EntityReference<CmsSection> CmsSectionReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedReference<CmsSection>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsSection");
			}
			set {
				// A null assignment is ignored, which leaves the current reference.
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedReference<CmsSection>("Flow.WebPortal.FK__CmsPage__CmsSect__2C3393D0", "CmsSection", value);
				}
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__FileUploa__CmsPa__361CF0BD", "FileUpload")]
		public EntityCollection<FileUpload> FileUploads {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<FileUpload>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "FileUpload");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<FileUpload>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "FileUpload", value);
				}
			}
		}

		[XmlIgnore, SoapIgnore, DataMember]
		[EdmRelationshipNavigationProperty("Flow.WebPortal", "FK__Image__CmsPageID__3CC9EE4C", "Image")]
		public EntityCollection<Image> Images {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager
					.GetRelatedCollection<Image>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "Image");
			}
			set {
				if (value != null) {
					((IEntityWithRelationships)this).RelationshipManager
						.InitializeRelatedCollection<Image>("Flow.WebPortal.FK__Image__CmsPageID__3CC9EE4C", "Image", value);
				}
			}
		}
	}
}
