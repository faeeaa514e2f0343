/*
 * Holds a string together with one default set of text attributes and optional per-range attribute
 * overrides. The Font, IsUnderline and TextColor properties read and write the default attributes
 * object, so changing it through them changes the object given to the constructor. Range overrides
 * sit in a dictionary, and a read-only snapshot of them is handed out.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.Component
{
	public class AttributedText : IAttributedTextStyle
	{
		/// <summary>
		/// Keyed by range equality, so only an equal range replaces an earlier entry; overlapping
		/// but different ranges are kept side by side.
		/// </summary>
		private readonly Dictionary<Range, TextAttributes> attributeDictionary =
			new Dictionary<Range, TextAttributes>();

		public AttributedText(string text)
		{
			Text = text;
		}

		public AttributedText(string text, TextAttributes aTextAttributes)
		{
			Text = text;
			// The given object itself becomes the default, replacing the instance created by the
			// property initializer.
			TextAttributes = aTextAttributes;
		}

		public Font Font
		{
			get => TextAttributes.Font;
			set => TextAttributes.Font = value;
		}

		public bool IsUnderline
		{
			get => TextAttributes.IsUnderline;
			set => TextAttributes.IsUnderline = value;
		}

		public float LineSpacingMultiplier { get; set; } = 1f;

		public string Text { get; set; }

		public Color TextColor
		{
			get => TextAttributes.TextColor;
			set => TextAttributes.TextColor = value;
		}

		public TextAttributes TextAttributes { get; set; } = new TextAttributes();

		public void AddAttribute(Range range, TextAttributes attribute)
		{
			// Both branches store the attribute: an existing equal range has its value replaced,
			// and a new range is added.
			if (attributeDictionary.ContainsKey(range))
			{
				attributeDictionary[range] = attribute;
			}
			else
			{
				attributeDictionary.Add(range, attribute);
			}
		}

		public ImmutableDictionary<Range, TextAttributes> GetAttributes()
		{
			// Returns a copy, so later AddAttribute calls do not show up in a dictionary already
			// handed out.
			return attributeDictionary.ToImmutableDictionary();
		}
	}
}
