/*
 * Hosts a Xamarin.Forms ViewCell inside a UITableViewCell. Assigning PlatformCell tags the cell,
 * aligns its reuse identifier and selection style, then goes through UpdateCell, which stores the
 * ViewCell on first use and fires BaseViewCell's create, reuse and refresh hooks. LayoutSubviews
 * sizes the hosted view to the content area and subscribes to property changes on the list view's
 * parent. Dispose undoes that subscription and tears down the renderer tree through the two static
 * helpers, which walk logical children depth-first.
 */
using System;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	partial class MyiOSCell : UITableViewCell, INativeElementView
	{
		public ViewCell PlatformCell
		{
			set
			{
				Tag = ElementTag;

				// The reuse identifier is rewritten only when empty or different from StyleId, so
				// cells with different StyleIds get different identifiers.
				if ((string.IsNullOrEmpty(ReuseIdentifier)) || (!ReuseIdentifier.Equals(value.StyleId)))
					ReuseIdentifier = value.StyleId;

				// Blue highlight only for a BaseViewCell with a label or input view; every other
				// ViewCell gets no highlight.
				SelectionStyle = (value is BaseViewCell baseCell && (baseCell.LabelView != null || baseCell.InputView != null)) ? UITableViewCellSelectionStyle.Blue : UITableViewCellSelectionStyle.None;

				UpdateCell(value);
			}
		}

		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
			// Fills the content view exactly, e.g. a 320 by 44 content area lays the view out at
			// (0, 0, 320, 44).
			view.Layout(new Rectangle(0, 0, ContentView.Bounds.Width, ContentView.Bounds.Height));
			view.ParentView = this;
			System.ComponentModel.INotifyPropertyChanged parent = ListView.RealParent as System.ComponentModel.INotifyPropertyChanged;
			if (parent != null)
			{
				// Runs on every layout pass, so the handler is taken off before it is added again.
				parent.PropertyChanged -= OnCellPropertyChanged;
				parent.PropertyChanged += OnCellPropertyChanged;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				// Set before any cleanup so a second Dispose call skips straight past it.
				IsDisposed = true;

				if (disposing)
				{
					if (ListView?.RealParent is System.ComponentModel.INotifyPropertyChanged parent)
						parent.PropertyChanged -= OnCellPropertyChanged;

					if ((this as IVisualElementRenderer).Element != null)
						DisposeModalAndChildRenderers((this as IVisualElementRenderer).Element);

					if (view != null)
					{
						view.Cell = null;
						view = null;
					}
				}
				base.Dispose(disposing);
			}
		}

		void UpdateCell(ViewCell cell)
		{
			// Create is called for a fresh cell, which takes the cell given as its view, and Reuse
			// for a recycled one, chosen by whether view is already set.
			if (view == null)
			{
				view = cell;
				(view as BaseViewCell)?.InvokeCreate(this);
			}
			else
				(view as BaseViewCell)?.InvokeReuse(this);

			// Reached only when the first ViewCell passed in was null.
			if (view == null)
				throw new Exception("No view");

			(view as BaseViewCell)?.InvokeRefresh(this);
		}

		/// <summary>
		/// Disposes directly when the element's renderer is a MyiOSCell; when it has no renderer
		/// and is a View, uses the renderer of what GetMyiOSCell returns for it and its ParentView;
		/// anything else is left alone.
		/// </summary>
		internal static void DisposeModalAndChildRenderers(Element view)
		{
			var visual = view as VisualElement;
			if (visual == null)
				return;

			if (Platform.GetRenderer(visual) is MyiOSCell)
				DisposeRendererAndChildren(Platform.GetRenderer(visual));

			// Proxy case
			else if (Platform.GetRenderer(visual) == null && view is View)
				DisposeRendererAndChildren(Platform.GetRenderer(GetMyiOSCell(view, view.ParentView)));
		}

		/// <summary>
		/// Returns at once for null or for any renderer that is not a MyiOSCell.
		/// </summary>
		internal static void DisposeRendererAndChildren(IVisualElementRenderer rendererToRemove)
		{
			if (rendererToRemove == null)
				return;

			if (!(rendererToRemove is MyiOSCell))
				return;

			var viewParent = rendererToRemove.Element;

			foreach (var item in viewParent.LogicalChildren)
			{
				if (!(item is VisualElement child)) continue;

				// Children with their own MyiOSCell renderer recurse; renderer-less Views recurse
				// through their parent only when that parent is a BaseViewCell.
				var childRenderer = Platform.GetRenderer(child);
				if (childRenderer is MyiOSCell)
				{
					DisposeRendererAndChildren(childRenderer);
				}
				else
				{
					// Proxy case
					if (childRenderer == null && child is View)
					{
						var InnerChild = child as View;
						if (InnerChild.ParentView is BaseViewCell)
							DisposeRendererAndChildren(Platform.GetRenderer(InnerChild.ParentView));
					}
				}
			}

			// Children are handled first, then the element, then the hosted view, then the
			// renderer itself.
			var element = rendererToRemove.Element;
			if (element is IDisposable)
				((IDisposable)element).Dispose();

			if ((rendererToRemove as MyiOSCell).view is IDisposable)
				((IDisposable)(rendererToRemove as MyiOSCell).view).Dispose();

			rendererToRemove.Dispose();
		}
	}
}
