/*
 * Builds a popup menu of buttons on a MenuView and shows it in a bubble anchored to a selected
 * rectangle. Callers set SelectedRect and OnCompleted, add entries through AddAction or AddOption,
 * then call Show. Show lays the view out and binds each Button to the subview at the same index.
 * It creates the bubble controller only if a subclass has not already made one. Dispose releases
 * the view and any controller.
 */
using System;
using System.Collections.Generic;
using CoreGraphics;
using System.Linq;
using Foundation;
using LordeZo.UI;
using UIKit;
using Utils.iOS;

namespace Utils
{
	public class BaseMenu : IDisposable
	{
		CGRect _selectedRect;
		Action _onCompleted;
		protected BubbleFromRectController _controller;
		protected MenuView _menuView;
		readonly List<Button> _buttons = new List<Button>();

		public CGRect SelectedRect { set => _selectedRect = value; }
		public Action OnCompleted { set => _onCompleted = value; }

		/// <summary>
		/// The buttons added as options (the actions are the others).
		/// </summary>
		protected List<Button> Options { get; } = new List<Button>();

		public BaseMenu()
		{
			_menuView = new MenuView();
		}

		/// <summary>
		/// The view the menu's entries are appended to.
		/// </summary>
		protected MenuView View => _menuView;

		protected void AddAction(Button button)
		{
			_buttons.Add(button);
			_menuView.AddItem(button);
		}

		protected void AddOption(Button button)
		{
			// An option is also an action, so it lands in both lists and gets a row in the view.
			Options.Add(button);
			AddAction(button);
		}

		public virtual void Show()
		{
			_menuView.SelectedRect = _selectedRect;
			// Lays the items out as buttons by the selected rectangle, as the menu's tap handler does.
			_menuView.TapRecognizer(null);
			// Buttons and subviews are paired by index, so the view must have added one subview
			// per item, in the order added; fewer subviews makes Subviews[i] throw.
			for (var i = 0; i < _buttons.Count; i++)
				_buttons[i].View = _menuView.Subviews[i];
			// A menu of buttons is shown in a bubble of its own.
			if (_controller == null)
			{
				_controller = new BubbleFromRectController(_selectedRect, _menuView.Frame.Size);
				_controller.AddSubView(_menuView);
			}
			// Dialogue.PresentingVC must sit in a navigation controller, since its navigation
			// bar's frame is read here.
			_controller?.ShowInView(_selectedRect, Dialogue.PresentingVC.NavigationController.NavigationBar.Frame);
		}

		/// <summary>
		/// Offers the items' files to the apps that can take them.
		/// </summary>
		protected void ShowShareDialog(ShareableItem[] items, UIAlertControllerStyle style, UIViewController controller)
		{
			// Each item's Data is cast to NSObject, so an item whose Data is not one makes the
			// cast throw before anything is shown.
			controller.PresentViewController(new UIActivityViewController(items.Select(item => (NSObject)item.Data).ToArray(), null), true, null);
		}

		public void Dispose()
		{
			_menuView.Dispose();
			_controller?.Dispose();
		}
	}
}
