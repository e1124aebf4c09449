/*
 * Horizontal pager on a paging UIScrollView that keeps the view parked on the middle page. Setting
 * PageCount rebuilds the scroll view, gets the middle page from the CreatePageEvent handler and
 * raises ReloadPageEvent for each stored page. After a fling ends, or after NextPage or
 * PreviousPage animate one slot, CenterPage snaps back to the middle slot. Meanwhile
 * suspendScrollEvents keeps LayoutSubviews from calling UpdateFrames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using UIKit;
using Foundation;
using CoreGraphics;
using System.Runtime.CompilerServices;
using CoreAnimation;

namespace Utils
{
	public partial class PagingView : UIView
	{
		int pageCount = 0;
		float pageSpacing = 2;
		/// <summary>
		/// Pages keyed by slot index; only slots built by CreatePage appear, and a repeated index
		/// replaces the earlier view.
		/// </summary>
		Dictionary<int, UIView> pages = new Dictionary<int, UIView>();
		UIScrollView scrollView;
		/// <summary>
		/// While true, LayoutSubviews still places frames but returns before UpdateFrames; it stays
		/// raised for the whole NextPage or PreviousPage animation.
		/// </summary>
		bool suspendScrollEvents;

		public event AddPageEventHandler CreatePageEvent;
		public event ReloadPageEventHandler ReloadPageEvent;
		public event EventHandler ScrollLeft;
		public event EventHandler ScrollRight;
		public event EventHandler Scrolling;
		public event EventHandler PageChanged;

		public Dictionary<int, UIView> Pages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pages;
			}
		}

		/// <summary>
		/// Every assignment, even of the same count, discards all pages and rebuilds through
		/// CreatePages.
		/// </summary>
		public int PageCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pageCount = value;

				CreatePages();
			}
		}

		public float PageSpacing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pageSpacing;
			}
		}

		public int MiddlePage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Floor of half the count: 3 gives 1, 4 gives 2, 0 gives 0.
				return (int)Math.Floor(pageCount / 2f);
			}
		}

		public nfloat ScrolledOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return scrollView.ContentOffset.X;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ScrollViewDecelerationEnded(object sender, EventArgs e)
		{
			// we've reached the end of a scroll, centre the middle page
			CenterPage();

			DoScrollEnded();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PagingView()
		{
			scrollView = new UIScrollView();
			scrollView.PagingEnabled = true;
			scrollView.ShowsHorizontalScrollIndicator = false;

			BackgroundColor = UIColor.Clear;
			scrollView.BackgroundColor = UIColor.Clear;

			scrollView.DecelerationEnded += ScrollViewDecelerationEnded;

			Add(scrollView);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetNeedsDisplay()
		{
			base.SetNeedsDisplay();

			foreach (UIView p in pages.Values)
				p.SetNeedsDisplay();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LayoutSubviews()
		{
			double width = Frame.Width;
            nfloat height = Frame.Height;
			// Each slot is one view width plus spacing on both sides, e.g. width 320 with spacing
			// 2 gives 324, so three pages need 972 points of content.
			nfloat pageWidth = (float)(width + 2.0 * pageSpacing);

			// The scroll view starts pageSpacing to the left and is 2 * pageSpacing wider, so
			// paging by its own width moves exactly one slot.
			scrollView.Frame = new CGRect(-pageSpacing, 0, width + 2.0 * pageSpacing, Frame.Height);
			scrollView.ContentSize = new CGSize(pageWidth * pageCount, height);

			Layer.ShadowOpacity = 0;
            Layer.ShadowRadius = 0;
            Layer.ShadowOffset = new CGSize(0, 0);

            for (int i = 0; i < pageCount; i++)
				if (pages.ContainsKey(i))
				{
					UIView p = pages[i];
					// Slot i begins at i * (width + 2 * pageSpacing); slot 1 at width 320 begins
					// at 324, the offset CenterPage scrolls to.
					p.Frame = new CGRect(width * i + (i * 2.0f * pageSpacing), 0, width, Frame.Height);
				}

			// are we suspending scrolling (i.e. a call to NextPage or PreviousPage)
			if (suspendScrollEvents)
				return;

			UpdateFrames();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CreatePages()
		{
			scrollView.RemoveFromSuperview();
			scrollView = new UIScrollView();
			scrollView.PagingEnabled = true;
			scrollView.ShowsHorizontalScrollIndicator = false;
			scrollView.BackgroundColor = UIColor.Clear;
			scrollView.DecelerationEnded += ScrollViewDecelerationEnded;
			Add(scrollView);

			pages.Clear();

			// create the first pages at the given offset
			CreatePage(MiddlePage);

			ResizePages();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreatePage(int page)
		{
			CGRect newFrame = new CGRect(0, 0, Frame.Width, Frame.Height);

			PageEventArgs e = new PageEventArgs();
			e.NewPage = page;

			// A CreatePageEvent subscriber is required and must set e.Page; with none this call
			// throws.
			CreatePageEvent(e, newFrame);

			scrollView.Add(e.Page);

			if (pages.ContainsKey(page))
				pages[page] = e.Page;
			else
				pages.Add(page, e.Page);
		}

		/// <summary>
		/// Scrolls right by one slot in 0.15 s, then recentres, so the visible slot ends back at
		/// MiddlePage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NextPage()
		{
			suspendScrollEvents = true;

			// scroll to the next page
			Animate(0.15, () => scrollView.ContentOffset = new CGPoint(scrollView.ContentOffset.X + scrollView.Frame.Width, 0), () =>
			{
                // center the new page
                CenterPage();

				suspendScrollEvents = false;
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PreviousPage()
		{
			suspendScrollEvents = true;

			// scroll to the previous page
			Animate(0.15, () => scrollView.ContentOffset = new CGPoint(scrollView.ContentOffset.X - scrollView.Frame.Width, 0), () =>
			{
                // center the new page
                CenterPage();

                suspendScrollEvents = false;
			});
		}

		/// <summary>
		/// Index is the page's position in the key enumeration and NewIndex its key; right after
		/// CreatePages the only entry gives Index 0 and NewIndex MiddlePage. ReloadPageEvent needs
		/// a subscriber.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ResizePages()
		{
			for (int i = 0; i < pages.Count; i++)
			{
				int index = pages.Keys.ToArray()[i];

				UIView page = pages[index];

				ReloadPageEvent(new PageEventArgs() { Index = i, NewIndex = index, Page = page });
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CenterPage()
		{
			suspendScrollEvents = true;
			// Middle slot offset: MiddlePage 1, width 320, spacing 2 gives X 324; Y is kept.
			scrollView.ContentOffset = new CGPoint()
			{
				X = (nfloat)(MiddlePage * ((pageSpacing * 2) + Frame.Width)),
				Y = scrollView.ContentOffset.Y
			};
			suspendScrollEvents = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DoScrollLeft()
		{
			if (ScrollLeft != null)
				ScrollLeft.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DoScrollRight() 
		{
			if (ScrollRight != null)
		    	ScrollRight.Invoke(this, EventArgs.Empty);
		}
	}
}
