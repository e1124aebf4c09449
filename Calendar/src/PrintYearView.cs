/*
 * Builds a printable copy of a year grid inside a frame taken from the row model, after hiding any
 * subviews already present. The copy is a new YearBody for the source's year, laid out and then
 * filled with the source rows' events.
 */
using LordeZo.Base.Util;
using CoreGraphics;
using UIKit;

namespace Calendar
{
    public class PrintYearView : UIView
    {
        private YearBody _body;
        private float _top;

        public PrintYearView(YearBody body, CalendarRowModel model)
        {
            model.Printing = true;
            model.Clear();
            Frame = model.PrintFrame;
            foreach (var view in Subviews)
                view.Hidden = true;
            this._body = new YearBody
            {
                Date        = body.Date,
                Frame       = new CGRect(0, 0, 0, body.Frame.Height),
                BackgroundColor = Settings.BackgroundColor
            };
            model.AddNativeControl(_body, model.Printing);
            AddSubview(_body);
            // The rows are made by the layout, then given the source's events.
            _body.LayoutSubviews();
            _body.CopyRowEvents(body, model);
            _body.SetNeedsDisplay();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Rows that carry a request identifier are taken off the event holder service, which
            // leaves them with the events copied into them.
            Foreach.Subview(_body, x =>
            {
                if (x is EventCalendarRow row && row.EventRequestIdentifier != null)
                    LordeZo.EventHolderService.Instance.UnsubscribeEvent(row);
            });
        }

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);
            _body.LayoutIfNeeded();
            // Layout runs once here and once more through MainThread.RunOnMainThread before the
            // body draws into the same rect.
            MainThread.RunOnMainThread(() => _body.LayoutIfNeeded());
            _body.Draw(rect);
        }
    }
}
