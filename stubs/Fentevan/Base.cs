// Stand-in for the maker's Fentevan.Base helpers, written from their callers in src/.
using System;
using System.Collections.Generic;

namespace Fentevan.Base
{
	public static class Strings
	{
		/// <summary>True when the text holds something other than white space.</summary>
		public static bool IsContent(string text)
		{
			return !string.IsNullOrWhiteSpace(text);
		}
	}

	public static class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (var item in items)
				action(item);
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
				collection.Add(item);
		}

		/// <summary>Makes the collection hold exactly the given items.</summary>
		public static void Replace<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			var wanted = new List<T>(items);
			collection.Clear();
			collection.AddRange(wanted);
		}
	}
}
