// Stands in for UIKit's responder chain, views, windows and simple controls: plain objects holding
// frames, bounds, subviews, superview and properties. Nothing is rendered; LayoutIfNeeded runs
// LayoutSubviews when a layout was asked for.
using System;
using System.Collections.Generic;
using Foundation;
using CoreGraphics;
using CoreAnimation;

namespace UIKit
{
    public class UIResponder : NSObject
    {
        static UIResponder firstResponder;
        public virtual UIResponder NextResponder => null;
        public UIResponder Next => NextResponder;
        public bool IsFirstResponder => firstResponder == this;
        /// <summary>
        /// Always succeeds here; UIKit's UIResponder and UIView refuse by default, since
        /// CanBecomeFirstResponder is false, and return false.
        /// </summary>
        public virtual bool BecomeFirstResponder() { firstResponder = this; return true; }
        public virtual bool ResignFirstResponder() { if (firstResponder == this) firstResponder = null; return true; }
    }

    public struct UIEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;
        public static readonly UIEdgeInsets Zero;
    }

    public class UIView : UIResponder
    {
        readonly List<UIView> subviews = new List<UIView>();
        readonly List<UIGestureRecognizer> gestureRecognizers = new List<UIGestureRecognizer>();
        CGRect frame;
        CALayer layer;

        public UIView() { }
        public UIView(CGRect frame) { this.frame = frame; }

        public virtual CGRect Frame
        {
            get => frame;
            set
            {
                var resized = (double)value.Width != (double)frame.Width || (double)value.Height != (double)frame.Height;
                frame = value;
                if (resized) SetNeedsLayout();
            }
        }
        public virtual CGRect Bounds
        {
            // The origin is always zero here and the setter drops value.X and value.Y; UIKit keeps
            // a bounds origin of its own.
            get => new CGRect(0, 0, frame.Width, frame.Height);
            set => Frame = new CGRect(frame.X, frame.Y, value.Width, value.Height);
        }

        public UIView Superview { get; private set; }
        public UIView[] Subviews => subviews.ToArray();
        internal UIViewController ViewController { get; set; }
        public override UIResponder NextResponder => (UIResponder)ViewController ?? Superview;

        public virtual UIColor BackgroundColor { get; set; }
        public virtual UIColor TintColor { get; set; }
        public virtual bool Hidden { get; set; }
        public virtual bool ClipsToBounds { get; set; }
        public virtual bool UserInteractionEnabled { get; set; } = true;
        public virtual bool MultipleTouchEnabled { get; set; }
        public virtual nint Tag { get; set; }
        public virtual CALayer Layer => layer ?? (layer = new CALayer { View = this });

        /// True while a layout has been asked for and not done yet.
        bool needsLayout = true;

        public virtual void AddSubview(UIView view)
        {
            if (view == null) return;
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
            SetNeedsLayout();
        }
        public void Add(UIView view) => AddSubview(view);
        public virtual void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        /// The recognizers attached to the view (tests read them to fire a gesture).
        public UIGestureRecognizer[] GestureRecognizers => gestureRecognizers.ToArray();
        public virtual void AddGestureRecognizer(UIGestureRecognizer gestureRecognizer)
        {
            if (!gestureRecognizers.Contains(gestureRecognizer)) gestureRecognizers.Add(gestureRecognizer);
            gestureRecognizer.View = this;
        }
        public virtual void RemoveGestureRecognizer(UIGestureRecognizer gestureRecognizer)
        {
            if (gestureRecognizers.Remove(gestureRecognizer)) gestureRecognizer.View = null;
        }

        /// Nothing is drawn here: a redraw is never due.
        public virtual void SetNeedsDisplay() { }
        public virtual void SetNeedsDisplayInRect(CGRect rect) { }
        public virtual void SetNeedsLayout() => needsLayout = true;
        public virtual void LayoutSubviews() { }
        public virtual void Draw(CGRect rect) { }

        /// Lays out this view when asked for, then its subviews, as the next screen update would.
        public virtual void LayoutIfNeeded()
        {
            if (needsLayout)
            {
                needsLayout = false;
                LayoutSubviews();
            }
            foreach (var v in Subviews) v.LayoutIfNeeded();
        }

        public virtual CGSize SizeThatFits(CGSize size) => Bounds.Size;
        public virtual void SizeToFit() { var s = SizeThatFits(Bounds.Size); Frame = new CGRect(frame.X, frame.Y, s.Width, s.Height); }

        CGPoint OriginInWindow()
        {
            double x = 0, y = 0;
            for (var v = this; v != null; v = v.Superview)
            {
                x += (double)v.frame.X;
                y += (double)v.frame.Y;
                if (v != this && v is UIScrollView sv) { x -= (double)sv.ContentOffset.X; y -= (double)sv.ContentOffset.Y; }
            }
            return new CGPoint(x, y);
        }
        /// The rectangle in another view's coordinates (the window's when toView is null).
        public virtual CGRect ConvertRectToView(CGRect rect, UIView toView)
        {
            // Only frames and scroll offsets count here; UIKit also applies each view's transform
            // and bounds origin.
            var a = OriginInWindow();
            var b = toView?.OriginInWindow() ?? new CGPoint(0, 0);
            if (toView is UIScrollView sv) { b = new CGPoint((double)b.X - (double)sv.ContentOffset.X, (double)b.Y - (double)sv.ContentOffset.Y); }
            return new CGRect((double)rect.X + (double)a.X - (double)b.X, (double)rect.Y + (double)a.Y - (double)b.Y, (double)rect.Width, (double)rect.Height);
        }

        public virtual CGPoint ConvertPointToView(CGPoint point, UIView toView)
        {
            var r = ConvertRectToView(new CGRect(point.X, point.Y, 0, 0), toView);
            return new CGPoint(r.X, r.Y);
        }

        public static void PerformWithoutAnimation(Action actionsWithoutAnimation) => actionsWithoutAnimation();
        /// <summary>
        /// The animation and the completion both run before this returns; UIKit calls the
        /// completion once the animation has ended.
        /// </summary>
        public static void Animate(double duration, Action animation, Action completion) { animation(); completion?.Invoke(); }
    }

    public class UIWindow : UIView
    {
        UIViewController root;
        public UIWindow(CGRect frame) : base(frame) { }

        public virtual UIViewController RootViewController
        {
            get => root;
            set
            {
                root?.View.RemoveFromSuperview();
                root = value;
                if (value != null)
                {
                    value.View.Frame = Bounds;
                    AddSubview(value.View);
                }
            }
        }

        public void MakeKeyAndVisible()
        {
            Hidden = false;
            UIApplication.SharedApplication.AddWindow(this);
            UIApplication.SharedApplication.KeyWindow = this;
        }
    }

    public class UIControl : UIView
    {
        public UIControl() { }
        public UIControl(CGRect frame) : base(frame) { }
        public virtual bool Enabled { get; set; } = true;
        /// <summary>
        /// No method here raises this event; UIKit raises it on a touch and through
        /// SendActionForControlEvents.
        /// </summary>
        public event EventHandler TouchUpInside;
    }

    public enum UIControlState : ulong { Normal = 0 }

    public class UISwitch : UIControl
    {
        public virtual bool On { get; set; }
    }

    public class UISlider : UIControl
    {
    }

    /// The title label shows the normal state's title; nothing else is drawn.
    public class UIButton : UIControl
    {
        public UIButton() { }
        public UIButton(CGRect frame) : base(frame) { }

        public UILabel TitleLabel { get; } = new UILabel();

        public void SetTitle(string title, UIControlState forState) { if (forState == UIControlState.Normal) TitleLabel.Text = title; }
        public void SetAttributedTitle(NSAttributedString title, UIControlState state) { if (state == UIControlState.Normal) TitleLabel.AttributedText = title; }
        /// <summary>
        /// The image is dropped; UIKit keeps one per state.
        /// </summary>
        public void SetBackgroundImage(UIImage image, UIControlState forState) { }
    }

    public enum UITextAlignment { Left, Center, Right, Justified, Natural }
    public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

    public class UILabel : UIView
    {
        string text;
        NSAttributedString attributedText;
        public UILabel() { }
        public virtual string Text { get => text ?? attributedText?.ToString(); set { text = value; attributedText = null; } }
        public virtual NSAttributedString AttributedText { get => attributedText ?? (text == null ? null : new NSAttributedString(text)); set { attributedText = value; text = null; } }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public virtual UIColor TextColor { get; set; } = UIColor.Black;
        /// Draws the text in the rectangle: nothing is painted on this host; the current context keeps the text (for tests).
        public virtual void DrawText(CGRect rect) => UIGraphics.GetCurrentContext()?.Drawn.Add((rect, null, 1, Text));
    }

    public class UIImageView : UIView
    {
    }

    public class UIScrollView : UIView
    {
        CGPoint contentOffset;
        public UIScrollView() { }
        public virtual CGSize ContentSize { get; set; }
        public virtual CGPoint ContentOffset { get => contentOffset; set { contentOffset = value; Scrolled?.Invoke(this, EventArgs.Empty); } }
        public virtual bool PagingEnabled { get; set; }
        public virtual bool Bounces { get; set; } = true;
        public virtual bool ShowsHorizontalScrollIndicator { get; set; } = true;
        public override CGRect Bounds
        {
            get => new CGRect(contentOffset.X, contentOffset.Y, Frame.Width, Frame.Height);
            set { base.Bounds = value; contentOffset = new CGPoint(value.X, value.Y); }
        }
        public event EventHandler Scrolled;
        /// Nothing scrolls by itself here: a deceleration ends only when a test swipes.
        public event EventHandler DecelerationEnded;

        /// For tests: the user swipes the content to the offset, where it comes to rest.
        public void Swipe(CGPoint offset)
        {
            ContentOffset = offset;
            DecelerationEnded?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UITextField : UIControl
    {
        public UITextField() { }
        public virtual string Text { get; set; }
        public virtual UIView InputAccessoryView { get; set; }
    }

    public class UITextRange : NSObject
    {
    }

    public class UITextViewDelegate : NSObject
    {
    }

    public class UITextView : UIScrollView
    {
        string text = "";
        public UITextView() { }
        public virtual string Text { get => text; set => text = value ?? ""; }
        public virtual bool Editable { get; set; } = true;
        public virtual UITextRange SelectedTextRange { get; set; }
    }

    public enum UIBarButtonItemStyle { Plain }

    /// Nothing is shown here, so no bar button can be tapped: an item is handed on only.
    public class UIBarButtonItem : NSObject
    {
        /// <summary>
        /// Title and style are dropped as well; UIKit's item keeps them as Title and Style.
        /// </summary>
        public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler) { }
        public bool Enabled { get; set; } = true;
    }

    public class UIToolbar : UIView
    {
        /// <summary>
        /// The items are dropped; UIKit's toolbar keeps them in Items.
        /// </summary>
        public virtual void SetItems(UIBarButtonItem[] items, bool animated) { }
        public override CGSize SizeThatFits(CGSize size) => new CGSize((double)size.Width, 44);
    }
}
