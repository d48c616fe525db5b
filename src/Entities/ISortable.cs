namespace Flow.WebPortal.Entities {
	using System.Collections.Generic;

	/// <summary>
	/// An entity with a position among its siblings; see ISortableExtensions.SetSortOrder.
	/// </summary>
	public interface ISortable {
		int SortOrder { get; set; }
		IEnumerable<ISortable> SortSiblings { get; }
	}
}
