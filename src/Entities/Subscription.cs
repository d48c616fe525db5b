/*
 * Maps a subscription row for Entity Framework: a Guid key set in the constructor, a required
 * email, the subscribe time and an optional unsubscribe time. Every property writes through a
 * setter that reports the change before and after, and the ID setter skips the report when the
 * value is unchanged.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Flow.WebPortal.Entities {
	[Serializable, DataContract(IsReference = true)]
	[EdmEntityType(NamespaceName = "Flow.WebPortal", Name = "Subscription")]
	public class Subscription: EntityObject {
		private Guid _ID;
		private string _Email;
		private DateTime _TimeSubscribed;
		private DateTime? _TimeUnsubscribed;

		public Subscription() {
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
		public string Email {
			get { return _Email; }
			set {
				ReportPropertyChanging("Email");
				// Passing false makes a null email throw instead of being stored, matching
				// IsNullable = false.
				_Email = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Email");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public DateTime TimeSubscribed {
			get { return _TimeSubscribed; }
			set {
				ReportPropertyChanging("TimeSubscribed");
				_TimeSubscribed = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TimeSubscribed");
			}
		}

		/// <summary>
		/// Nullable, unlike TimeSubscribed, so a row can exist with no unsubscribe time recorded.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public DateTime? TimeUnsubscribed {
			get { return _TimeUnsubscribed; }
			set {
				ReportPropertyChanging("TimeUnsubscribed");
				_TimeUnsubscribed = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("TimeUnsubscribed");
			}
		}
	}
}
