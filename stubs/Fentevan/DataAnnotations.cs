// Stand-in for the maker's Fentevan.Core.ComponentModel.DataAnnotations, written from its callers in src/.
using System;

namespace Fentevan.Core.ComponentModel.DataAnnotations
{
	/// <summary>Marks a property as holding rich text of the given kind.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class RichTextAttribute : Attribute
	{
		public RichTextAttribute() { }

		/// <summary>The type names the rich-text features the editor offers.</summary>
		public RichTextAttribute(Type richTextDataType) { }
	}

	public class RichTextData
	{
		public class MinimalRichTextData : RichTextData { }
	}
}
