/*
 * Fills the bubble controller's view, then places, draws and closes the bubble. Each layout grows
 * the bubble to fit its subviews, positions it by the selected rectangle according to the
 * preferred layout (or centres it), then moves the subviews onto it. Draw paints the bubble and
 * its arrow from the same rectangles and the arrow direction chosen during layout. State arrives
 * through write-only properties and takes effect at the next layout and draw.
 */
using CoreGraphics;
using UIKit;
using Foundation;
using System;

namespace Utils
{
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
				_selectedRect = value;
			}
		}

		public CGRect BubbleRect
		{
			set
			{
				_bubbleRect = value;
			}
		}

		public bool RoundedSelection
		{
			set
			{
				_roundedSelection = value;
			}
		}

		public bool Center
		{
			set
			{
				_center = value;
			}
		}

		public PreferredLayout PreferredLayout
		{
			set
			{
				_preferredLayout = value;
			}
		}

		public Action OnClosed
		{
			set
			{
				_onClosed = value;
			}
		}

		BubbleFromRectController Controller
		{
			set
			{
				_controller = value;
			}
		}

		/// <summary>
		/// Serves as the gap between the selection and the bubble, as the arrow's depth, and as
		/// half of the arrow's base width, which makes the arrow 32 wide and 16 deep.
		/// </summary>
		float ArrowHeight
		{
			get
			{
				return 16;
			}
		}

		ArrowDirection _arrowDirection;
		ArrowDirection ArrowDirection
		{
			set
			{
				_arrowDirection = value;
			}
		}

		public InternalView(BubbleFromRectController controller)
		{
			Controller = controller;
			BackgroundColor = UIColor.Clear;
			// A tap beside the bubble closes it.
			AddGestureRecognizer(new UITapGestureRecognizer(recognizer => CloseBubble()));
		}

		/// <summary>
		/// The bubble grows to hold its subviews (the menu), which sit at its top left.
		/// </summary>
		public override void LayoutSubviews()
		{
			// The bubble never shrinks, because each pass keeps the larger size: a 200x100 bubble
			// with a 250x80 subview becomes 250x100, and the size stays the same on later layouts.
			foreach (var view in Subviews)
				_bubbleRect.Size = new CGSize(Math.Max(_bubbleRect.Width, view.Frame.Width), Math.Max(_bubbleRect.Height, view.Frame.Height));
			// Placement has to use the grown size, so it comes after the sizing loop.
			DefaultLayout();
			// Every subview gets the same origin, so several subviews stack at the bubble's top
			// left.
			foreach (var view in Subviews)
				view.Frame = new CGRect(_bubbleRect.Location, view.Frame.Size);
		}

		/// <summary>
		/// Puts the bubble on the preferred side of the selection (below it for Any), the arrow
		/// pointing back at the selection; a centred bubble sits in the middle of the view.
		/// </summary>
		void DefaultLayout()
		{
			nfloat width = _bubbleRect.Width, height = _bubbleRect.Height;
			switch (_preferredLayout)
			{
				case PreferredLayout.Up:
					ArrowDirection = ArrowDirection.Down;
					// Example: selection at (100, 300) and 40 wide, bubble 200x100, gives
					// (120-100, 300-16-100) = (20, 184), so the bubble's bottom edge ends 16 above
					// the selection.
					_bubbleRect.Location = new CGPoint(_selectedRect.GetMidX() - width / 2, _selectedRect.Y - ArrowHeight - height);
					break;
				case PreferredLayout.Left:
					ArrowDirection = ArrowDirection.Right;
					_bubbleRect.Location = new CGPoint(_selectedRect.X - ArrowHeight - width, _selectedRect.GetMidY() - height / 2);
					break;
				case PreferredLayout.Right:
					ArrowDirection = ArrowDirection.Left;
					_bubbleRect.Location = new CGPoint(_selectedRect.Right + ArrowHeight, _selectedRect.GetMidY() - height / 2);
					break;
				default:
					ArrowDirection = ArrowDirection.Up;
					_bubbleRect.Location = new CGPoint(_selectedRect.GetMidX() - width / 2, _selectedRect.Bottom + ArrowHeight);
					break;
			}
			// Centring replaces only the location; the arrow direction chosen above is kept, and
			// Draw still uses it.
			if (_center)
				_bubbleRect.Location = new CGPoint((Bounds.Width - width) / 2, (Bounds.Height - height) / 2);
		}

		/// <summary>
		/// A white rounded bubble with its arrow, and a rounded outline round the selection when asked.
		/// </summary>
		public override void Draw(CGRect rect)
		{
			var context = UIGraphics.GetCurrentContext();
			context.SetFillColor(UIColor.White.CGColor);
			// The bubble and the arrow go into one path and are filled together in a single pass.
			context.AddPath(CGPath.FromRoundedRect(_bubbleRect, 8, 8));
			var vertical = _arrowDirection == ArrowDirection.Up || _arrowDirection == ArrowDirection.Down;
			// The arrow's base sits on the bubble edge that faces the selection and is centred on
			// the selection's midline. Depth is negative for Up and Left, so the tip points toward
			// smaller coordinates: with the selection's bottom at 340, the bubble's top is 356 and
			// the tip lands at 340.
			var baseX = _arrowDirection == ArrowDirection.Left ? _bubbleRect.X : _arrowDirection == ArrowDirection.Right ? _bubbleRect.Right : _selectedRect.GetMidX();
			var baseY = _arrowDirection == ArrowDirection.Up ? _bubbleRect.Y : _arrowDirection == ArrowDirection.Down ? _bubbleRect.Bottom : _selectedRect.GetMidY();
			var depth = _arrowDirection == ArrowDirection.Up || _arrowDirection == ArrowDirection.Left ? -ArrowHeight : ArrowHeight;
			// The triangle runs from one end of the base to the tip and on to the other end.
			context.MoveTo(vertical ? baseX - ArrowHeight : baseX, vertical ? baseY : baseY - ArrowHeight);
			context.AddLineToPoint(vertical ? baseX : baseX + depth, vertical ? baseY + depth : baseY);
			context.AddLineToPoint(vertical ? baseX + ArrowHeight : baseX, vertical ? baseY : baseY + ArrowHeight);
			context.ClosePath();
			context.FillPath();
			// The outline uses the context's current line width, with corners of radius 4.
			if (_roundedSelection)
			{
				context.SetStrokeColor(UIColor.White.CGColor);
				context.AddPath(CGPath.FromRoundedRect(_selectedRect, 4, 4));
				context.StrokePath();
			}
		}

		void CloseBubble()
		{
			// Closing is left entirely to the OnClosed action; the view does not remove itself.
			_onClosed?.Invoke();
		}
	}
}
