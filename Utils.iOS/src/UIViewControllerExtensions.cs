/*
 * Dismisses a chain of presented view controllers down to a given one, then runs a callback. The
 * walk follows PresentingViewController from the first controller and collects each one until it
 * reaches the target. If the chain runs out first, an error is logged, nothing is dismissed and
 * the callback does not run. The collected controllers are dismissed one at a time in the order
 * collected, each dismissal starting in the previous one's completion.
 */
using LordeZo;
using Foundation;
using System;
using System.Collections.Generic;
using UIKit;

namespace Utils
{
	public static class UIViewControllerExtensions
	{
		[iOS.InsertLineNumbers]
		public static void DismissToViewController(this UIViewController firstController, UIViewController toController, bool animated, Action completed)
		{
			List<UIViewController> controllers = new List<UIViewController>();
			UIViewController presentedController = firstController;

			// If firstController is toController, the list stays empty and completed runs at once.
			while (presentedController != toController)
			{
				if (presentedController == null)
				{
					Log.Error("Utils.iOS", "UIViewControllerExtensions",
						"DismissToViewController: Unable to find toController in presented controller");
					return;
				}

				controllers.Add(presentedController);
				presentedController = presentedController.PresentingViewController;
			}

			DismissViewControllersAndRunAction(controllers, completed);
		}

		[iOS.InsertLineNumbers]
		private static void DismissViewControllersAndRunAction(List<UIViewController> controllers, Action completed)
		{
			if (controllers.Count == 0)
			{
				completed?.Invoke();
				return;
			}

			UIViewController currentController = controllers[0];
			// The head is removed before dismissing, so each recursive call works on the rest of
			// the list.
			controllers.RemoveAt(0);

			if (currentController != null)
			{
				currentController.DismissViewController(true, () =>
				{
					// The list may already be empty by the time this completion runs; the callback
					// then fires here instead of recursing.
					if (controllers.Count == 0)
					{
						completed?.Invoke();
					}

					else
					{
						DismissViewControllersAndRunAction(controllers, completed);
					}
				});
			}
		}
	}
}
