/*
 * Shows a date spinner element as a native date picker view, in date-only or date-and-time mode
 * taken from the element's mode. On each element change it moves its property-changed handler from
 * the old element to the new one. The picker is created only when no native control exists yet. A
 * property change on the element schedules a main-thread refresh that builds a fresh picker from
 * the element; when that picker's value differs from the shown one, the shown picker animates to
 * it.
 */
using System;
using LordeZo;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;

[assembly: ExportRenderer(typeof(Utils.DateSpinnerView), typeof(Utils.DateSpinnerRenderer))]

namespace Utils
{
    public class DateSpinnerRenderer : ViewRenderer<DateSpinnerView, DatePickerView>
    {
        public DateSpinnerRenderer() : base()
        {
            // The log is used only for the warning when a change arrives from something that isn't
            // a DateSpinnerView.
            this._log = DependencyService.Get<ILog>();
        }

        [iOS.InsertLineNumbers]
        protected override void OnElementChanged(ElementChangedEventArgs<DateSpinnerView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unhooking the old element stops it from refreshing this renderer after it has
                // been replaced.
                e.OldElement.PropertyChanged -= DatePickerPropertyChanged;
            }

            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    // In the element's mode; the picker is created once and reused for later elements.
                    var picker = new DatePickerView(false) { Mode = ModeOf(e.NewElement) };
                    
                    var selector = new DateSelector(e.NewElement);
                    picker.Selector = selector;
                    
                    SetNativeControl(picker);
                }

                e.NewElement.PropertyChanged += DatePickerPropertyChanged;
            }
        }

        [iOS.InsertLineNumbers]
        private void DatePickerPropertyChanged(object sender, EventArgs e)
        {
            // A sender of any other type, or null, is logged and ignored.
            var spinnerView = sender as DateSpinnerView;

            if(spinnerView == null)
            {
                this._log.W("DateSpinnerRenderer.DatePickerPropertyChanged: Attempted DatePickerValueChanged when Sender is null");
                return;
            }

            // The refresh touches the UIKit control, so it is queued on the main thread.
            Device.BeginInvokeOnMainThread(DatePickerValueChanged);
        }

        [iOS.InsertLineNumbers]
        private void DatePickerValueChanged()
        {
            var old = this.Control;
            // This picker is only used to read the value the element's selector yields; it is
            // never attached to the view.
            var result = new DatePickerView(false) { Mode = ModeOf(this.Element) };

            var selector = new DateSelector(this.Element);
            result.Selector = selector;

            // Comparing first skips an animated SetDate when the shown date is already correct.
            if (old.Value != result.Value)
            {
                this.Control.SetDate(result.Value, true);
            }


        }

        // Date mode picks the day alone; the other modes pick the time of day too.
        static UIDatePickerMode ModeOf(DateSpinnerView element) =>
            element.Mode == LordeZo.XF.Controls.UltraCells.DateSpinnerMode.Date ? UIDatePickerMode.Date : UIDatePickerMode.DateAndTime;

        /// <summary>
        /// Fetched once in the constructor from the dependency service.
        /// </summary>
        private ILog _log;
    }
}
