using System;
using UIKit;

namespace LordeZo.Base.Util
{
	public static class UIViewUtilExtensions
	{
		/// <summary>
		/// Takes every subview out of the view.
		/// </summary>
		public static void ClearSubviews(this UIView view)
		{
			foreach (var subview in view.Subviews)
				subview.RemoveFromSuperview();
		}
	}

	/// <summary>
	/// Runs an action for each item of a view tree.
	/// </summary>
	public static class Foreach
	{
		/// <summary>
		/// Runs action for each direct subview of view.
		/// </summary>
		public static void Subview(UIView view, Action<UIView> action)
		{
			foreach (var subview in view.Subviews)
				action(subview);
		}
	}

	public static class MainThread
	{
		/// <summary>
		/// Runs action on the main thread and returns when it has run.
		/// </summary>
		public static void RunOnMainThread(Action action)
		{
			UIApplication.SharedApplication.InvokeOnMainThread(action);
		}
	}
}
