/*
 * A UIView listing PopupMenuItem entries that TapRecognizer or LongTapRecognizer lays out as one
 * button per item beside the selected rectangle. Items arrive through AddItem or Trios, which
 * share one list. The layout sizes the view to the widest title and stacks rows downward. Each
 * button dismisses the dialogue and then runs its item's action. Draw only re-applies the
 * background colours.
 */
using System.Collections.Generic;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Utils.XF;

namespace Utils
{
	public class MenuView : UIView, IMenuView
	{
		#region Members
		List<PopupMenuItem> menuItems;
		protected UIFont _font;
		protected UIFont _boldFont;
		protected UIFont _subCaptionFont;
		float maxWidth;
		UIColor fontColor;
		const float rowHeight = 27;
		const float horizontalSpace = 30;
		CGRect _selectedRect;
		UIViewController _controller;
		#endregion

		#region Public
		public CGRect SelectedRect { set { _selectedRect = value; } }
		public UIViewController Controller { set { _controller = value; } }
		/// <summary>
		/// The list is created on first use, so Trios and AddItem work on the same items.
		/// </summary>
		public MenuTrios Trios => new MenuTrios(this, menuItems ?? (menuItems = new List<PopupMenuItem>()));
		#endregion

		#region Constructors
		public MenuView()
		{
			_font = UIFont.SystemFontOfSize(15);
			_boldFont = UIFont.BoldSystemFontOfSize(15);
			_subCaptionFont = UIFont.SystemFontOfSize(13);
			fontColor = Xamarin.Forms.Color.Black.ToUIColor();
		}
		#endregion

		#region Export Methods
		[Export("TapRecognizer:")]
		public async void TapRecognizer(UITapGestureRecognizer sender)
		{
			// Width starts at 200 and grows to the widest title plus 30, so titles measuring 150
			// and 220 give 250. With no items added, menuItems is null and the loop throws.
			float y = 2.5F;
			float len = 200;
			foreach (var item in menuItems)
			{
				var name = new NSString(item.Name);
				var size = name.GetSizeUsingAttributes(new UIStringAttributes { Font = item.Bold ? _boldFont : _font });
				len = len >= size.Width + horizontalSpace ? len : (float)(size.Width + horizontalSpace);
			}

			// The right edge lines up with the selected rectangle's right edge and the top sits 60
			// above its bottom. Height is 5 plus 27 per row, so three items give 86.
			var menuRect = new CGRect(_selectedRect.Right - len, _selectedRect.Bottom - 60, len, 5 + menuItems.Count * rowHeight);
			Frame = menuRect;
			BackgroundColor = UIColor.FromHSBA((float)245 / 360, (float)24 / 100, (float)96 / 100, 1);
			TintColor = BackgroundColor;
			// Each call appends a new set of buttons and leaves earlier ones in place. Rows start
			// at y 2.5, indented 12.5, and move down 27 each.
			foreach (var item in menuItems)
			{
				UITapGestureRecognizer gesture = new UITapGestureRecognizer(((recognizer) =>
				{
					// The dialogue is dismissed before the item's action runs.
					Dialogue.Dismiss();
					item.TapAction?.Invoke();
				}));
				var titleString = new NSAttributedString(item.Name, foregroundColor: fontColor, font: item.Bold ? _boldFont : _font);
				using (UIButton button = new UIButton(new CGRect(12.5F, y, len, rowHeight)))
				{
					button.SetAttributedTitle(titleString, UIControlState.Normal);
					button.UserInteractionEnabled = true;
					button.AddGestureRecognizer(gesture);
					{
						button.SetNeedsDisplayInRect(new CGRect(0, 0, len, rowHeight));
						AddSubview(button);
						y += rowHeight;
					}
				}
			}
		}

		[Export("LongTapRecognizer:")]
		public async void LongTapRecognizer(UILongPressGestureRecognizer sender)
		{
			float y = 2.5F;
			float len = 200;
			foreach (var item in menuItems)
			{
				var name = new NSString(item.Name);
				var size = name.GetSizeUsingAttributes(new UIStringAttributes { Font = item.Bold ? _boldFont : _font });
				len = len >= size.Width + horizontalSpace ? len : (float)(size.Width + horizontalSpace);
			}

			var menuRect = new CGRect(_selectedRect.Right - len, _selectedRect.Bottom - 60, len, 5 + menuItems.Count * rowHeight);
			Frame = menuRect;
			BackgroundColor = UIColor.FromHSBA((float)245 / 360, (float)24 / 100, (float)96 / 100, 1);
			TintColor = BackgroundColor;
			foreach (var item in menuItems)
			{
				UITapGestureRecognizer gesture = new UITapGestureRecognizer(((recognizer) =>
				{
					Dialogue.Dismiss();
					item.TapAction?.Invoke();
				}));
				var titleString = new NSAttributedString(item.Name, foregroundColor: fontColor, font: item.Bold ? _boldFont : _font);
				UIButton button = new UIButton(new CGRect(12.5F, y, len, rowHeight));
				button.SetAttributedTitle(titleString, UIControlState.Normal);
				button.UserInteractionEnabled = true;
				button.AddGestureRecognizer(gesture);
				{
					button.SetNeedsDisplayInRect(new CGRect(0, 0, len, rowHeight));
					AddSubview(button);
					y += rowHeight;
				}
			}
		}
		#endregion

		#region Public Implementations
		public void AddItem(PopupMenuItem item)
		{
			if (menuItems == null)
				menuItems = new List<PopupMenuItem>();

			menuItems.Add(item);
		}

		public void Clear()
		{
			// Only the item list is emptied; buttons already added stay as subviews.
			menuItems?.Clear();
		}
		#endregion

		public override void Draw(CGRect rect)
		{
			// Only resets the same fixed background and tint colours; nothing is drawn.
			BackgroundColor = UIColor.FromHSBA((float)245 / 360, (float)24 / 100, (float)96 / 100, 1);
			TintColor = BackgroundColor;
		}
	}
}
