// Stands in for UIKit's colours, fonts, images, the graphics context stack, string attributes,
// paragraph styles and the pasteboard. Colours keep real RGBA components; drawing draws nothing.
using System;
using System.Collections.Generic;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public class UIColor : NSObject
    {
        readonly double r, g, b, a;

        public UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) : this((double)red, (double)green, (double)blue, (double)alpha) { }
        UIColor(double red, double green, double blue, double alpha)
        {
            r = Clamp(red); g = Clamp(green); b = Clamp(blue); a = Clamp(alpha);
        }
        static double Clamp(double v) => Math.Max(0.0, Math.Min(1.0, v));

        public static UIColor FromRGB(nfloat red, nfloat green, nfloat blue) => new UIColor(red, green, blue, 1);
        public static UIColor FromRGB(int red, int green, int blue) => new UIColor(red / 255.0, green / 255.0, blue / 255.0, 1.0);
        public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);
        public static UIColor FromRGBA(int red, int green, int blue, int alpha) => new UIColor(red / 255.0, green / 255.0, blue / 255.0, alpha / 255.0);
        public static UIColor FromWhiteAlpha(nfloat white, nfloat alpha) => new UIColor(white, white, white, alpha);

        /// Hue, saturation and brightness (each 0..1) turned into RGB.
        public static UIColor FromHSBA(nfloat hue, nfloat saturation, nfloat brightness, nfloat alpha)
        {
            double h = ((double)hue % 1.0 + 1.0) % 1.0 * 6.0, s = Clamp((double)saturation), v = Clamp((double)brightness);
            int i = (int)Math.Floor(h);
            double f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            switch (i % 6)
            {
                case 0: return new UIColor(v, t, p, (double)alpha);
                case 1: return new UIColor(q, v, p, (double)alpha);
                case 2: return new UIColor(p, v, t, (double)alpha);
                case 3: return new UIColor(p, q, v, (double)alpha);
                case 4: return new UIColor(t, p, v, (double)alpha);
                default: return new UIColor(v, p, q, (double)alpha);
            }
        }

        public void GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha)
        {
            red = (nfloat)r; green = (nfloat)g; blue = (nfloat)b; alpha = (nfloat)a;
        }

        public UIColor ColorWithAlpha(nfloat alpha) => new UIColor(r, g, b, (double)alpha);
        public CGColor CGColor => new CGColor((nfloat)r, (nfloat)g, (nfloat)b, (nfloat)a);

        public override bool IsEqual(NSObject other) => Equals(other);
        public override bool Equals(object obj) => obj is UIColor c && c.r == r && c.g == g && c.b == b && c.a == a;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public override string ToString() => $"UIColor(R={r:0.###}, G={g:0.###}, B={b:0.###}, A={a:0.###})";

        public static UIColor Black => new UIColor(0.0, 0.0, 0.0, 1.0);
        public static UIColor White => new UIColor(1.0, 1.0, 1.0, 1.0);
        public static UIColor Orange => new UIColor(1.0, 0.5, 0.0, 1.0);
        public static UIColor Clear => new UIColor(0.0, 0.0, 0.0, 0.0);
        public static UIColor DarkText => new UIColor(0.0, 0.0, 0.0, 1.0);
    }

    public class UIFont : NSObject
    {
        UIFont(string name, nfloat size) { Name = name; PointSize = size; }

        public string Name { get; }
        public nfloat PointSize { get; }
        public nfloat LineHeight => (nfloat)((double)PointSize * 1.2);
        /// UIKit's older name for the line height.
        public nfloat Leading => LineHeight;

        public static UIFont SystemFontOfSize(nfloat size) => new UIFont(".SFUI-Regular", size);
        public static UIFont BoldSystemFontOfSize(nfloat size) => new UIFont(".SFUI-Bold", size);
        /// The named font; null for no name, as UIKit answers for a font it does not have.
        public static UIFont FromName(string name, nfloat size) => string.IsNullOrEmpty(name) ? null : new UIFont(name, size);

        public override bool Equals(object obj) => obj is UIFont f && f.Name == Name && (double)f.PointSize == (double)PointSize;
        public override int GetHashCode() => (Name, (double)PointSize).GetHashCode();
        public override string ToString() => $"{Name} {(double)PointSize}pt";
    }

    public class UIImage : NSObject
    {
        UIImage(string name, CGSize size) { Name = name; Size = size; }

        public string Name { get; }
        public CGSize Size { get; }

        /// An image file from the app's folder; null when it is not there, as UIKit answers for a missing resource.
        public static UIImage FromBundle(string name) => string.IsNullOrEmpty(name) ? null : FromFile(System.IO.Path.Combine(AppContext.BaseDirectory, name));

        /// The image file at the path (relative to the app's folder); its size is read from a PNG header, else zero.
        public static UIImage FromFile(string filename)
        {
            if (string.IsNullOrEmpty(filename)) return null;
            var path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(AppContext.BaseDirectory, filename);
            if (!System.IO.File.Exists(path)) return null;
            var bytes = new byte[24];
            int read;
            using (var f = System.IO.File.OpenRead(path)) read = f.Read(bytes, 0, 24);
            if (read < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return new UIImage(filename, new CGSize(0, 0));
            int w = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            int h = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return new UIImage(filename, new CGSize(w, h));
        }

        internal static UIImage OfSize(CGSize size) => new UIImage(null, size);

        public void Draw(CGRect rect) { }
        public void DrawInRect(CGRect rect) { }
    }

    /// The stack of current drawing contexts; an image context makes a blank image of the size it was begun with.
    public static class UIGraphics
    {
        [ThreadStatic] static Stack<CGContext> contexts;
        [ThreadStatic] static Stack<CGSize> imageSizes;
        static Stack<CGContext> Contexts => contexts ?? (contexts = new Stack<CGContext>());
        static Stack<CGSize> ImageSizes => imageSizes ?? (imageSizes = new Stack<CGSize>());

        public static CGContext GetCurrentContext() => Contexts.Count == 0 ? null : Contexts.Peek();
        public static void PushContext(CGContext ctx) => Contexts.Push(ctx);
        public static void PopContext() { if (Contexts.Count > 0) Contexts.Pop(); }

        public static void BeginImageContextWithOptions(CGSize size, bool opaque, nfloat scale)
        {
            ImageSizes.Push(size);
            PushContext(new CGContext());
        }
        public static UIImage GetImageFromCurrentImageContext() => ImageSizes.Count == 0 ? null : UIImage.OfSize(ImageSizes.Peek());
        public static void EndImageContext()
        {
            if (ImageSizes.Count == 0) return;
            ImageSizes.Pop();
            PopContext();
        }
    }

    /// Attribute names; each is an NSString, so a key goes wherever a dictionary key goes.
    public class UIStringAttributeKey : NSString
    {
        UIStringAttributeKey(string name) : base(name) { }
        public static readonly UIStringAttributeKey Font = new UIStringAttributeKey("NSFont");
        public static readonly UIStringAttributeKey ForegroundColor = new UIStringAttributeKey("NSColor");
        public static readonly UIStringAttributeKey BackgroundColor = new UIStringAttributeKey("NSBackgroundColor");
        public static readonly UIStringAttributeKey StrokeColor = new UIStringAttributeKey("NSStrokeColor");
        public static readonly UIStringAttributeKey StrokeWidth = new UIStringAttributeKey("NSStrokeWidth");
        public static readonly UIStringAttributeKey Ligature = new UIStringAttributeKey("NSLigature");
        public static readonly UIStringAttributeKey KerningAdjustment = new UIStringAttributeKey("NSKern");
        public static readonly UIStringAttributeKey TextEffect = new UIStringAttributeKey("NSTextEffect");
        public static readonly UIStringAttributeKey BaselineOffset = new UIStringAttributeKey("NSBaselineOffset");
        public static readonly UIStringAttributeKey Link = new UIStringAttributeKey("NSLink");
        public static readonly UIStringAttributeKey ParagraphStyle = new UIStringAttributeKey("NSParagraphStyle");
        public static readonly UIStringAttributeKey UnderlineStyle = new UIStringAttributeKey("NSUnderline");
        public static readonly UIStringAttributeKey UnderlineColor = new UIStringAttributeKey("NSUnderlineColor");
        public static readonly UIStringAttributeKey StrikethroughStyle = new UIStringAttributeKey("NSStrikethrough");
        public static readonly UIStringAttributeKey StrikethroughColor = new UIStringAttributeKey("NSStrikethroughColor");
    }

    [Flags]
    public enum NSUnderlineStyle : long { None = 0, Single = 1, Thick = 2, Double = 9 }

    /// Text attributes kept in a dictionary under UIKit's attribute names.
    public class UIStringAttributes
    {
        public NSMutableDictionary Dictionary { get; } = new NSMutableDictionary();

        T Get<T>(NSString key) where T : NSObject => Dictionary[key] as T;
        void Set(NSString key, NSObject value) => Dictionary.SetValueForKey(value, key);
        NSUnderlineStyle? GetStyle(NSString key) => Dictionary[key] is NSNumber n ? (NSUnderlineStyle?)n.Int32Value : null;
        void SetStyle(NSString key, NSUnderlineStyle? value) => Set(key, value.HasValue ? new NSNumber((int)value.Value) : null);

        public UIFont Font { get => Get<UIFont>(UIStringAttributeKey.Font); set => Set(UIStringAttributeKey.Font, value); }
        public UIColor ForegroundColor { get => Get<UIColor>(UIStringAttributeKey.ForegroundColor); set => Set(UIStringAttributeKey.ForegroundColor, value); }
        public NSParagraphStyle ParagraphStyle { get => Get<NSParagraphStyle>(UIStringAttributeKey.ParagraphStyle); set => Set(UIStringAttributeKey.ParagraphStyle, value); }
        public NSUnderlineStyle? UnderlineStyle { get => GetStyle(UIStringAttributeKey.UnderlineStyle); set => SetStyle(UIStringAttributeKey.UnderlineStyle, value); }
        public NSUnderlineStyle? StrikethroughStyle { get => GetStyle(UIStringAttributeKey.StrikethroughStyle); set => SetStyle(UIStringAttributeKey.StrikethroughStyle, value); }
    }

    public class NSParagraphStyle : NSObject
    {
        public virtual UITextAlignment Alignment { get; set; } = UITextAlignment.Natural;
        public virtual UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.WordWrap;
    }

    public class NSMutableParagraphStyle : NSParagraphStyle { }

    public class NSStringDrawingContext : NSObject { }

    /// The general pasteboard, kept in memory: the last string or image copied.
    public class UIPasteboard : NSObject
    {
        static UIPasteboard general;
        public static UIPasteboard General => general ?? (general = new UIPasteboard());

        object content;
        public string String { get => content as string; set => content = value; }
        public UIImage Image { get => content as UIImage; set => content = value; }
    }

    public class UIMenuItem : NSObject
    {
        public UIMenuItem(string title, ObjCRuntime.Selector action) { Title = title; Action = action; }
        public string Title { get; }
        public ObjCRuntime.Selector Action { get; }
    }

    /// The edit menu: it records its items, where it points and whether it is shown.
    public class UIMenuController : NSObject
    {
        static UIMenuController shared;
        public static UIMenuController SharedMenuController => shared ?? (shared = new UIMenuController());
        public UIMenuItem[] MenuItems { get; set; }
        public bool MenuVisible { get; private set; }
        public CGRect TargetRect { get; private set; }
        public UIView TargetView { get; private set; }
        public void SetTargetRect(CGRect targetRect, UIView targetView) { TargetRect = targetRect; TargetView = targetView; }
        public void SetMenuVisible(bool visible, bool animated) => MenuVisible = visible;
    }
}
