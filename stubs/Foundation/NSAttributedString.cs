// Stands in for Xamarin.iOS' Foundation attributed strings (NSAttributedString,
// NSMutableAttributedString, NSStringDrawingOptions) on a plain .NET host: the text with its
// attribute runs, each run a range and a dictionary of attributes.
using System;
using System.Collections.Generic;
using UIKit;

namespace Foundation
{
	[Flags]
	public enum NSStringDrawingOptions : ulong
	{
		UsesLineFragmentOrigin = 1,
		TruncatesLastVisibleLine = 32,
	}

	public partial class NSAttributedString : NSObject
	{
		internal string text;

		// Attribute runs in order of addition; a later run wins where runs overlap.
		internal readonly List<(NSRange Range, NSDictionary Attributes)> runs = new List<(NSRange, NSDictionary)> ();

		public NSAttributedString (string str)
		{
			text = str;
		}

		public NSAttributedString (string str, UIStringAttributes attributes) : this (str)
		{
			if (attributes != null)
				runs.Add ((new NSRange (0, text.Length), attributes.Dictionary));
		}

		public NSAttributedString (string str, UIFont font = null, UIColor foregroundColor = null)
			: this (str, new UIStringAttributes { Font = font, ForegroundColor = foregroundColor }) { }

		public NSAttributedString (NSAttributedString other) : this (other.text)
		{
			runs.AddRange (other.runs);
		}

		public nint Length => text.Length;

		public override string ToString () => text;
	}

	public class NSMutableAttributedString : NSAttributedString
	{
		public NSMutableAttributedString (string str) : base (str) { }

		public NSMutableAttributedString (NSAttributedString other) : base (other) { }

		public void AddAttributes (UIStringAttributes attrs, NSRange range) => runs.Add ((range, attrs.Dictionary));
	}
}
