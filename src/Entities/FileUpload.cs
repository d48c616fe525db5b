/*
 * Defines the FileUpload entity, which records one uploaded file's key, owning CmsPage, name,
 * extension, size in bytes and upload time, and works out where its bytes live on disk. Scalar
 * setters report each change to the context's change tracker. CmsPage is reached either as the
 * related object or as its EntityReference, both through the RelationshipManager.
 */
namespace Flow.WebPortal.Entities {
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
	using System.IO;

    [EdmEntityTypeAttribute(NamespaceName = "Flow.WebPortal", Name = "FileUpload")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class FileUpload : EntityObject {
		/// <summary>
		/// The disk path is the DataPath app setting, then a Files folder, then the ID as the file
		/// name with no extension, so changing Name or Extension never moves the stored file. If
		/// DataPath is missing, AppSettings yields null and Path.Combine throws
		/// ArgumentNullException.
		/// </summary>
		public string FileNameAndPath { get { return Path.Combine(Path.Combine(ConfigurationManager.AppSettings["DataPath"], "Files"), ID.ToString()); } }

		public FileUpload() {
			// A fresh Guid gives the upload its key, and therefore its disk file name, as soon as
			// it is constructed.
			ID = Guid.NewGuid();
		}

        private System.Guid _ID;

		private System.Guid _CmsPageID;

		private string _Name;

		private string _Extension;

		private int _ByteCount;

		private System.DateTime _TimeUploaded;

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this._ID;
            }
            set {
                // Assigning the same key raises no change notifications, while every other setter
                // here reports on each assignment.
                if ((this._ID != value)) {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public System.Guid CmsPageID {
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
		public string Name {
			get {
				return this._Name;
			}
			set {
					this.ReportPropertyChanging("Name");
					// Name and Extension are both non-nullable, so SetValidValue throws when
					// either is assigned null.
					this._Name = StructuralObject.SetValidValue(value, false);
					this.ReportPropertyChanged("Name");
			}
		}
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public string Extension {
			get {
				return this._Extension;
			}
			set {
					this.ReportPropertyChanging("Extension");
					this._Extension = StructuralObject.SetValidValue(value, false);
					this.ReportPropertyChanged("Extension");
			}
		}
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public int ByteCount {
			get {
				return this._ByteCount;
			}
			set {
					this.ReportPropertyChanging("ByteCount");
					this._ByteCount = StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ByteCount");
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

		[EdmRelationshipNavigationPropertyAttribute("Flow.WebPortal", "FK__FileUploa__CmsPa__361CF0BD", "CmsPage")]
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		public CmsPage CmsPage {
			get {
				// Returns the Value of the CmsPage reference, which is null when the reference
				// holds no page.
				return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "CmsPage").Value;
			}
			// Assigning sets the Value of the same EntityReference that CmsPageReference exposes,
			// so the relationship changes in the tracker.
			set {
				((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "CmsPage").Value = value;
			}
		}

		/// <summary>
		/// Hidden from property browsers. It exposes the EntityReference itself, so callers can
		/// load or inspect the relationship rather than only the page.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<CmsPage> CmsPageReference {
			get {
				return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CmsPage>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "CmsPage");
			}
			set {
				// A null assignment is ignored and the current reference is kept.
				if ((value != null)) {
					((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CmsPage>("Flow.WebPortal.FK__FileUploa__CmsPa__361CF0BD", "CmsPage", value);
				}
			}
		}
	}
}
