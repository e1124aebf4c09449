// Stands in for UIKit's responder chain, views, windows and simple controls: plain objects holding
// frames, bounds, subviews, superview and properties. Nothing is rendered; LayoutIfNeeded and
// DisplayIfNeeded run LayoutSubviews and Draw(CGRect) when they were asked for, drawing nothing.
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
        public virtual bool BecomeFirstResponder() { firstResponder = this; return true; }
        public virtual bool ResignFirstResponder() { if (firstResponder == this) firstResponder = null; return true; }
    }

    public struct UIEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;
        public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public static readonly UIEdgeInsets Zero;
    }

    public class UIView : UIResponder, IEnumerable<UIView>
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
                if (resized) { SetNeedsLayout(); SetNeedsDisplay(); }
            }
        }
        public virtual CGRect Bounds
        {
            get => new CGRect(0, 0, frame.Width, frame.Height);
            set => Frame = new CGRect(frame.X, frame.Y, value.Width, value.Height);
        }
        public virtual CGPoint Center
        {
            get => new CGPoint((double)frame.X + (double)frame.Width / 2, (double)frame.Y + (double)frame.Height / 2);
            set => frame = new CGRect((double)value.X - (double)frame.Width / 2, (double)value.Y - (double)frame.Height / 2, (double)frame.Width, (double)frame.Height);
        }

        public UIView Superview { get; private set; }
        public UIView[] Subviews => subviews.ToArray();
        public virtual UIWindow Window => this as UIWindow ?? Superview?.Window;
        internal UIViewController ViewController { get; set; }
        public override UIResponder NextResponder => (UIResponder)ViewController ?? Superview;

        public virtual UIColor BackgroundColor { get; set; }
        public virtual UIColor TintColor { get; set; }
        public virtual nfloat Alpha { get; set; } = 1;
        public virtual bool Hidden { get; set; }
        public virtual bool ClipsToBounds { get; set; }
        public virtual bool UserInteractionEnabled { get; set; } = true;
        public virtual bool MultipleTouchEnabled { get; set; }
        public virtual nint Tag { get; set; }
        public virtual CALayer Layer => layer ?? (layer = new CALayer());
        public UIGestureRecognizer[] GestureRecognizers => gestureRecognizers.ToArray();

        /// True while a layout has been asked for and not done yet.
        public bool NeedsLayout { get; private set; } = true;
        /// True while a redraw has been asked for and not done yet.
        public bool NeedsDisplay { get; private set; } = true;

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

        public virtual void AddGestureRecognizer(UIGestureRecognizer gestureRecognizer)
        {
            if (!gestureRecognizers.Contains(gestureRecognizer)) gestureRecognizers.Add(gestureRecognizer);
            gestureRecognizer.View = this;
        }
        public virtual void RemoveGestureRecognizer(UIGestureRecognizer gestureRecognizer)
        {
            if (gestureRecognizers.Remove(gestureRecognizer)) gestureRecognizer.View = null;
        }

        public virtual void SetNeedsDisplay() => NeedsDisplay = true;
        public virtual void SetNeedsDisplayInRect(CGRect rect) => NeedsDisplay = true;
        public virtual void SetNeedsLayout() => NeedsLayout = true;
        public virtual void LayoutSubviews() { }
        public virtual void Draw(CGRect rect) { }

        /// Lays out this view when asked for, then its subviews, as the next screen update would.
        public virtual void LayoutIfNeeded()
        {
            if (NeedsLayout)
            {
                NeedsLayout = false;
                LayoutSubviews();
            }
            foreach (var v in Subviews) v.LayoutIfNeeded();
        }

        /// Runs Draw on the bounds of every visible view whose redraw was asked for, as the next screen update would.
        public void DisplayIfNeeded()
        {
            if (Hidden) return;
            if (NeedsDisplay)
            {
                NeedsDisplay = false;
                UIGraphics.PushContext(new CGContext());
                try { Draw(Bounds); } finally { UIGraphics.PopContext(); }
            }
            foreach (var v in Subviews) v.DisplayIfNeeded();
        }

        public virtual CGSize SizeThatFits(CGSize size) => Bounds.Size;
        public virtual void SizeToFit() { var s = SizeThatFits(Bounds.Size); Frame = new CGRect(frame.X, frame.Y, s.Width, s.Height); }
        public virtual bool EndEditing(bool force) => true;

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
        public static void Animate(double duration, Action animation) => animation();
        public static void Animate(double duration, Action animation, Action completion) { animation(); completion?.Invoke(); }

        public IEnumerator<UIView> GetEnumerator() => ((IEnumerable<UIView>)Subviews).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UIWindow : UIView
    {
        UIViewController root;
        public UIWindow() { }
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
        public virtual bool Selected { get; set; }
        public event EventHandler TouchUpInside;
        public event EventHandler ValueChanged;

        /// Raises the event a user's touch or change of this kind would raise.
        public void SendActionForControlEvents(UIControlEvent events)
        {
            if (events.HasFlag(UIControlEvent.TouchUpInside)) TouchUpInside?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.ValueChanged)) ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    [Flags]
    public enum UIControlEvent : ulong { TouchUpInside = 64, ValueChanged = 4096 }

    [Flags]
    public enum UIControlState : ulong { Normal = 0, Highlighted = 1, Disabled = 2, Selected = 4 }

    public class UISwitch : UIControl
    {
        public virtual bool On { get; set; }
        public virtual void SetState(bool newState, bool animated) => On = newState;
    }

    public class UISlider : UIControl
    {
        float value;
        public virtual float MinValue { get; set; }
        public virtual float MaxValue { get; set; } = 1;
        public virtual float Value { get => value; set => this.value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
    }

    public class UIButton : UIControl
    {
        readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string>();
        readonly Dictionary<UIControlState, NSAttributedString> attributedTitles = new Dictionary<UIControlState, NSAttributedString>();
        readonly Dictionary<UIControlState, UIImage> backgroundImages = new Dictionary<UIControlState, UIImage>();

        public UIButton() { }
        public UIButton(CGRect frame) : base(frame) { }

        public UILabel TitleLabel { get; } = new UILabel();

        static T For<T>(Dictionary<UIControlState, T> d, UIControlState s) => d.TryGetValue(s, out var v) ? v : d.TryGetValue(UIControlState.Normal, out v) ? v : default(T);

        public void SetTitle(string title, UIControlState forState) { titles[forState] = title; if (forState == UIControlState.Normal) TitleLabel.Text = title; }
        public string Title(UIControlState state) => For(titles, state);
        public void SetAttributedTitle(NSAttributedString title, UIControlState state) { attributedTitles[state] = title; if (state == UIControlState.Normal) TitleLabel.AttributedText = title; }
        public NSAttributedString GetAttributedTitle(UIControlState state) => For(attributedTitles, state);
        public void SetBackgroundImage(UIImage image, UIControlState forState) => backgroundImages[forState] = image;
        public UIImage BackgroundImageForState(UIControlState state) => For(backgroundImages, state);
    }

    public enum UITextAlignment { Left, Center, Right, Justified, Natural }
    public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

    public class UILabel : UIView
    {
        string text;
        NSAttributedString attributedText;
        public UILabel() { }
        public UILabel(CGRect frame) : base(frame) { }
        public virtual string Text { get => text ?? attributedText?.ToString(); set { text = value; attributedText = null; } }
        public virtual NSAttributedString AttributedText { get => attributedText ?? (text == null ? null : new NSAttributedString(text)); set { attributedText = value; text = null; } }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public virtual UIColor TextColor { get; set; } = UIColor.Black;
        public virtual UITextAlignment TextAlignment { get; set; }
        public virtual UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.TailTruncation;
        public virtual nint Lines { get; set; } = 1;
        public override CGSize SizeThatFits(CGSize size) => string.IsNullOrEmpty(Text) ? new CGSize(0, 0) : new NSString(Text).StringSize(Font);
        /// Draws the text in the rectangle: nothing is painted on this host.
        public virtual void DrawText(CGRect rect) { }
    }

    public class UIImageView : UIView
    {
        public UIImageView() { }
        public UIImageView(UIImage image) { Image = image; }
        public virtual UIImage Image { get; set; }
    }

    public class UIScrollView : UIView
    {
        CGPoint contentOffset;
        public UIScrollView() { }
        public UIScrollView(CGRect frame) : base(frame) { }
        public virtual CGSize ContentSize { get; set; }
        public virtual CGPoint ContentOffset { get => contentOffset; set { contentOffset = value; Scrolled?.Invoke(this, EventArgs.Empty); } }
        public virtual bool PagingEnabled { get; set; }
        public virtual bool ShowsHorizontalScrollIndicator { get; set; } = true;
        public override CGRect Bounds
        {
            get => new CGRect(contentOffset.X, contentOffset.Y, Frame.Width, Frame.Height);
            set { base.Bounds = value; contentOffset = new CGPoint(value.X, value.Y); }
        }
        public event EventHandler Scrolled;
        public event EventHandler DecelerationEnded;
        public virtual void SetContentOffset(CGPoint contentOffset, bool animated) => ContentOffset = contentOffset;

        /// A user's swipe that comes to rest at the given offset: Scrolled, then DecelerationEnded.
        public void Swipe(CGPoint offset)
        {
            ContentOffset = offset;
            DecelerationEnded?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UITextField : UIControl
    {
        public UITextField() { }
        public UITextField(CGRect frame) : base(frame) { }
        public virtual string Text { get; set; }
        public virtual string Placeholder { get; set; }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public virtual UIColor TextColor { get; set; }
        public virtual UIView InputAccessoryView { get; set; }
    }

    public class UITextPosition : NSObject
    {
        public UITextPosition(int offset) { Offset = offset; }
        public int Offset { get; }
    }

    public class UITextRange : NSObject
    {
        public UITextRange(UITextPosition start, UITextPosition end) { Start = start; End = end; }
        public UITextPosition Start { get; }
        public UITextPosition End { get; }
    }

    public class UITextViewDelegate : NSObject
    {
        public virtual void Changed(UITextView textView) { }
    }

    public class UITextView : UIScrollView
    {
        string text = "";
        public UITextView() { }
        public UITextView(CGRect frame) : base(frame) { }
        public virtual string Text { get => text; set => text = value ?? ""; }
        public virtual NSAttributedString AttributedText { get => new NSAttributedString(text); set => text = value?.ToString() ?? ""; }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(12);
        public virtual UIColor TextColor { get; set; }
        public virtual UITextAlignment TextAlignment { get; set; }
        public virtual bool Editable { get; set; } = true;
        public virtual UITextRange SelectedTextRange { get; set; }
        public virtual UIView InputAccessoryView { get; set; }
        public virtual UITextViewDelegate Delegate { get; set; }
        public event EventHandler Changed;

        /// Types text at the end as a user would: the delegate and Changed are told.
        public void InsertText(string text)
        {
            this.text += text;
            SelectedTextRange = new UITextRange(new UITextPosition(this.text.Length), new UITextPosition(this.text.Length));
            Delegate?.Changed(this);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum UIBarButtonItemStyle { Plain, Bordered, Done }
    public enum UIBarButtonSystemItem { Done, Cancel, Edit, Save, Add, FlexibleSpace }

    public class UIBarButtonItem : NSObject
    {
        readonly EventHandler handler;
        public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler) { Title = title; Style = style; this.handler = handler; }
        public UIBarButtonItem(UIImage image, UIBarButtonItemStyle style, EventHandler handler) { Image = image; Style = style; this.handler = handler; }
        public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler) { SystemItem = systemItem; this.handler = handler; }
        public UIBarButtonItem(UIBarButtonSystemItem systemItem) { SystemItem = systemItem; }
        public string Title { get; set; }
        public UIImage Image { get; set; }
        public UIBarButtonItemStyle Style { get; set; }
        public UIBarButtonSystemItem? SystemItem { get; }
        public bool Enabled { get; set; } = true;

        /// A user's tap: the handler runs.
        public void Tap()
        {
            if (Enabled) handler?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UIToolbar : UIView
    {
        public UIToolbar() { }
        public UIToolbar(CGRect frame) : base(frame) { }
        public virtual UIBarButtonItem[] Items { get; set; } = new UIBarButtonItem[0];
        public virtual void SetItems(UIBarButtonItem[] items, bool animated) => Items = items ?? new UIBarButtonItem[0];
        public override CGSize SizeThatFits(CGSize size) => new CGSize((double)size.Width, 44);
    }
}
