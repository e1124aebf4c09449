/*
 * Renders BaseContentPage. Each time the page is about to appear, it moves the page's toolbar
 * items onto the navigation bar of the top controller: LeftToolbarItem entries go on the left, all
 * others on the right, and each side is ordered by descending Priority. It also tints the bar with
 * OtherButtonColor when that colour is set, and adds a left swipe that runs the command of the
 * highest-priority item.
 */
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

using UIKit;
using CoreGraphics;

using Resource = Utils.Standard;
using Utils.XF.Views;
using Utils.XF.Pages;
using System.Runtime.CompilerServices;

[assembly: ExportRenderer(typeof(Utils.XF.Pages.BaseContentPage), typeof(Utils.Renderers.BaseContentPageRenderer))]

namespace Utils.Renderers
{
	public class BaseContentPageRenderer : PageRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public BaseContentPageRenderer ()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
			ConfigureToolbarItems();
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void ConfigureToolbarItems()
		{
			// Pages with no toolbar items, or with no navigation controller, are left unchanged.
			if (!(Element is BaseContentPage page) || page.ToolbarItems.Count == 0 || NavigationController == null)
				return;
			
			var color = page.OtherButtonColor;
			if (!color.IsDefault)
				NavigationController.NavigationBar.TintColor = color.ToUIColor();

			// OrderByDescending is lazy, so the ordering is evaluated again against
			// page.ToolbarItems each time it is enumerated, including inside the swipe.
			var orderedItems = page.ToolbarItems.OrderByDescending(x => x.Priority);

			var leftButtonItems = orderedItems.OfType<LeftToolbarItem>().Select(x => x.ToUIBarButtonItem()).ToArray();

			// the toolbar items that are not placed on the left are attached to the right hand side.
			var rightButtonItems = orderedItems.Where(x => !(x is LeftToolbarItem)).Select(x => x.ToUIBarButtonItem()).ToArray();

			NavigationController.TopViewController.NavigationItem.SetRightBarButtonItems(rightButtonItems, false);
			NavigationController.TopViewController.NavigationItem.SetLeftBarButtonItems(leftButtonItems, false);

			// The swipe takes the highest-priority item from either side, so items with priorities
			// 0 and 2 run the one with 2; an item with no command is ignored.
			var swipe = new UISwipeGestureRecognizer((obj) => {
				var action = orderedItems.FirstOrDefault();
				if (action?.Command != null)
					action.Command.Execute(action.CommandParameter);
			});

			swipe.Direction = UISwipeGestureRecognizerDirection.Left;
			NavigationController.TopViewController.View.AddGestureRecognizer(swipe);
		}
	}
}
