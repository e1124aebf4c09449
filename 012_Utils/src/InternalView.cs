using CoreGraphics;
using UIKit;
using Foundation;
using System;

namespace Utils
{
	/// <summary>
	/// Draws the bubble and arrow, and keeps a reference back to its owning controller.
	/// </summary>
	internal class InternalView : UIView
	{
		CGRect _selectedRect;
		CGRect _bubbleRect;
		bool _roundedSelection;
		bool _center;
		PreferredLayout _preferredLayout;
		Action _onClosed;
		BubbleFromRectController _controller;

		public CGRect SelectedRect
		{
			set
			{
			}
		}

		public CGRect BubbleRect
		{
			set
			{
			}
		}

		public bool RoundedSelection
		{
			set
			{
			}
		}

		public bool Center
		{
			set
			{
			}
		}

		public PreferredLayout PreferredLayout
		{
			set
			{
			}
		}

		public Action OnClosed
		{
			set
			{
			}
		}

		BubbleFromRectController Controller
		{
			set
			{
			}
		}

		/// <summary>
		/// The arrow height is a fixed 16 points. Any layout that reserves room for the arrow
		/// depends on this value.
		/// </summary>
		float ArrowHeight
		{
			get
			{
				return 16;
			}
		}

		/// <summary>
		/// Backing field for the side the arrow points from.
		/// </summary>
		ArrowDirection _arrowDirection;
		ArrowDirection ArrowDirection
		{
			set
			{
			}
		}

		public InternalView(BubbleFromRectController controller)
		{
		}

		public override void LayoutSubviews()
		{
		}

		void DefaultLayout()
		{
		}

		public override void Draw(CGRect rect)
		{
		}

		void CloseBubble()
		{
		}
	}
}
