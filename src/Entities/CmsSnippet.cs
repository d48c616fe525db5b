/*
 * Maps a keyed CMS snippet onto an Entity Framework entity. It has a key, a lookup name, a body
 * and a modification time. Every setter reports changes so the context can track edits. Both
 * strings are declared non-nullable, so assigning null to either throws at once. The snippet has
 * no relationships to other entities.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Flow.WebPortal.Entities {
	/// <summary>
	/// A piece of CMS text found by its unique KeyName, such as "home-banner".
	/// </summary>
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "CmsSnippet")]
	public class CmsSnippet: EntityObject {
		private Guid _ID;
		private string _KeyName;
		private string _Body;
		private DateTime _TimeModified;

		/// <summary>
		/// A new GUID is the key, which is separate from KeyName.
		/// </summary>
		public CmsSnippet() {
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
		public string KeyName {
			get { return _KeyName; }
			set {
				ReportPropertyChanging("KeyName");
				// A null KeyName throws. This class does not enforce uniqueness.
				_KeyName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("KeyName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string Body {
			get { return _Body; }
			set {
				ReportPropertyChanging("Body");
				// Body is also required, so an empty snippet needs an empty string, not null.
				_Body = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Body");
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
	}
}
