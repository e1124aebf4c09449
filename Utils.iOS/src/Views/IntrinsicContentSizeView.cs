/*
 * A UIView holding write-only width and height values and a string list made once in the
 * constructor; Strings returns that same list for callers to fill.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CoreGraphics;
using UIKit;


namespace Utils.Views
{
	public class IntrinsicContentSizeView : UIView
	{
		float _width, _height;
		readonly List<string> _list;

		public float Width { [MethodImpl (MethodImplOptions.NoInlining)] set => _width = value; }

		public float Height { [MethodImpl (MethodImplOptions.NoInlining)] set => _height = value; }

		public List<string> Strings { [MethodImpl (MethodImplOptions.NoInlining)] get => _list; }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public IntrinsicContentSizeView()
		{
			_list = new List<string> ();
		}
	}
}
