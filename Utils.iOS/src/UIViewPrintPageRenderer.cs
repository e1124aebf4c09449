/*
 * Print page renderer that prints a view as exactly one page. It draws the image from AsImage
 * centred in the page's content rectangle at the size DrawCentred gives it.
 */
using System;
using UIKit;

namespace Utils
{
	class UIViewPrintPageRenderer : UIPrintPageRenderer
    {
		public UIViewPrintPageRenderer(UIView view)
		{
			this._view = view;
		}
	
		[iOS.InsertLineNumbers]
		public override void DrawContentForPage(nint index, CoreGraphics.CGRect contentRect)
		{
			_view.AsImage().DrawCentred(contentRect);
		}

		public override nint NumberOfPages => 1;

		private UIView _view;
	}
}
