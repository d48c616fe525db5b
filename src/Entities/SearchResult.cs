/*
 * Holds one row returned by the search methods as an Entity Framework complex type. The full
 * constructor writes the fields directly and so raises no change reports, while the property
 * setters report each write. Equality compares all six fields, and GetHashCode mixes the same six,
 * so equal results hash alike and can be used as dictionary keys or set members.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Flow.WebPortal.Entities {
	[Serializable, DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName = "Flow.WebPortal", Name = "SearchResult")]
	public class SearchResult: ComplexObject {
		private Guid _ID;
		private string _Code;
		private string _DisplayName;
		private string _Summary;
		private Guid? _ImageID;
		private int? _Score;

		public SearchResult() {
		}

		/// <summary>
		/// Writes the backing fields straight away, skipping SetValidValue, so a null Code,
		/// DisplayName or Summary is kept here although their setters would reject it.
		/// </summary>
		public SearchResult(System.Guid id, string code, string displayName, string summary, System.Nullable<System.Guid> imageID, System.Nullable<int> score) {
			this._ID = id;
			this._Code = code;
			this._DisplayName = displayName;
			this._Summary = summary;
			this._ImageID = imageID;
			this._Score = score;
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public Guid ID {
			get { return _ID; }
			set {
				ReportPropertyChanging("ID");
				_ID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string Code {
			get { return _Code; }
			set {
				ReportPropertyChanging("Code");
				_Code = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Code");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string DisplayName {
			get { return _DisplayName; }
			set {
				ReportPropertyChanging("DisplayName");
				_DisplayName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("DisplayName");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
		[DataMember]
		public string Summary {
			get { return _Summary; }
			set {
				ReportPropertyChanging("Summary");
				_Summary = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Summary");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public Guid? ImageID {
			get { return _ImageID; }
			set {
				ReportPropertyChanging("ImageID");
				_ImageID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ImageID");
			}
		}

		[EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
		[DataMember]
		public int? Score {
			get { return _Score; }
			set {
				ReportPropertyChanging("Score");
				_Score = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Score");
			}
		}

		/// <summary>
		/// Value equality over all six fields in declaration order, stopping at the first
		/// difference; a result with the same ID but a different Score is not equal.
		/// </summary>
		public bool Equals(SearchResult other) {
			if (ReferenceEquals(null, other)) {
				return false;
			}

			if (ReferenceEquals(this, other)) {
				return true;
			}

			if (!object.Equals(this._ID, other._ID)) {
				return false;
			}

			if (!object.Equals(this._Code, other._Code)) {
				return false;
			}

			if (!object.Equals(this._DisplayName, other._DisplayName)) {
				return false;
			}

			if (!object.Equals(this._Summary, other._Summary)) {
				return false;
			}

			if (!object.Equals(this._ImageID, other._ImageID)) {
				return false;
			}

			if (!object.Equals(this._Score, other._Score)) {
				return false;
			}

			return true;
		}

		public override bool Equals(object other) {
			if (ReferenceEquals(null, other)) {
				return false;
			}

			if (ReferenceEquals(this, other)) {
				return true;
			}

			// Any object that is not a SearchResult is unequal; otherwise the cast hands over to
			// the typed overload.
			if (!(other is SearchResult)) {
				return false;
			}

			return Equals((SearchResult)other);
		}

		/// <summary>
		/// Each field is folded in as hash times 397, XOR field hash. A null Code, DisplayName,
		/// Summary, ImageID or Score leaves that step as a multiply only.
		/// </summary>
		public override int GetHashCode() {
			// Worked case: with Code, DisplayName, Summary, ImageID and Score all null and an ID
			// hash h, the result is h times 397 five times, that is h * 397^5 kept to 32 bits
			// under unchecked arithmetic.
			var hashCode = 0;
			hashCode = hashCode * 397;
			hashCode = hashCode ^ this._ID.GetHashCode();
			hashCode = hashCode * 397;
			if (this._Code != null) {
				hashCode = hashCode ^ this._Code.GetHashCode();
			}

			hashCode = hashCode * 397;
			if (this._DisplayName != null) {
				hashCode = hashCode ^ this._DisplayName.GetHashCode();
			}

			hashCode = hashCode * 397;
			if (this._Summary != null) {
				hashCode = hashCode ^ this._Summary.GetHashCode();
			}

			hashCode = hashCode * 397;

			if (this._ImageID != null) {
				hashCode = hashCode ^ this._ImageID.GetHashCode();
			}

			hashCode = hashCode * 397;
			if (this._Score != null) {
				hashCode = hashCode ^ this._Score.GetHashCode();
			}

			return hashCode;
		}
	}
}
