/*
 * SetSortOrder moves an ISortable to a new position among its siblings and shifts the siblings in
 * between by one, so positions stay contiguous. A null position places the item at the end.
 */
namespace Flow.WebPortal.Entities {
	using System;
	using System.Linq;

	using Fentevan.Base;

	public static class ISortableExtensions {
		public static void SetSortOrder(this ISortable sortable, int? newValue) {
			// Null sets SortOrder to the sibling count minus one and shifts no sibling.
			if (!newValue.HasValue) { sortable.SortOrder = sortable.SortSiblings.Count() - 1; return; }

			int oldValue = sortable.SortOrder;

			// Moving up from 4 to 1 adds one to the siblings at 1, 2 and 3. Moving down from 1 to
			// 3 subtracts one from the siblings at 2 and 3. Neither filter matches the old
			// position, so the item itself is never shifted.
			if (newValue == oldValue) return;
			else if (newValue < oldValue) sortable.SortSiblings
				.Where(p => p.SortOrder >= newValue && p.SortOrder < oldValue)
				.ForEach(p => p.SortOrder += 1);
			else if (newValue > oldValue) sortable.SortSiblings
				.Where(p => p.SortOrder > oldValue && p.SortOrder <= newValue)
				.ForEach(p => p.SortOrder -= 1);

			sortable.SortOrder = newValue.Value;
		}
	}
}
