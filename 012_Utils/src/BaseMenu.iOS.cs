using System;
using CoreGraphics;

namespace Utils
{
	public class BaseMenu
	{
		CGRect _selectedRect;
		Action _onCompleted;
		protected BubbleFromRectController _controller;
		protected MenuView _menuView;

		public CGRect SelectedRect { set => _selectedRect = value; }
		public Action OnCompleted { set => _onCompleted = value; }

		public BaseMenu()
		{
			_menuView = new MenuView();
		}

		public virtual void Show()
		{
			_menuView.SelectedRect = _selectedRect;
			// Lays the items out as buttons by the selected rectangle, as the menu's tap handler does.
			_menuView.TapRecognizer(null);
			_controller?.ShowInView(_selectedRect, Dialogue.PresentingVC.NavigationController.NavigationBar.Frame);
		}
	}
}
