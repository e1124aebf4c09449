/*
 * A menu whose entries come from a dictionary mapping formatted strings to actions. Show turns
 * each pair into a MenuItem, with attributed or plain text per FormattedName, builds a fresh
 * bubble controller and then defers to BaseMenu.Show. Any failure, including a null MenuItems, is
 * logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using UIKit;
using CoreGraphics;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	public class EnhancedFrameMenu : BaseMenu
	{
		Dictionary<FormattedString, Action> _menuItems;
		bool _formattedName;

		public Dictionary<FormattedString, Action> MenuItems { set => _menuItems = value; }
		public bool FormattedName { set => _formattedName = value; }

		public EnhancedFrameMenu() : base()
		{
		}

		public override void Show()
		{
			try
			{
				foreach (var kv in _menuItems)
				{
					if (_formattedName)
					{
						_menuView.AddItem(new MenuItem
						{
							FormattedName = new NSAttributedString(kv.Key.ToString()),
							TapAction = kv.Value
						});
					}
					else
					{
						_menuView.AddItem(new MenuItem
						{
							Name = kv.Key.ToString(),
							TapAction = kv.Value
						});
					}
				}
				_menuView.SetNeedsDisplay();
				// Creating the controller here, with an empty rectangle, means BaseMenu.Show finds
				// one and does not build its own.
				_controller = new BubbleFromRectController(CGRect.Empty, _menuView.Frame.Size);
				_controller.AddSubView(_menuView);
				base.Show();
			}
			catch(Exception ex)
			{
				Logger.acceptException(ex);
			}
		}
	}
}
