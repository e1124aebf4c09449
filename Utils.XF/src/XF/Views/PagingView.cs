/*
 * Scroll view whose content is a zero-spacing horizontal stack, with Children exposing that
 * stack's children directly. On each size allocation the stack is made one view width per child.
 * Scroll events compare the new horizontal offset with the previous one to raise one of four
 * direction callbacks, unless DisableScrolledEvents is set.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Utils.XF.Views
{
	public class PagingView : ScrollView
	{
		#region					** Configuration **

		private StackLayout _stack { get; }

		public bool DisableScrolledEvents { set => _disableScrolledEvents = value; }

		public Action ScrollingLeft { set => _scrollingLeft = value; }
		public Action ScrolledLeft { set => _scrolledLeft = value; }
		public Action ScrollingRight { set => _scrollingRight = value; }
		public Action ScrolledRight { set => _scrolledRight = value; }

		public IList<View> Children { get; }

		#endregion				// Configuration

		#region					** Private **

		private bool _disableScrolledEvents;
		private Action _scrollingLeft;
		private Action _scrolledLeft;
		private Action _scrollingRight;
		private Action _scrolledRight;
		private double _lastScrollX;

		#endregion				// Private

		#region				** Lifecycle **

		public PagingView() : base()
		{
			_stack = new StackLayout();
			_stack.HorizontalOptions = LayoutOptions.StartAndExpand;
			_stack.Spacing = 0;
			_stack.Orientation = StackOrientation.Horizontal;
			// Children is the stack's own list, so adding to it adds straight into the stack.
			Children = _stack.Children;
            Content = _stack;
			Scrolled += PagingView_Scrolled;
		}

		#endregion			// Lifecycle

		#region				** Event Handling **

		private void PagingView_Scrolled(object sender, ScrolledEventArgs e)
		{
			// The offset is recorded before the disable check, so after re-enabling, direction
			// compares against the latest position rather than a stale one.
			var lastScrollX = _lastScrollX;
			_lastScrollX = e.ScrollX;
			if (_disableScrolledEvents)
				return;
			// A negative ScrollX counts as scrolled left, and the end of the content as scrolled
			// right; in between, the direction from the last offset tells scrolling left or right.
			if (e.ScrollX < 0 && Math.Round(e.ScrollX - 1) < 0)
				_scrolledLeft?.Invoke();
			else if (e.ScrollX < lastScrollX)
				_scrollingLeft?.Invoke();
			else if (Math.Round(e.ScrollX + Width) >= ContentSize.Width)
				_scrolledRight?.Invoke();
			else if (e.ScrollX > lastScrollX)
				_scrollingRight?.Invoke();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
            // Width 320 with 3 children gives a stack 960 wide; children added later change
            // nothing until the next size allocation.
            _stack.WidthRequest = width * _stack.Children.Count;
        }

		#endregion			// Event Handling
	}
}
