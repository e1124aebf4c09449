/*
 * Wraps a native calendar year view in a Xamarin.Forms ContentView so it fulfils IYearView,
 * passing date changes, unsubscription and colour refreshes on to the wrapped view.
 */
using System;
using Xamarin.Forms;
using Calendar;
using Xamarin.Forms.Platform.iOS;
using Calendar.Standard.XF.Views;
using Xamarin.Forms.Internals;

namespace allano.iOS.Common.Wrappers
{
    public class YearViewWrapper : ContentView, IYearView
    {
        private YearView _yearView;

        public YearViewWrapper()
        {
            _yearView = new YearView(DateTime.Today);
            // ToView converts the native iOS view into a Forms view that can serve as content.
            Content = _yearView.ToView();
            // An empty zero-sized view, so HeaderView is never null after construction.
            HeaderView = new ContentView {HeightRequest = 0, WidthRequest = 0};
        }

        public View HeaderView { get; private set; }

        public DateTime Date
        {
            set => _yearView.Date = value;
        }

        public void Unsubscribe()
        {
            _yearView.Unsubscribe();
        }

        /// <summary>
        /// The year pages are laid out and drawn again in the current colours.
        /// </summary>
        public void UpdateColors()
        {
            _yearView.LayoutSubviews(true);
        }
    }
}
