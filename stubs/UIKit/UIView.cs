// Stands in for UIKit's responder chain, views and windows: plain objects holding frames, bounds,
// subviews, superview and properties. Nothing is rendered; Draw(CGRect) is called on request and
// draws nothing visible.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using CoreGraphics;
using CoreAnimation;

namespace UIKit
{
    public class UIResponder : NSObject
    {
        internal static UIResponder firstResponder;
        public virtual UIResponder NextResponder => null;
        public UIResponder Next => NextResponder;
        public virtual bool CanBecomeFirstResponder => true;
        public virtual bool IsFirstResponder => firstResponder == this;
        public virtual bool BecomeFirstResponder() { firstResponder = this; return true; }
        public virtual bool ResignFirstResponder() { if (firstResponder == this) firstResponder = null; return true; }
        public virtual void TouchesBegan(NSSet touches, UIEvent evt) { }
        public virtual void TouchesMoved(NSSet touches, UIEvent evt) { }
        public virtual void TouchesEnded(NSSet touches, UIEvent evt) { }
        public virtual void TouchesCancelled(NSSet touches, UIEvent evt) { }
    }

    public class UIEvent : NSObject { }

    public enum UITouchPhase { Began, Moved, Stationary, Ended, Cancelled }

    public class UITouch : NSObject
    {
        public UIView View { get; set; }
        public UITouchPhase Phase { get; set; }
        public CGPoint Location { get; set; }
        public nint TapCount { get; set; }
        public CGPoint LocationInView(UIView view) => Location;
    }

    public struct UIEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;
        public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public static readonly UIEdgeInsets Zero;
    }

    [Flags]
    public enum UIViewAutoresizing { None = 0, FlexibleLeftMargin = 1, FlexibleWidth = 2, FlexibleRightMargin = 4, FlexibleTopMargin = 8, FlexibleHeight = 16, FlexibleBottomMargin = 32, FlexibleMargins = 45, FlexibleDimensions = 18, All = 63 }

    public enum UIViewContentMode { ScaleToFill, ScaleAspectFit, ScaleAspectFill, Redraw, Center, Top, Bottom, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight }

    public class UIView : UIResponder, IEnumerable<UIView>
    {
        readonly List<UIView> subviews = new List<UIView>();
        readonly List<UIGestureRecognizer> gestureRecognizers = new List<UIGestureRecognizer>();
        CGRect frame;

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
            set { Frame = new CGRect(frame.X, frame.Y, value.Width, value.Height); }
        }
        public virtual CGPoint Center
        {
            get => new CGPoint((double)frame.X + (double)frame.Width / 2, (double)frame.Y + (double)frame.Height / 2);
            set { frame.X = (nfloat)((double)value.X - (double)frame.Width / 2); frame.Y = (nfloat)((double)value.Y - (double)frame.Height / 2); }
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
        public virtual bool Opaque { get; set; }
        public virtual bool ClipsToBounds { get; set; }
        public virtual bool UserInteractionEnabled { get; set; } = true;
        public virtual bool MultipleTouchEnabled { get; set; }
        public virtual bool ExclusiveTouch { get; set; }
        public virtual nint Tag { get; set; }
        public virtual UIViewContentMode ContentMode { get; set; }
        public virtual UIViewAutoresizing AutoresizingMask { get; set; }
        public virtual bool AutosizesSubviews { get; set; } = true;
        public virtual bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;
        public virtual nfloat ContentScaleFactor { get; set; } = 2;
        public virtual UIEdgeInsets LayoutMargins { get; set; }
        public virtual CGSize IntrinsicContentSize => new CGSize(-1, -1);

        CALayer layer;
        public virtual CALayer Layer => layer ?? (layer = new CALayer());

        public UIGestureRecognizer[] GestureRecognizers
        {
            get => gestureRecognizers.ToArray();
            set { gestureRecognizers.Clear(); if (value != null) foreach (var g in value) AddGestureRecognizer(g); }
        }

        /// True while a redraw has been asked for and not done yet.
        public bool NeedsDisplay { get; private set; }

        public virtual void AddSubview(UIView view)
        {
            if (view == null) return;
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
            view.MovedToSuperview();
            SetNeedsLayout();
        }
        public void Add(UIView view) => AddSubview(view);
        public void AddSubviews(params UIView[] views) { foreach (var v in views) AddSubview(v); }
        public virtual void InsertSubview(UIView view, nint index)
        {
            view.RemoveFromSuperview();
            subviews.Insert(Math.Min((int)index, subviews.Count), view);
            view.Superview = this;
        }
        public virtual void InsertSubviewBelow(UIView view, UIView sibling) => InsertSubview(view, Math.Max(0, subviews.IndexOf(sibling)));
        public virtual void InsertSubviewAbove(UIView view, UIView sibling) => InsertSubview(view, subviews.IndexOf(sibling) + 1);
        public virtual void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }
        public virtual void BringSubviewToFront(UIView view) { if (subviews.Remove(view)) subviews.Add(view); }
        public virtual void SendSubviewToBack(UIView view) { if (subviews.Remove(view)) subviews.Insert(0, view); }
        public virtual UIView ViewWithTag(nint tag) => Tag == tag ? this : subviews.Select(s => s.ViewWithTag(tag)).FirstOrDefault(v => v != null);
        public virtual bool IsDescendantOfView(UIView view) => this == view || (Superview != null && Superview.IsDescendantOfView(view));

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
        /// True while a layout has been asked for and not done yet.
        public bool NeedsLayout { get; private set; } = true;
        public virtual void SetNeedsLayout() => NeedsLayout = true;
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
        public virtual void LayoutSubviews() { }
        public virtual void Draw(CGRect rect) { }
        public virtual void DrawRect(CGRect area, UIViewPrintFormatter formatter) => Draw(area);
        public virtual void MovedToSuperview() { }
        public virtual void MovedToWindow() { }
        public virtual void WillMoveToSuperview(UIView newsuper) { }
        public virtual void UpdateConstraints() { }
        public virtual bool EndEditing(bool force) { if (firstResponder is UIView v && v.IsDescendantOfView(this)) v.ResignFirstResponder(); return true; }

        /// Runs Draw on the bounds when a redraw was asked for, as the next screen update would.
        public void DisplayIfNeeded()
        {
            if (NeedsDisplay && !Hidden)
            {
                NeedsDisplay = false;
                UIGraphics.PushContext(new CGContext());
                try { Draw(Bounds); } finally { UIGraphics.PopContext(); }
            }
            foreach (var v in Subviews) v.DisplayIfNeeded();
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
                if (v is UIScrollView sv) { x -= (double)sv.ContentOffset.X; y -= (double)sv.ContentOffset.Y; }
            }
            if (this is UIScrollView me) { x += (double)me.ContentOffset.X; y += (double)me.ContentOffset.Y; }
            return new CGPoint(x, y);
        }
        public virtual CGPoint ConvertPointToView(CGPoint point, UIView toView)
        {
            var a = OriginInWindow();
            var b = toView?.OriginInWindow() ?? new CGPoint(0, 0);
            return new CGPoint((double)point.X + (double)a.X - (double)b.X, (double)point.Y + (double)a.Y - (double)b.Y);
        }
        public virtual CGPoint ConvertPointFromView(CGPoint point, UIView fromView) => fromView == null ? ConvertPointToView(point, null).Negate(point) : fromView.ConvertPointToView(point, this);
        public virtual CGRect ConvertRectToView(CGRect rect, UIView toView)
        {
            var p = ConvertPointToView(new CGPoint(rect.X, rect.Y), toView);
            return new CGRect(p.X, p.Y, rect.Width, rect.Height);
        }
        public virtual CGRect ConvertRectFromView(CGRect rect, UIView fromView)
        {
            var p = fromView != null ? fromView.ConvertPointToView(new CGPoint(rect.X, rect.Y), this)
                : new CGPoint((double)rect.X - (double)OriginInWindow().X, (double)rect.Y - (double)OriginInWindow().Y);
            return new CGRect(p.X, p.Y, rect.Width, rect.Height);
        }

        public static void PerformWithoutAnimation(Action actionsWithoutAnimation) => actionsWithoutAnimation();
        public static void Animate(double duration, Action animation) => animation();
        public static void Animate(double duration, Action animation, Action completion) { animation(); completion?.Invoke(); }
        public static void Animate(double duration, double delay, UIViewAnimationOptions options, Action animation, Action completion) { animation(); completion?.Invoke(); }
        public static void Transition(UIView withView, double duration, UIViewAnimationOptions options, Action animation, Action completion) { animation?.Invoke(); completion?.Invoke(); }

        public IEnumerator<UIView> GetEnumerator() => ((IEnumerable<UIView>)Subviews).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    static class PointHelpers
    {
        internal static CGPoint Negate(this CGPoint p, CGPoint point) => new CGPoint(2 * (double)point.X - (double)p.X, 2 * (double)point.Y - (double)p.Y);
    }

    [Flags]
    public enum UIViewAnimationOptions : ulong { LayoutSubviews = 1, AllowUserInteraction = 2, BeginFromCurrentState = 4, Repeat = 8, Autoreverse = 16, CurveEaseInOut = 0, CurveEaseIn = 65536, CurveEaseOut = 131072, CurveLinear = 196608, TransitionNone = 0, TransitionFlipFromLeft = 1048576, TransitionCrossDissolve = 5242880 }

    public class UIViewPrintFormatter : NSObject { }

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
        public nfloat WindowLevel { get; set; }
        public bool IsKeyWindow => UIApplication.SharedApplication.KeyWindow == this;

        public void MakeKeyWindow()
        {
            UIApplication.SharedApplication.AddWindow(this);
            UIApplication.SharedApplication.KeyWindow = this;
        }
        public void MakeKeyAndVisible()
        {
            Hidden = false;
            MakeKeyWindow();
        }
    }

    public class UIControl : UIView
    {
        public UIControl() { }
        public UIControl(CGRect frame) : base(frame) { }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Selected { get; set; }
        public virtual bool Highlighted { get; set; }
        public event EventHandler TouchUpInside;
        public event EventHandler ValueChanged;
        public event EventHandler TouchDown;
        public event EventHandler EditingChanged;
        public event EventHandler EditingDidBegin;
        public event EventHandler EditingDidEnd;

        /// Raises the event a touch or edit of this kind would raise.
        public void SendActionForControlEvents(UIControlEvent events)
        {
            if (events.HasFlag(UIControlEvent.TouchDown)) TouchDown?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.TouchUpInside)) TouchUpInside?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.ValueChanged)) ValueChanged?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.EditingChanged)) EditingChanged?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.EditingDidBegin)) EditingDidBegin?.Invoke(this, EventArgs.Empty);
            if (events.HasFlag(UIControlEvent.EditingDidEnd)) EditingDidEnd?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UISwitch : UIControl
    {
        public UISwitch() { }
        public UISwitch(CGRect frame) : base(frame) { }
        public virtual bool On { get; set; }
        public virtual UIColor OnTintColor { get; set; }
        public virtual UIColor ThumbTintColor { get; set; }
        public virtual void SetState(bool newState, bool animated) => On = newState;

        /// A user's flip: the state changes and ValueChanged fires.
        public void Toggle()
        {
            On = !On;
            SendActionForControlEvents(UIControlEvent.ValueChanged);
        }
    }

    public class UISlider : UIControl
    {
        float value;
        public UISlider() { }
        public UISlider(CGRect frame) : base(frame) { }
        public virtual float MinValue { get; set; }
        public virtual float MaxValue { get; set; } = 1;
        public virtual float Value { get => value; set => this.value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
        public virtual bool Continuous { get; set; } = true;
        public virtual UIColor MinimumTrackTintColor { get; set; }
        public virtual UIColor MaximumTrackTintColor { get; set; }
        public virtual UIColor ThumbTintColor { get; set; }
        public virtual void SetValue(float value, bool animated) => Value = value;

        /// A user's drag of the thumb: the value changes and ValueChanged fires.
        public void Slide(float value)
        {
            Value = value;
            SendActionForControlEvents(UIControlEvent.ValueChanged);
        }
    }

    [Flags]
    public enum UIControlEvent : ulong { TouchDown = 1, TouchDownRepeat = 2, TouchDragInside = 4, TouchDragOutside = 8, TouchDragEnter = 16, TouchDragExit = 32, TouchUpInside = 64, TouchUpOutside = 128, TouchCancel = 256, ValueChanged = 4096, PrimaryActionTriggered = 8192, EditingDidBegin = 65536, EditingChanged = 131072, EditingDidEnd = 262144, EditingDidEndOnExit = 524288 }

    [Flags]
    public enum UIControlState : ulong { Normal = 0, Highlighted = 1, Disabled = 2, Selected = 4, Focused = 8 }

    public enum UIButtonType { Custom, System, DetailDisclosure, InfoLight, InfoDark, ContactAdd, RoundedRect = 1 }

    public class UIButton : UIControl
    {
        readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string>();
        readonly Dictionary<UIControlState, NSAttributedString> attributedTitles = new Dictionary<UIControlState, NSAttributedString>();
        readonly Dictionary<UIControlState, UIImage> images = new Dictionary<UIControlState, UIImage>();
        readonly Dictionary<UIControlState, UIImage> backgroundImages = new Dictionary<UIControlState, UIImage>();
        readonly Dictionary<UIControlState, UIColor> titleColors = new Dictionary<UIControlState, UIColor>();

        public UIButton() { }
        public UIButton(CGRect frame) : base(frame) { }
        public UIButton(UIButtonType type) { ButtonType = type; }
        public static UIButton FromType(UIButtonType type) => new UIButton(type);

        public UIButtonType ButtonType { get; }
        public UILabel TitleLabel { get; } = new UILabel();
        public UIImageView ImageView { get; } = new UIImageView();
        public UIEdgeInsets ContentEdgeInsets { get; set; }
        public UIEdgeInsets ImageEdgeInsets { get; set; }
        public UIEdgeInsets TitleEdgeInsets { get; set; }
        public UIControlState State => (Highlighted ? UIControlState.Highlighted : 0) | (!Enabled ? UIControlState.Disabled : 0) | (Selected ? UIControlState.Selected : 0);

        static T For<T>(Dictionary<UIControlState, T> d, UIControlState s) => d.TryGetValue(s, out var v) ? v : d.TryGetValue(UIControlState.Normal, out v) ? v : default(T);

        public void SetTitle(string title, UIControlState forState) { titles[forState] = title; if (forState == UIControlState.Normal) TitleLabel.Text = title; }
        public string Title(UIControlState state) => For(titles, state);
        public string CurrentTitle => For(titles, State);
        public void SetAttributedTitle(NSAttributedString title, UIControlState state) { attributedTitles[state] = title; if (state == UIControlState.Normal) TitleLabel.AttributedText = title; }
        public NSAttributedString GetAttributedTitle(UIControlState state) => For(attributedTitles, state);
        public NSAttributedString CurrentAttributedTitle => For(attributedTitles, State);
        public void SetTitleColor(UIColor color, UIControlState state) => titleColors[state] = color;
        public UIColor TitleColor(UIControlState state) => For(titleColors, state);
        public void SetImage(UIImage image, UIControlState state) { images[state] = image; if (state == UIControlState.Normal) ImageView.Image = image; }
        public UIImage ImageForState(UIControlState state) => For(images, state);
        public UIImage CurrentImage => For(images, State);
        public void SetBackgroundImage(UIImage image, UIControlState forState) => backgroundImages[forState] = image;
        public UIImage BackgroundImageForState(UIControlState state) => For(backgroundImages, state);
        public UIImage CurrentBackgroundImage => For(backgroundImages, State);
    }

    public enum UITextAlignment { Left, Center, Right, Justified, Natural }
    public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

    public class UILabel : UIView
    {
        public UILabel() { }
        public UILabel(CGRect frame) : base(frame) { }
        string text;
        NSAttributedString attributedText;
        public virtual string Text { get => text ?? attributedText?.Value; set { text = value; attributedText = null; } }
        public virtual NSAttributedString AttributedText { get => attributedText ?? (text == null ? null : new NSAttributedString(text)); set { attributedText = value; text = value?.Value; } }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public virtual UIColor TextColor { get; set; } = UIColor.Black;
        public virtual UITextAlignment TextAlignment { get; set; }
        public virtual UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.TailTruncation;
        public virtual nint Lines { get; set; } = 1;
        public virtual bool AdjustsFontSizeToFitWidth { get; set; }
        public virtual nfloat MinimumScaleFactor { get; set; }
        public virtual UIColor HighlightedTextColor { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual nfloat PreferredMaxLayoutWidth { get; set; }
        public override CGSize SizeThatFits(CGSize size) => string.IsNullOrEmpty(Text) ? new CGSize(0, 0) : new NSString(Text).StringSize(Font);
        /// Draws the text in the rectangle: nothing is painted on this host.
        public virtual void DrawText(CGRect rect) { }
        public virtual CGRect TextRectForBounds(CGRect bounds, nint numberOfLines) => new CGRect(bounds.X, bounds.Y, SizeThatFits(bounds.Size).Width, SizeThatFits(bounds.Size).Height);
    }

    public class UIImageView : UIView
    {
        public UIImageView() { }
        public UIImageView(CGRect frame) : base(frame) { }
        public UIImageView(UIImage image) { Image = image; if (image != null) Frame = new CGRect(0, 0, image.Size.Width, image.Size.Height); }
        public virtual UIImage Image { get; set; }
        public virtual UIImage HighlightedImage { get; set; }
        public virtual UIImage[] AnimationImages { get; set; }
        public virtual double AnimationDuration { get; set; }
        public virtual nint AnimationRepeatCount { get; set; }
        public bool IsAnimating { get; private set; }
        public void StartAnimating() => IsAnimating = true;
        public void StopAnimating() => IsAnimating = false;
    }

    public class UIScrollView : UIView
    {
        public UIScrollView() { }
        public UIScrollView(CGRect frame) : base(frame) { }
        CGPoint contentOffset;
        public virtual CGSize ContentSize { get; set; }
        public virtual CGPoint ContentOffset { get => contentOffset; set { contentOffset = value; Scrolled?.Invoke(this, EventArgs.Empty); } }
        public virtual UIEdgeInsets ContentInset { get; set; }
        public virtual UIEdgeInsets ScrollIndicatorInsets { get; set; }
        public virtual bool PagingEnabled { get; set; }
        public virtual bool ScrollEnabled { get; set; } = true;
        public virtual bool Bounces { get; set; } = true;
        public virtual bool AlwaysBounceVertical { get; set; }
        public virtual bool AlwaysBounceHorizontal { get; set; }
        public virtual bool ShowsHorizontalScrollIndicator { get; set; } = true;
        public virtual bool ShowsVerticalScrollIndicator { get; set; } = true;
        public virtual bool DirectionalLockEnabled { get; set; }
        public virtual bool ScrollsToTop { get; set; } = true;
        public virtual bool DelaysContentTouches { get; set; } = true;
        public virtual bool CanCancelContentTouches { get; set; } = true;
        public virtual nfloat ZoomScale { get; set; } = 1;
        public virtual nfloat MinimumZoomScale { get; set; } = 1;
        public virtual nfloat MaximumZoomScale { get; set; } = 1;
        public virtual UIScrollViewDecelerationRate DecelerationRate { get; set; }
        public bool Dragging { get; set; }
        public bool Decelerating { get; set; }
        public override CGRect Bounds
        {
            get => new CGRect(contentOffset.X, contentOffset.Y, Frame.Width, Frame.Height);
            set { base.Bounds = value; contentOffset = new CGPoint(value.X, value.Y); }
        }

        public event EventHandler Scrolled;
        public event EventHandler DecelerationEnded;
        public event EventHandler DraggingStarted;
        public event EventHandler<DraggingEventArgs> DraggingEnded;
        public event EventHandler ScrollAnimationEnded;

        public virtual void SetContentOffset(CGPoint contentOffset, bool animated)
        {
            ContentOffset = contentOffset;
            if (animated) ScrollAnimationEnded?.Invoke(this, EventArgs.Empty);
        }
        public virtual void ScrollRectToVisible(CGRect rect, bool animated)
        {
            double x = (double)contentOffset.X, y = (double)contentOffset.Y;
            double w = (double)Frame.Width, h = (double)Frame.Height;
            if ((double)rect.X < x) x = (double)rect.X; else if ((double)rect.X + (double)rect.Width > x + w) x = (double)rect.X + (double)rect.Width - w;
            if ((double)rect.Y < y) y = (double)rect.Y; else if ((double)rect.Y + (double)rect.Height > y + h) y = (double)rect.Y + (double)rect.Height - h;
            SetContentOffset(new CGPoint(x, y), animated);
        }
        public void FlashScrollIndicators() { }

        /// Plays a user's drag that stops at the given offset: the drag and deceleration events fire in order.
        public void SimulateDrag(CGPoint offset)
        {
            Dragging = true;
            DraggingStarted?.Invoke(this, EventArgs.Empty);
            ContentOffset = offset;
            Dragging = false;
            DraggingEnded?.Invoke(this, new DraggingEventArgs(false));
            DecelerationEnded?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum UIScrollViewDecelerationRate { Normal, Fast }

    public class DraggingEventArgs : EventArgs
    {
        public DraggingEventArgs(bool decelerate) { Decelerate = decelerate; }
        public bool Decelerate { get; set; }
    }

    public enum UIKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, Url, NumberPad, PhonePad, NamePhonePad, EmailAddress, DecimalPad }
    public enum UIReturnKeyType { Default, Go, Google, Join, Next, Route, Search, Send, Yahoo, Done, EmergencyCall, Continue }
    public enum UITextAutocapitalizationType { None, Words, Sentences, AllCharacters }
    public enum UITextAutocorrectionType { Default, No, Yes }
    public enum UITextBorderStyle { None, Line, Bezel, RoundedRect }

    public delegate bool UITextFieldCondition(UITextField textField);

    public class UITextField : UIControl
    {
        public UITextField() { }
        public UITextField(CGRect frame) : base(frame) { }
        public virtual string Text { get; set; }
        public virtual string Placeholder { get; set; }
        public virtual NSAttributedString AttributedText { get; set; }
        public virtual NSAttributedString AttributedPlaceholder { get; set; }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public virtual UIColor TextColor { get; set; }
        public virtual UITextAlignment TextAlignment { get; set; }
        public virtual UITextBorderStyle BorderStyle { get; set; }
        public virtual UIView InputView { get; set; }
        public virtual UIView InputAccessoryView { get; set; }
        public virtual UIView LeftView { get; set; }
        public virtual UIView RightView { get; set; }
        public virtual UIKeyboardType KeyboardType { get; set; }
        public virtual UIReturnKeyType ReturnKeyType { get; set; }
        public virtual UITextAutocapitalizationType AutocapitalizationType { get; set; }
        public virtual UITextAutocorrectionType AutocorrectionType { get; set; }
        public virtual bool SecureTextEntry { get; set; }
        public virtual bool Editing => IsFirstResponder;
        public UITextFieldCondition ShouldReturn { get; set; }
        public UITextFieldCondition ShouldBeginEditing { get; set; }
        public UITextFieldCondition ShouldEndEditing { get; set; }
        public UITextFieldCondition ShouldClear { get; set; }
        public event EventHandler Started;
        public event EventHandler Ended;
        public override bool BecomeFirstResponder() { base.BecomeFirstResponder(); Started?.Invoke(this, EventArgs.Empty); return true; }
        public override bool ResignFirstResponder() { var was = IsFirstResponder; base.ResignFirstResponder(); if (was) Ended?.Invoke(this, EventArgs.Empty); return true; }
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
        public bool IsEmpty => Start.Offset == End.Offset;
    }

    public class UITextViewDelegate : NSObject
    {
        public virtual bool ShouldBeginEditing(UITextView textView) => true;
        public virtual bool ShouldEndEditing(UITextView textView) => true;
        public virtual void EditingStarted(UITextView textView) { }
        public virtual void EditingEnded(UITextView textView) { }
        public virtual void Changed(UITextView textView) { }
        public virtual void SelectionChanged(UITextView textView) { }
        public virtual bool ShouldChangeText(UITextView textView, NSRange range, string text) => true;
        public virtual void Scrolled(UIScrollView scrollView) { }
    }

    public class UITextView : UIScrollView
    {
        public UITextView() { }
        public UITextView(CGRect frame) : base(frame) { }
        string text = "";
        public virtual string Text { get => text; set { text = value ?? ""; } }
        public virtual NSAttributedString AttributedText { get => new NSAttributedString(text); set => text = value?.Value ?? ""; }
        public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize(12);
        public virtual UIColor TextColor { get; set; }
        public virtual UITextAlignment TextAlignment { get; set; }
        public virtual bool Editable { get; set; } = true;
        public virtual bool Selectable { get; set; } = true;
        public virtual NSRange SelectedRange { get; set; }
        public virtual UIEdgeInsets TextContainerInset { get; set; }
        public virtual UIView InputView { get; set; }
        public virtual UIView InputAccessoryView { get; set; }
        public virtual UIKeyboardType KeyboardType { get; set; }
        public virtual UIReturnKeyType ReturnKeyType { get; set; }
        public virtual UITextAutocapitalizationType AutocapitalizationType { get; set; }
        public virtual UITextAutocorrectionType AutocorrectionType { get; set; }
        public virtual UITextViewDelegate Delegate { get; set; }
        public virtual UITextRange SelectedTextRange { get; set; }
        public UITextPosition BeginningOfDocument => new UITextPosition(0);
        public UITextPosition EndOfDocument => new UITextPosition(text.Length);
        public UITextRange GetTextRange(UITextPosition fromPosition, UITextPosition toPosition) => new UITextRange(fromPosition, toPosition);
        public event EventHandler Changed;
        public event EventHandler Started;
        public event EventHandler Ended;

        /// Types text as a user would: the delegate may refuse it, then Changed fires.
        public void InsertText(string text)
        {
            if (Delegate != null && !Delegate.ShouldChangeText(this, new NSRange(this.text.Length, 0), text)) return;
            this.text += text;
            Delegate?.Changed(this);
            Changed?.Invoke(this, EventArgs.Empty);
        }
        public override bool BecomeFirstResponder()
        {
            if (Delegate != null && !Delegate.ShouldBeginEditing(this)) return false;
            base.BecomeFirstResponder();
            Delegate?.EditingStarted(this);
            Started?.Invoke(this, EventArgs.Empty);
            return true;
        }
        public override bool ResignFirstResponder()
        {
            var was = IsFirstResponder;
            base.ResignFirstResponder();
            if (was) { Delegate?.EditingEnded(this); Ended?.Invoke(this, EventArgs.Empty); }
            return true;
        }
    }

    public enum UIBarButtonItemStyle { Plain, Bordered, Done }
    public enum UIBarButtonSystemItem { Done, Cancel, Edit, Save, Add, FlexibleSpace, FixedSpace, Compose, Reply, Action, Organize, Bookmarks, Search, Refresh, Stop, Camera, Trash, Play, Pause, Rewind, FastForward, Undo, Redo }

    public class UIBarItem : NSObject
    {
        public virtual string Title { get; set; }
        public virtual UIImage Image { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual nint Tag { get; set; }
    }

    public class UIBarButtonItem : UIBarItem
    {
        readonly EventHandler handler;
        public UIBarButtonItem() { }
        public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler) { Title = title; Style = style; this.handler = handler; }
        public UIBarButtonItem(UIImage image, UIBarButtonItemStyle style, EventHandler handler) { Image = image; Style = style; this.handler = handler; }
        public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler) { SystemItem = systemItem; this.handler = handler; }
        public UIBarButtonItem(UIBarButtonSystemItem systemItem) { SystemItem = systemItem; }
        public UIBarButtonItem(UIView customView) { CustomView = customView; }
        public UIBarButtonSystemItem? SystemItem { get; }
        public UIBarButtonItemStyle Style { get; set; }
        public UIView CustomView { get; set; }
        public UIColor TintColor { get; set; }
        public nfloat Width { get; set; }
        public event EventHandler Clicked;

        /// Taps the item: its handler and Clicked run.
        public void Tap()
        {
            handler?.Invoke(this, EventArgs.Empty);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum UIBarStyle { Default, Black, BlackTranslucent = 2 }

    public class UIToolbar : UIView
    {
        public UIToolbar() { }
        public UIToolbar(CGRect frame) : base(frame) { }
        public virtual UIBarButtonItem[] Items { get; set; } = new UIBarButtonItem[0];
        public virtual UIBarStyle BarStyle { get; set; }
        public virtual bool Translucent { get; set; }
        public virtual UIColor BarTintColor { get; set; }
        public virtual void SetItems(UIBarButtonItem[] items, bool animated) => Items = items ?? new UIBarButtonItem[0];
        public override CGSize SizeThatFits(CGSize size) => new CGSize(size.Width, 44);
    }

    public class UIActivityIndicatorView : UIView
    {
        public UIActivityIndicatorView() { }
        public UIActivityIndicatorView(CGRect frame) : base(frame) { }
        public bool IsAnimating { get; private set; }
        public bool HidesWhenStopped { get; set; } = true;
        public UIColor Color { get; set; }
        public void StartAnimating() => IsAnimating = true;
        public void StopAnimating() => IsAnimating = false;
    }

    public class UIVisualEffectView : UIView { }
}
