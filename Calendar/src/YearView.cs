/*
 * Shows years as a carousel of YearBody pages under a shared YearHeader. _date holds the first day
 * of the shown year, and each page's year is _date plus that page's offset. DateSet and ReloadPage
 * date the pages this way, and PageChanged moves _date by the current page's offset before laying
 * out again. PrinterView builds a separate body holding the shown page's events for printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
    public class YearView : CalendarCarousel
    {
        private YearHeader _yearHeader;
        private Action<DateTime> _yearSelected;

        public override bool ContainsToday => _date.Year == DateTime.Today.Year;

        public YearView(DateTime date) : base(date)
        {
            _yearHeader = new YearHeader();
            AddSubview(_yearHeader);
        }

        protected override UIView CreatePage()
        {
            return new YearBody();
        }

        public override void GotoCurrent()
        {
            // Jumps to the start of the current year, and DateSet then redates the pages and lays
            // them out.
            _date = Calendar.Standard.Helper.DateTimeHelper.GetFirstDateOfYear(DateTime.Today);
            DateSet();
        }

        void YearSelected(DateTime date)
        {
            _yearSelected?.Invoke(date);
        }

        public override UIView PrinterView
        {
            get
            {
                // The controller whose view holds the year view.
                UIResponder responder = this;
                while (!(responder is UIViewController))
                    responder = responder.Next;
                var calController = (UIViewController) responder;
                var container = calController.View;
                var height = container.Frame.Height - _yearHeader.Frame.Height;
                // Bottom padding is added only when the container is exactly a
                // PinTouchSensitiveView and the height is positive.
                if (height > 0 && container.GetType() == typeof(PinTouchSensitiveView))
                    height += Registration.BottomPadding;
                var rect = new CGRect(0, 0, container.Frame.Width, height);
                var body = new YearBody {Frame = rect};
                // The body is a subview only while it is laid out and filled, and it is removed
                // before being returned.
                AddSubview(body);

                body.Date = _date;
                body.LayoutSubviews();
                // Its rows hold the events of the shown page's rows.
                body.CopyRowEvents((YearBody) _view.CurrentItem, new CalendarRowModel());
                body.SetNeedsDisplay();
                body.RemoveFromSuperview();
                return body;
            }
        }

        public override void LayoutSubviews()
        {
            LayoutSubviews(true);
        }

        public override void LayoutSubviews(bool force)
        {
            base.LayoutSubviews(force);
            // The header is placed only once the scroll view exists, the frame has a size and its
            // bottom lies on screen.
            if ((_scroll != null && Frame.Size != CGSize.Empty && Frame.Bottom <= UIScreen.MainScreen.Bounds.Bottom))
            {
                _yearHeader.Frame = new CGRect(0, 0, _scroll.Frame.Width, _yearHeader.Height);
                _yearHeader.LayoutSubviews();
            }

            UpdateTodayVisibility(Today);
        }

        protected override void DateSet()
        {
            _date = Calendar.Standard.Helper.DateTimeHelper.GetFirstDateOfYear(_date);
            foreach (var item in _pages.ToList())
                ((YearBody) item.Value).Date = _date.AddYears(_view.GetItemPage(item.Value.ToView()));
            _yearHeader.Date = _date;
            LayoutSubviews();
        }

        public override void Unsubscribe()
        {
            Scroll = null;
            // ToList copies the pages first, so removing entries during the loop is allowed.
            foreach (var item in _pages.ToList())
            {
                var page = (YearBody) item.Value;
                page.Unsubscribe();
                page.RemoveFromSuperview();
                _pages.Remove(item.Key);
            }
        }

        protected override void PageChanged(object sender, EventArgs e)
        {
            var collectionView = (AnimatableCollectionView) sender;
            // The new date is the old one plus the offset of the page now shown, for example +1
            // after moving to the next page.
            _date = _date.AddYears(collectionView.GetItemPage(collectionView.CurrentItem.ToView()));
            _yearHeader.Date = _date;
            LayoutSubviews();
        }

        protected override void ReloadPage(object sender, UIView view, int page)
        {
            var body = view as YearBody;
            if (body == null)
                return;

            var date = _date.AddYears(_view.GetItemPage(body.ToView()));
            body.Date = date;
            body.LayoutSubviews();
            body.SetNeedsDisplay();
        }

        protected override void ViewScrolling(object sender, EventArgs e)
        {
            // On iOS 14 the header follows the horizontal content offset; otherwise it stays at x
            // 0. In both cases it sits at the scroll view's top.
            if (_scroll != null)
                if (Constants.IS_IOS14)
                {
                    _yearHeader.Frame = new CGRect(_scroll.ContentOffset.X, _scroll.Frame.Top, _scroll.Frame.Width,
                        _yearHeader.Height);
                }
                else
                {
                    _yearHeader.Frame = new CGRect(0, _scroll.Frame.Top, _scroll.Frame.Width, _yearHeader.Height);
                }
        }
    }
}
