// Stand-in for the maker's Fentevan.Core.ComponentModel.DataAnnotations, written from its callers in src/.
using System;

namespace Fentevan.Core.ComponentModel.DataAnnotations
{
	/// <summary>Marks a property as holding rich text of the given kind.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class RichTextAttribute : Attribute
	{
		public RichTextAttribute() { }

		public RichTextAttribute(Type richTextDataType)
		{
			RichTextDataType = richTextDataType;
		}

		public Type RichTextDataType { get; private set; }
	}

	public class RichTextData
	{
		public class MinimalRichTextData : RichTextData { }
	}
}
