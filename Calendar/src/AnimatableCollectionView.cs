using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
	/// <summary>
	/// Horizontal pager over three reused pages keyed by their offset from the shown one (-1, 0,
	/// 1). When a swipe comes to rest the page change is reported, the middle page is shown again
	/// and every page is reloaded for its offset.
	/// </summary>
	public class AnimatableCollectionView : UIView
	{
		private nfloat _width;

		public UIScrollView ScrollView { get; } = new UIScrollView { PagingEnabled = true, ShowsHorizontalScrollIndicator = false };

		public Dictionary<int, UIView> Pages { get; } = new Dictionary<int, UIView>();

		public event EventHandler PageChanged;

		public event EventHandler Scrolling;

		public event Action<object, UIView, int> ReloadPage;

		public AnimatableCollectionView(Func<UIView> createPage)
		{
			AddSubview(ScrollView);
			for (var i = -1; i <= 1; i++)
			{
				Pages[i] = createPage();
				ScrollView.AddSubview(Pages[i]);
			}
			ScrollView.Scrolled += (s, e) => Scrolling?.Invoke(ScrollView, e);
			ScrollView.DecelerationEnded += (s, e) =>
			{
				PageChanged?.Invoke(this, e);
				Recenter();
			};
		}

		/// <summary>
		/// The page the scroll offset rests on.
		/// </summary>
		public UIView CurrentItem => Pages[_width <= 0 ? 0 : Math.Max(-1, Math.Min(1, (int) Math.Round(ScrollView.ContentOffset.X / _width) - 1))];

		/// <summary>
		/// Offset of the page that the item wraps.
		/// </summary>
		public int GetItemPage(View item)
		{
			return Pages.First(x => x.Value == ((NativeViewWrapper) item).NativeView).Key;
		}

		public override void LayoutSubviews()
		{
			ScrollView.Frame = Bounds;
			ScrollView.ContentSize = new CGSize(Bounds.Width * Pages.Count, Bounds.Height);
			foreach (var pair in Pages)
				pair.Value.Frame = new CGRect(Bounds.Width * (pair.Key + 1), 0, Bounds.Width, Bounds.Height);
			// A new width puts the middle page back in view.
			if (_width != Bounds.Width)
			{
				_width = Bounds.Width;
				Recenter();
			}
		}

		private void Recenter()
		{
			ScrollView.ContentOffset = new CGPoint(_width, 0);
			foreach (var pair in Pages)
				ReloadPage?.Invoke(this, pair.Value, pair.Key);
		}
	}
}
