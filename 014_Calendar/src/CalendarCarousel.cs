using System;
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
		protected CalendarCarousel(DateTime date)
		{
			_date = date;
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
			SetNeedsDisplay();
		}
	}
}
