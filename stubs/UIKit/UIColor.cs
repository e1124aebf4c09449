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

        public UIColor ColorWithAlpha(nfloat alpha) => new UIColor(r, g, b, (double)alpha);
        public CGColor CGColor => new CGColor((nfloat)r, (nfloat)g, (nfloat)b, (nfloat)a);

        public override bool IsEqual(NSObject other) => Equals(other);
        public override bool Equals(object obj) => obj is UIColor c && c.r == r && c.g == g && c.b == b && c.a == a;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();

        public static UIColor Black => new UIColor(0.0, 0.0, 0.0, 1.0);
        public static UIColor White => new UIColor(1.0, 1.0, 1.0, 1.0);
        public static UIColor Orange => new UIColor(1.0, 0.5, 0.0, 1.0);
        public static UIColor Clear => new UIColor(0.0, 0.0, 0.0, 0.0);
    }

    /// A font of a size; nothing is drawn, so regular and bold differ in name only.
    public class UIFont : NSObject
    {
        UIFont(nfloat size) { PointSize = size; }

        public nfloat PointSize { get; }
        public nfloat LineHeight => (nfloat)((double)PointSize * 1.2);
        /// UIKit's older name for the line height.
        public nfloat Leading => LineHeight;

        public static UIFont SystemFontOfSize(nfloat size) => new UIFont(size);
        public static UIFont BoldSystemFontOfSize(nfloat size) => new UIFont(size);
    }

    public class UIImage : NSObject
    {
        UIImage(CGSize size) { Size = size; }

        byte[] fileBytes;

        public CGSize Size { get; }

        /// No image is encoded on this host: an image read from a file hands back that file's bytes.
        public NSData AsJPEG() => fileBytes == null ? null : NSData.FromArray(fileBytes);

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
            var file = System.IO.File.ReadAllBytes(path);
            if (read < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return new UIImage(new CGSize(0, 0)) { fileBytes = file };
            int w = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            int h = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return new UIImage(new CGSize(w, h)) { fileBytes = file };
        }

        internal static UIImage OfSize(CGSize size) => new UIImage(size);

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

    public enum NSUnderlineStyle : long { Single = 1 }

    /// Text attributes kept in a dictionary under UIKit's attribute names.
    public class UIStringAttributes
    {
        static readonly NSString FontKey = new NSString("NSFont");
        static readonly NSString ForegroundColorKey = new NSString("NSColor");
        static readonly NSString ParagraphStyleKey = new NSString("NSParagraphStyle");
        static readonly NSString UnderlineStyleKey = new NSString("NSUnderline");
        static readonly NSString StrikethroughStyleKey = new NSString("NSStrikethrough");

        public NSMutableDictionary Dictionary { get; } = new NSMutableDictionary();

        T Get<T>(NSString key) where T : NSObject => Dictionary[key] as T;
        void Set(NSString key, NSObject value) => Dictionary.SetValueForKey(value, key);
        void SetStyle(NSString key, NSUnderlineStyle? value) => Set(key, value.HasValue ? new NSNumber((int)value.Value) : null);

        public UIFont Font { get => Get<UIFont>(FontKey); set => Set(FontKey, value); }
        public UIColor ForegroundColor { get => Get<UIColor>(ForegroundColorKey); set => Set(ForegroundColorKey, value); }
        public NSParagraphStyle ParagraphStyle { get => Get<NSParagraphStyle>(ParagraphStyleKey); set => Set(ParagraphStyleKey, value); }
        /// <summary>
        /// Underline and strikethrough can only be set here, while Xamarin.iOS's UIStringAttributes
        /// reads them back as well.
        /// </summary>
        public NSUnderlineStyle? UnderlineStyle { set => SetStyle(UnderlineStyleKey, value); }
        public NSUnderlineStyle? StrikethroughStyle { set => SetStyle(StrikethroughStyleKey, value); }
    }

    public class NSParagraphStyle : NSObject
    {
        /// <summary>
        /// Both paragraph style classes take new values here, while in UIKit only
        /// NSMutableParagraphStyle can be changed after it is made.
        /// </summary>
        public virtual UITextAlignment Alignment { get; set; } = UITextAlignment.Natural;
        public virtual UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.WordWrap;
    }

    public class NSMutableParagraphStyle : NSParagraphStyle { }

    public class NSStringDrawingContext : NSObject { }

    /// The general pasteboard, kept in memory: the last string copied.
    public class UIPasteboard : NSObject
    {
        static UIPasteboard general;
        public static UIPasteboard General => general ?? (general = new UIPasteboard());

        public string String { get; set; }
    }
}
