using System;
using System.Collections.Generic;
using LordeZo;
using CoreGraphics;
using UIKit;
using Foundation;
using Utils;
using AddressBook;
using Reminder;

namespace Calendar
{
	/// <summary>
	/// The base for calendar views built from a header and a paging view. Subclasses supply the
	/// paging callbacks and the today handling.
	/// </summary>
	public abstract class CalendarCarousel : UIView, ICalendarView
	{
		protected UIView _header;
		protected PagingView _pagingView;
		protected IiOSApplicationHelper _appHelper;
		/// <summary>
		/// True when the current page includes today's date.
		/// </summary>
		public abstract bool ContainsToday { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public abstract void GotoCurrent();
		public abstract UIView PrinterView { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected abstract void ReloadPage(object sender, UIView view, int page);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected abstract void ViewScrolling(object sender, EventArgs e);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected abstract void PageChanged(object sender, EventArgs e);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public abstract void Unsubscribe();
		public UIView HeaderView { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void DateSet() { }
		protected DateTime _date;
		protected AnimatableCollectionView _view;
		protected UIScrollView _scroll;
		/// <summary>
		/// The pages keyed by their offset from the shown one.
		/// </summary>
		protected Dictionary<int, UIView> _pages;
		protected bool _todayVisible;
		/// <summary>
		/// Told whenever the pages scroll.
		/// </summary>
		public EventHandler Scroll { get; set; }
		protected DateTime Today => DateTime.Today;
		/// <summary>
		/// Creates one page of the carousel.
		/// </summary>
		protected abstract UIView CreatePage();
		protected CalendarCarousel(DateTime date)
		{
			_date = date;
			_view = new AnimatableCollectionView(CreatePage);
			_scroll = _view.ScrollView;
			_pages = _view.Pages;
			_view.PageChanged += PageChanged;
			_view.ReloadPage += ReloadPage;
			_view.Scrolling += (s, e) =>
			{
				ViewScrolling(s, e);
				Scroll?.Invoke(s, e);
			};
			AddSubview(_view);
		}
		/// <summary>
		/// Today is shown as visible while the shown page holds it.
		/// </summary>
		protected void UpdateTodayVisibility(DateTime today)
		{
			_todayVisible = ContainsToday && today == DateTime.Today;
		}
		/// <summary>
		/// The date shown; setting it moves the carousel there.
		/// </summary>
		public DateTime Date
		{
			get => _date;
			set
			{
				_date = value;
				DateSet();
			}
		}
		/// <summary>
		/// Marks the carousel for redrawing; force is used by subclasses that cache their layout.
		/// </summary>
		public virtual void LayoutSubviews(bool force)
		{
			_view.Frame = Bounds;
			_view.LayoutSubviews();
			SetNeedsDisplay();
		}
	}
}
