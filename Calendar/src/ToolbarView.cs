/*
 * A white toolbar that places icon buttons and gives each one a hit area. On each pass every
 * button's image is recolored through GetColorAction and an icon rectangle is computed. The
 * button's Action then receives a full-height rectangle over the icon's horizontal span.
 * Right-hand buttons grow leftward from their Left and can show an orange count badge, while left
 * buttons grow rightward and move a tap view that runs their action. Draw and LayoutSubviews run
 * the same layout, and the context is null outside drawing, so only Draw paints.
 */
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms;

namespace Calendar
{
    public class ToolbarView : UIView
    {
        private Dictionary<string, ButtonDetail> buttons = new Dictionary<string, ButtonDetail>();
        private Dictionary<string, UIView> _buttonViews = new Dictionary<string, UIView>();
        
        private Dictionary<string, ButtonDetail> leftButtons = new Dictionary<string, ButtonDetail>();
        private Dictionary<string, UIView> _leftButtonViews = new Dictionary<string, UIView>();

        public nfloat TotalButtonWidth { get; }

        private int iconGap { get; }

        public ToolbarView()
        {
            BackgroundColor = UIColor.White;
        }


        /// <summary>
        /// The id must be new, because Dictionary.Add throws on a duplicate. One tap view is
        /// created per id, and its frame comes from Action on each layout. With a null action, taps
        /// do nothing.
        /// </summary>
        public void AddLeftButton(string fileName, string id, Action action = null, GetColorAction getColorAction = null)
        {
            leftButtons.Add(id, new ButtonDetail
            {
                FileName = fileName,
                Image = UIImage.FromFile(fileName),
                // Each layout hands the icon's hit rectangle to its tap view; a tap there runs the action.
                Action = ((CGRect rect) => { _leftButtonViews[id].Frame = rect; }),
                GetColorAction = getColorAction
            });

            // Register gesture recognizer
            if (!_leftButtonViews.ContainsKey(id))
            {
                var tapView = new UIView();
                tapView.AddGestureRecognizer(new UITapGestureRecognizer((UITapGestureRecognizer t) => action?.Invoke()));
                _leftButtonViews.Add(id, tapView);
                AddSubview(tapView);
            }
            else
            {
                _leftButtonViews[id].SetNeedsDisplay();
            }

            SetNeedsDisplay();
        }

        /// <summary>
        /// Only a gesture in the Began state on a button with Menu set opens the menu. It passes a
        /// 1×1 rectangle at the touch point in the gesture's view.
        /// </summary>
        private void OpenMenu(UIGestureRecognizer gesture, ButtonDetail detail)
        {
            if (gesture.State == UIGestureRecognizerState.Began && detail.Menu)
            {
                detail.MenuAction?.Invoke(new CGRect(gesture.LocationInView(gesture.View), new CGSize(1, 1)));
            }
        }

        /// <summary>
        /// Builds a recognizer already in the Began state so the check above passes without a real
        /// gesture.
        /// </summary>
        private void OpenMenu(ButtonDetail detail)
        {
            OpenMenu(new UILongPressGestureRecognizer
            {
                State = UIGestureRecognizerState.Began
            }, detail);
        }

        public override void Draw(CGRect rect)
        {
            var ctx = UIGraphics.GetCurrentContext();

            var space = "   ";

            // Right-hand buttons are laid out before left buttons, with no offset.
            LayoutButtons(space, 0, rect, ctx);
            LayoutLeftButtons(space, 0, rect, ctx);
        }

        /// <summary>
        /// Runs the same layout as Draw so the button rectangles are up to date even before a
        /// redraw; outside drawing there is no context, so nothing is drawn.
        /// </summary>
        public override void LayoutSubviews()
        {
            var ctx = UIGraphics.GetCurrentContext();

            var space = "   ";
            var maxWidth = 0;

            LayoutButtons(space, maxWidth, Frame, ctx);
            LayoutLeftButtons(space, maxWidth, Frame, ctx);

            base.LayoutSubviews();
        }
        
        /// <summary>
        /// The icon's right edge sits at Left − maxWidth. It is centred vertically when shorter
        /// than the toolbar; otherwise its top is its height less 2. Example: toolbar 44, icon
        /// 24×24, Left 320 gives the rectangle (296, 10, 24, 24).
        /// </summary>
        private void LayoutButtons(string space, int maxWidth, CGRect rect, CGContext ctx)
        {
            foreach (var b in buttons)
            {
                var button = b.Value;

                var img = button.Image;

                var xLoc = button.Left;
                var yLoc = img.Size.Height - 2;

                if (img.Size.Height < rect.Height)
                {
                    yLoc = (int) ((rect.Height - img.Size.Height) / 2);
                }

                if (button.Image != null)
                {
                    // Replaces the stored image with a recolored copy on every pass.
                    button.Image = Utils.UIUtils.ColorImage(button.Image,
                        button.GetColorAction?.Invoke());
                    var width = (int) Math.Round(img.Size.Width);
                    var height = (int) Math.Round(img.Size.Height);
                    var left = (int) Math.Round(xLoc - width - maxWidth);
                    var top = (int) Math.Round(yLoc);
                    var iconRect = new CGRect(left, top, width, height);

                    // A button without a GetVisible callback counts as visible. A hidden button
                    // gets no hit rectangle.
                    var visible = button.GetVisible?.Invoke() ?? true;

                    if (button.Action != null && visible)
                    {
                        // These calls are skipped when there is no current context.
                        ctx?.SetLineWidth(0);
                        ctx?.SetStrokeColor(UIColor.Clear.CGColor);
                        ctx?.SetFillColor(UIColor.Black.CGColor);
                        ctx?.ClosePath();
                        // An icon the same size as ic_more_circle.png and colored black gets its
                        // hit area shifted right by half its width plus 2. Example: icon at x 300
                        // with width 24 gives a hit rectangle starting at 314.
                        button.Action(button.Image.Size == UIImage.FromFile("ic_more_circle.png").Size && UIColor.Black.IsEqual(button.GetColorAction?.Invoke())
                            ? new CGRect(iconRect.Left + iconRect.Width * 2 / 4 + 2, 0, iconRect.Width, rect.Height)
                            : new CGRect(iconRect.Left, 0, iconRect.Width, rect.Height));
                    }

                    if (button.BubbleCountAction != null)
                    {
                        // A positive count draws a filled and stroked orange rectangle 24 pt high.
                        // It is 12 pt wide for 1 digit, 24 for 2 and 36 for more, placed 8 pt
                        // above the icon and two thirds of the way across it. A view must be
                        // registered under the same key in _buttonViews.
                        var cnt = button.BubbleCountAction();
                        if (cnt > 0)
                        {
                            _buttonViews[b.Key].BackgroundColor = UIColor.Clear;
                            ctx?.SetFillColor(UIColor.Orange.CGColor);
                            ctx?.SetStrokeColor(UIColor.Orange.CGColor);
                            ctx?.SetLineWidth(1);

                            var bubbleWidth = 24;
                            var bubbleHeight = 24;

                            if (cnt < 10)
                            {
                                bubbleWidth = 12;
                            }
                            else if (cnt < 100)
                            {
                                bubbleWidth = 24;
                            }
                            else
                            {
                                bubbleWidth = 36;
                            }

                            ctx?.AddRect(new CGRect(iconRect.Left + (iconRect.Width * 2/3) - 1, iconRect.Top - 8,
                                bubbleWidth, bubbleHeight));
                            

                            ctx?.DrawPath(CGPathDrawingMode.FillStroke);
                        }
                    }

                    // Stores the rounded icon width the toolbar used.
                    button.Width = width;
                }
            }
        }
        
        /// <summary>
        /// Unlike the right-hand buttons, these round up and place the icon one icon width to the
        /// right of Left. Example: Left 8 with a 24 pt icon gives x 32. Visibility is not checked
        /// here.
        /// </summary>
        private void LayoutLeftButtons(string space, int maxWidth, CGRect rect, CGContext ctx)
        {
            foreach (var b in leftButtons)
            {
                var button = b.Value;

                var img = button.Image;

                var xLoc = button.Left;
                var yLoc = img.Size.Height - 2;

                if (img.Size.Height < rect.Height)
                {
                    yLoc = (int) ((rect.Height - img.Size.Height) / 2);
                }

                if (button.Image != null)
                {
                    button.Image = Utils.UIUtils.ColorImage(button.Image,
                        button.GetColorAction?.Invoke());
                    var width = (int) Math.Ceiling(img.Size.Width);
                    var height = (int) Math.Ceiling(img.Size.Height);
                    var left = (int) Math.Ceiling(xLoc + width + maxWidth);
                    var top = (int) Math.Ceiling(yLoc);
                    var iconRect = new CGRect(left,
                        top,
                        width, height);

                    if (button.Action != null)
                    {
                        ctx?.SetLineWidth(0);
                        ctx?.SetStrokeColor(UIColor.Clear.CGColor);
                        ctx?.SetFillColor(UIColor.Black.CGColor);
                        ctx?.ClosePath();
                        button.Action(new CGRect(iconRect.Left, 0, iconRect.Width, rect.Height));
                    }

                    button.Width = width;
                }
            }
        }

        /// <summary>
        /// Draws 16 pt grey text ending at left and centred vertically in the frame. Example: text
        /// 50 pt wide at left 200 starts at 150.
        /// </summary>
        private void DrawString(string text, float left, float top)
        {
            using (var attributed = new NSAttributedString(text, new UIStringAttributes
            {
                Font = UIFont.SystemFontOfSize(16),
                ForegroundColor = UIColor.FromWhiteAlpha(0.5f, 1)
            }))
            {
                var textSize = attributed.Size;
                left = left - (float) textSize.Width;
                attributed.DrawString(new CGPoint(left, (Frame.Height - textSize.Height) / 2));
            }
        }
    }
}
