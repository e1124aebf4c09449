// Stands in for UIKit's colours, fonts, images, the graphics context stack, string attributes,
// paragraph styles, string drawing/measuring and the pasteboard. Colours keep real RGBA components;
// drawing draws nothing; text is measured from the font's point size and the character count.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public class UIColor : NSObject
    {
        readonly nfloat r, g, b, a;

        public UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha)
        {
            r = Clamp(red); g = Clamp(green); b = Clamp(blue); a = Clamp(alpha);
        }
        public UIColor(nfloat white, nfloat alpha) : this(white, white, white, alpha) { }
        static UIColor C(double red, double green, double blue, double alpha) => new UIColor((nfloat)red, (nfloat)green, (nfloat)blue, (nfloat)alpha);
        static UIColor W(double white, double alpha) => new UIColor((nfloat)white, (nfloat)alpha);
        public UIColor(CGColor color) : this(Comp(color, 0), Comp(color, 1), Comp(color, 2), Comp(color, 3)) { }

        static nfloat Clamp(nfloat v) => (nfloat)Math.Max(0.0, Math.Min(1.0, (double)v));
        static double Clamp(double v) => Math.Max(0.0, Math.Min(1.0, v));
        static nfloat Comp(CGColor c, int i)
        {
            var comps = c?.Components;
            if (comps == null || comps.Length == 0) return 0;
            if (comps.Length == 2) return i < 3 ? comps[0] : comps[1];
            return i < comps.Length ? comps[i] : (nfloat)1;
        }

        public static UIColor FromRGB(nfloat red, nfloat green, nfloat blue) => new UIColor(red, green, blue, 1);
        public static UIColor FromRGB(int red, int green, int blue) => C(red / 255.0, green / 255.0, blue / 255.0, 1);
        public static UIColor FromRGB(byte red, byte green, byte blue) => FromRGB((int)red, (int)green, (int)blue);
        public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);
        public static UIColor FromRGBA(int red, int green, int blue, int alpha) => C(red / 255.0, green / 255.0, blue / 255.0, alpha / 255.0);
        public static UIColor FromRGBA(byte red, byte green, byte blue, byte alpha) => FromRGBA((int)red, (int)green, (int)blue, (int)alpha);
        public static UIColor FromWhiteAlpha(nfloat white, nfloat alpha) => new UIColor(white, alpha);
        public static UIColor FromCGColor(CGColor color) => new UIColor(color);
        public static UIColor FromPatternImage(UIImage image) => new UIColor(0, 0, 0, 1) { PatternImage = image };

        /// Hue, saturation and brightness (all 0..1) turned into RGB.
        public static UIColor FromHSBA(nfloat hue, nfloat saturation, nfloat brightness, nfloat alpha)
        {
            double h = ((double)hue % 1.0 + 1.0) % 1.0 * 6.0, s = Clamp((double)saturation), v = Clamp((double)brightness);
            int i = (int)Math.Floor(h);
            double f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            switch (i % 6)
            {
                case 0: return C(v, t, p, alpha);
                case 1: return C(q, v, p, alpha);
                case 2: return C(p, v, t, alpha);
                case 3: return C(p, q, v, alpha);
                case 4: return C(t, p, v, alpha);
                default: return C(v, p, q, alpha);
            }
        }
        public static UIColor FromHSB(nfloat hue, nfloat saturation, nfloat brightness) => FromHSBA(hue, saturation, brightness, 1);

        public UIImage PatternImage { get; private set; }

        public void GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha)
        {
            red = r; green = g; blue = b; alpha = a;
        }
        public bool GetWhite(out nfloat white, out nfloat alpha)
        {
            white = (nfloat)(((double)r + (double)g + (double)b) / 3); alpha = a;
            return (double)r == (double)g && (double)g == (double)b;
        }
        public void GetHSBA(out nfloat hue, out nfloat saturation, out nfloat brightness, out nfloat alpha)
        {
            double rr = r, gg = g, bb = b;
            double max = Math.Max(rr, Math.Max(gg, bb)), min = Math.Min(rr, Math.Min(gg, bb)), d = max - min;
            double h = 0;
            if (d > 0)
            {
                if (max == rr) h = ((gg - bb) / d) % 6;
                else if (max == gg) h = (bb - rr) / d + 2;
                else h = (rr - gg) / d + 4;
                h /= 6; if (h < 0) h += 1;
            }
            hue = (nfloat)h; saturation = (nfloat)(max == 0 ? 0 : d / max); brightness = (nfloat)max; alpha = a;
        }

        public UIColor ColorWithAlpha(nfloat alpha) => new UIColor(r, g, b, alpha);
        public CGColor CGColor => new CGColor(r, g, b, a);
        public void SetFill() => UIGraphics.GetCurrentContext()?.SetFillColor(CGColor);
        public void SetStroke() => UIGraphics.GetCurrentContext()?.SetStrokeColor(CGColor);
        public void SetColor() { SetFill(); SetStroke(); }

        public override bool IsEqual(NSObject other) => Equals(other);
        public override bool Equals(object obj) => obj is UIColor c && (double)c.r == (double)r && (double)c.g == (double)g && (double)c.b == (double)b && (double)c.a == (double)a && c.PatternImage == PatternImage;
        public override int GetHashCode() => ((double)r, (double)g, (double)b, (double)a).GetHashCode();
        public override string ToString() => $"UIColor(R={(double)r:0.###}, G={(double)g:0.###}, B={(double)b:0.###}, A={(double)a:0.###})";
        public override string Description => ToString();

        public static UIColor Black => W(0, 1);
        public static UIColor DarkGray => W(1.0 / 3, 1);
        public static UIColor LightGray => W(2.0 / 3, 1);
        public static UIColor White => W(1, 1);
        public static UIColor Gray => W(0.5, 1);
        public static UIColor Red => C(1, 0, 0, 1);
        public static UIColor Green => C(0, 1, 0, 1);
        public static UIColor Blue => C(0, 0, 1, 1);
        public static UIColor Cyan => C(0, 1, 1, 1);
        public static UIColor Yellow => C(1, 1, 0, 1);
        public static UIColor Magenta => C(1, 0, 1, 1);
        public static UIColor Orange => C(1, 0.5, 0, 1);
        public static UIColor Purple => C(0.5, 0, 0.5, 1);
        public static UIColor Brown => C(0.6, 0.4, 0.2, 1);
        public static UIColor Clear => W(0, 0);
        public static UIColor DarkText => W(0, 1);
        public static UIColor LightText => W(1, 0.6);
        public static UIColor GroupTableViewBackgroundColor => C(0.94, 0.94, 0.96, 1);
        public static UIColor SystemBackgroundColor => White;
        public static UIColor LabelColor => Black;
        public static UIColor SystemBlueColor => C(0, 122 / 255.0, 1, 1);
        public static UIColor SystemRedColor => C(1, 59 / 255.0, 48 / 255.0, 1);
        public static UIColor SystemGrayColor => C(142 / 255.0, 142 / 255.0, 147 / 255.0, 1);
    }

    public enum UIFontWeight { UltraLight, Thin, Light, Regular, Medium, Semibold, Bold, Heavy, Black }

    public class UIFont : NSObject
    {
        UIFont(string name, string family, nfloat size) { Name = name; FamilyName = family; PointSize = size; }

        public string Name { get; }
        public string FamilyName { get; }
        public nfloat PointSize { get; }
        public nfloat LineHeight => (nfloat)((double)PointSize * 1.2);
        public nfloat Ascender => (nfloat)((double)PointSize * 0.95);
        public nfloat Descender => (nfloat)(-(double)PointSize * 0.25);
        public nfloat CapHeight => (nfloat)((double)PointSize * 0.7);
        public nfloat XHeight => (nfloat)((double)PointSize * 0.5);
        public nfloat Leading => 0;

        public static UIFont SystemFontOfSize(nfloat size) => new UIFont(".SFUI-Regular", ".SF UI", size);
        public static UIFont SystemFontOfSize(nfloat size, UIFontWeight weight) => new UIFont(".SFUI-" + weight, ".SF UI", size);
        public static UIFont BoldSystemFontOfSize(nfloat size) => new UIFont(".SFUI-Bold", ".SF UI", size);
        public static UIFont ItalicSystemFontOfSize(nfloat size) => new UIFont(".SFUI-Italic", ".SF UI", size);
        public static UIFont FromName(string name, nfloat size) => string.IsNullOrEmpty(name) ? null : new UIFont(name, name.Split('-')[0], size);
        public static nfloat SystemFontSize => 14;
        public static nfloat LabelFontSize => 17;
        public static nfloat ButtonFontSize => 18;
        public static nfloat SmallSystemFontSize => 12;
        public static UIFont PreferredBody => SystemFontOfSize(17);
        public static UIFont PreferredHeadline => BoldSystemFontOfSize(17);
        public static UIFont PreferredCaption1 => SystemFontOfSize(12);
        public static UIFont PreferredSubheadline => SystemFontOfSize(15);
        public static UIFont PreferredFootnote => SystemFontOfSize(13);

        public UIFont WithSize(nfloat size) => new UIFont(Name, FamilyName, size);
        public override bool Equals(object obj) => obj is UIFont f && f.Name == Name && (double)f.PointSize == (double)PointSize;
        public override int GetHashCode() => (Name, (double)PointSize).GetHashCode();
        public override string ToString() => $"{Name} {(double)PointSize}pt";

        /// Size of text in this font: half an em per character, 1.2 em per line.
        internal CGSize Measure(string text, double maxWidth = double.MaxValue)
        {
            if (string.IsNullOrEmpty(text)) return new CGSize(0, 0);
            double charW = (double)PointSize * 0.5, lineH = (double)LineHeight, w = 0, lines = 0;
            foreach (var line in text.Split('\n'))
            {
                double lw = line.Length * charW;
                if (lw > maxWidth && maxWidth > 0) { lines += Math.Ceiling(lw / maxWidth); w = maxWidth; }
                else { lines++; w = Math.Max(w, lw); }
            }
            return new CGSize(w, lines * lineH);
        }
    }

    public enum UIImageOrientation { Up, Down, Left, Right, UpMirrored, DownMirrored, LeftMirrored, RightMirrored }
    public enum UIImageRenderingMode { Automatic, AlwaysOriginal, AlwaysTemplate }

    public class UIImage : NSObject
    {
        public UIImage() { }
        public UIImage(string filename) : this(filename, new CGSize(0, 0), 1) { }
        UIImage(string name, CGSize size, nfloat scale) { Name = name; Size = size; CurrentScale = scale; }
        public UIImage(NSData data) { Data = data; }

        public string Name { get; private set; }
        public NSData Data { get; private set; }
        public CGSize Size { get; private set; }
        public nfloat CurrentScale { get; private set; } = 1;
        public UIImageOrientation Orientation { get; private set; }
        public UIImageRenderingMode RenderingMode { get; private set; }
        public UIImage[] Images { get; private set; }
        public double Duration { get; private set; }

        static readonly List<string> searchFolders = new List<string> { AppContext.BaseDirectory, Environment.CurrentDirectory };

        /// An image file from the app's folder; null when it is not there (as UIKit answers for a missing resource).
        public static UIImage FromBundle(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (var folder in searchFolders)
            {
                var path = System.IO.Path.Combine(folder, name);
                if (System.IO.File.Exists(path)) return FromFile(path);
                foreach (var ext in new[] { ".png", "@2x.png", "@3x.png" })
                    if (System.IO.File.Exists(path + ext)) return FromFile(path + ext);
            }
            return null;
        }
        public static UIImage FromFile(string filename)
        {
            if (string.IsNullOrEmpty(filename)) return null;
            var path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(AppContext.BaseDirectory, filename);
            if (!System.IO.File.Exists(path)) return null;
            var size = ReadPngSize(path);
            var scale = path.Contains("@3x") ? 3 : path.Contains("@2x") ? 2 : 1;
            return new UIImage(filename, new CGSize((double)size.Width / scale, (double)size.Height / scale), scale);
        }
        public static UIImage LoadFromData(NSData data) => data == null ? null : new UIImage(data);
        public static UIImage LoadFromData(NSData data, nfloat scale) => data == null ? null : new UIImage(data) { CurrentScale = scale };
        public static UIImage CreateAnimatedImage(UIImage[] images, double duration) =>
            new UIImage { Images = images, Duration = duration, Size = images?.FirstOrDefault()?.Size ?? new CGSize(0, 0) };

        /// Width and height from a PNG header; zero for other formats.
        static CGSize ReadPngSize(string path)
        {
            try
            {
                var bytes = new byte[24];
                using (var f = System.IO.File.OpenRead(path))
                    if (f.Read(bytes, 0, 24) < 24) return new CGSize(0, 0);
                if (bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return new CGSize(0, 0);
                int w = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
                int h = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
                return new CGSize(w, h);
            }
            catch (System.IO.IOException) { return new CGSize(0, 0); }
        }

        public UIImage ImageWithRenderingMode(UIImageRenderingMode mode) =>
            new UIImage(Name, Size, CurrentScale) { Data = Data, Orientation = Orientation, RenderingMode = mode };
        public UIImage Scale(CGSize newSize) => new UIImage(Name, newSize, CurrentScale) { Data = Data };
        public UIImage Scale(CGSize newSize, nfloat scaleFactor) => new UIImage(Name, newSize, scaleFactor) { Data = Data };

        public void Draw(CGRect rect) { }
        public void Draw(CGPoint point) { }
        public void DrawInRect(CGRect rect) => Draw(rect);
        public void DrawAsPatternInRect(CGRect rect) { }
    }

    /// The stack of current drawing contexts; an image context records the size it was begun with.
    public static class UIGraphics
    {
        [ThreadStatic] static Stack<CGContext> contexts;
        [ThreadStatic] static Stack<CGSize> imageSizes;
        static Stack<CGContext> Contexts => contexts ?? (contexts = new Stack<CGContext>());
        static Stack<CGSize> ImageSizes => imageSizes ?? (imageSizes = new Stack<CGSize>());

        public static CGContext GetCurrentContext() => Contexts.Count == 0 ? null : Contexts.Peek();
        public static void PushContext(CGContext ctx) => Contexts.Push(ctx);
        public static void PopContext() { if (Contexts.Count > 0) Contexts.Pop(); }

        public static void BeginImageContext(CGSize size) => BeginImageContextWithOptions(size, false, 1);
        public static void BeginImageContextWithOptions(CGSize size, bool opaque, nfloat scale)
        {
            ImageSizes.Push(size);
            PushContext(new CGContext());
        }
        public static UIImage GetImageFromCurrentImageContext() => ImageSizes.Count == 0 ? null : UIImage.CreateAnimatedImage(new UIImage[0], 0).Scale(ImageSizes.Peek());
        public static void EndImageContext()
        {
            if (ImageSizes.Count == 0) return;
            ImageSizes.Pop();
            PopContext();
        }
        public static void RectFill(CGRect rect) { }
    }

    /// Attribute names; each is an NSString, so a key can be passed wherever a dictionary key goes.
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
        public static readonly UIStringAttributeKey Shadow = new UIStringAttributeKey("NSShadow");
        public static readonly UIStringAttributeKey Obliqueness = new UIStringAttributeKey("NSObliqueness");
        public static readonly UIStringAttributeKey Expansion = new UIStringAttributeKey("NSExpansion");
        public static readonly UIStringAttributeKey Attachment = new UIStringAttributeKey("NSAttachment");
    }

    [Flags]
    public enum NSUnderlineStyle : long { None = 0, Single = 1, Thick = 2, Double = 9, PatternDot = 256, PatternDash = 512, ByWord = 32768 }

    /// Text attributes kept in a dictionary under UIKit's attribute names.
    public class UIStringAttributes
    {
        public UIStringAttributes() : this(new NSMutableDictionary()) { }
        public UIStringAttributes(NSDictionary dictionary) { Dictionary = dictionary as NSMutableDictionary ?? Copy(dictionary); }

        static NSMutableDictionary Copy(NSDictionary d)
        {
            var m = new NSMutableDictionary();
            if (d != null) foreach (var k in d.Keys) m[k] = d[k];
            return m;
        }

        public NSMutableDictionary Dictionary { get; }

        T Get<T>(NSString key) where T : NSObject => Dictionary[key] as T;
        void Set(NSString key, NSObject value) { if (value == null) Dictionary.Remove(key); else Dictionary[key] = value; }
        nint? GetInt(NSString key) => Dictionary[key] is NSNumber n ? (nint?)(nint)n.Int64Value : null;
        void SetInt(NSString key, long? value) => Set(key, value.HasValue ? new NSNumber(value.Value) : null);
        float? GetFloat(NSString key) => Dictionary[key] is NSNumber n ? (float?)n.FloatValue : null;
        void SetFloat(NSString key, float? value) => Set(key, value.HasValue ? new NSNumber(value.Value) : null);

        public UIFont Font { get => Get<UIFont>(UIStringAttributeKey.Font); set => Set(UIStringAttributeKey.Font, value); }
        public UIColor ForegroundColor { get => Get<UIColor>(UIStringAttributeKey.ForegroundColor); set => Set(UIStringAttributeKey.ForegroundColor, value); }
        public UIColor BackgroundColor { get => Get<UIColor>(UIStringAttributeKey.BackgroundColor); set => Set(UIStringAttributeKey.BackgroundColor, value); }
        public UIColor StrokeColor { get => Get<UIColor>(UIStringAttributeKey.StrokeColor); set => Set(UIStringAttributeKey.StrokeColor, value); }
        public UIColor UnderlineColor { get => Get<UIColor>(UIStringAttributeKey.UnderlineColor); set => Set(UIStringAttributeKey.UnderlineColor, value); }
        public UIColor StrikethroughColor { get => Get<UIColor>(UIStringAttributeKey.StrikethroughColor); set => Set(UIStringAttributeKey.StrikethroughColor, value); }
        public NSParagraphStyle ParagraphStyle { get => Get<NSParagraphStyle>(UIStringAttributeKey.ParagraphStyle); set => Set(UIStringAttributeKey.ParagraphStyle, value); }
        public NSUrl Link { get => Get<NSUrl>(UIStringAttributeKey.Link); set => Set(UIStringAttributeKey.Link, value); }
        public float? StrokeWidth { get => GetFloat(UIStringAttributeKey.StrokeWidth); set => SetFloat(UIStringAttributeKey.StrokeWidth, value); }
        public float? KerningAdjustment { get => GetFloat(UIStringAttributeKey.KerningAdjustment); set => SetFloat(UIStringAttributeKey.KerningAdjustment, value); }
        public float? BaselineOffset { get => GetFloat(UIStringAttributeKey.BaselineOffset); set => SetFloat(UIStringAttributeKey.BaselineOffset, value); }
        public nint? Ligature { get => GetInt(UIStringAttributeKey.Ligature); set => SetInt(UIStringAttributeKey.Ligature, value); }
        public NSUnderlineStyle? UnderlineStyle { get => (NSUnderlineStyle?)GetInt(UIStringAttributeKey.UnderlineStyle); set => SetInt(UIStringAttributeKey.UnderlineStyle, (long?)value); }
        public NSUnderlineStyle? StrikethroughStyle { get => (NSUnderlineStyle?)GetInt(UIStringAttributeKey.StrikethroughStyle); set => SetInt(UIStringAttributeKey.StrikethroughStyle, (long?)value); }
    }

    public enum NSWritingDirection { Natural = -1, LeftToRight, RightToLeft }

    public class NSParagraphStyle : NSObject
    {
        public static NSParagraphStyle Default => new NSParagraphStyle();
        public virtual UITextAlignment Alignment { get; set; } = UITextAlignment.Natural;
        public virtual UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.WordWrap;
        public virtual nfloat LineSpacing { get; set; }
        public virtual nfloat ParagraphSpacing { get; set; }
        public virtual nfloat ParagraphSpacingBefore { get; set; }
        public virtual nfloat FirstLineHeadIndent { get; set; }
        public virtual nfloat HeadIndent { get; set; }
        public virtual nfloat TailIndent { get; set; }
        public virtual nfloat MinimumLineHeight { get; set; }
        public virtual nfloat MaximumLineHeight { get; set; }
        public virtual nfloat LineHeightMultiple { get; set; }
        public virtual NSWritingDirection BaseWritingDirection { get; set; } = NSWritingDirection.Natural;
    }

    public class NSMutableParagraphStyle : NSParagraphStyle { }

    public class NSStringDrawingContext : NSObject
    {
        public nfloat MinimumScaleFactor { get; set; }
        public CGRect TotalBounds { get; internal set; }
    }

    public class UIPasteboard : NSObject
    {
        static UIPasteboard general;
        public static UIPasteboard General => general ?? (general = new UIPasteboard());

        object content;
        public nint ChangeCount { get; private set; }

        void Put(object value) { content = value; ChangeCount = ChangeCount + 1; }

        public string String { get => content as string; set => Put(value); }
        public string[] Strings { get => content is string s ? new[] { s } : content as string[]; set => Put(value?.Length == 1 ? (object)value[0] : value); }
        public UIImage Image { get => content as UIImage; set => Put(value); }
        public UIImage[] Images { get => content is UIImage i ? new[] { i } : content as UIImage[]; set => Put(value?.Length == 1 ? (object)value[0] : value); }
        public NSUrl Url { get => content as NSUrl; set => Put(value); }
        public UIColor Color { get => content as UIColor; set => Put(value); }
        public bool HasStrings => content is string || content is string[];
        public bool HasImages => content is UIImage || content is UIImage[];
        public bool HasUrls => content is NSUrl;
    }

    public enum UIMenuControllerArrowDirection { Default, Up, Down, Left, Right }

    public class UIMenuItem : NSObject
    {
        public UIMenuItem(string title, ObjCRuntime.Selector action) { Title = title; Action = action; }
        public string Title { get; set; }
        public ObjCRuntime.Selector Action { get; set; }
    }

    public class UIMenuController : NSObject
    {
        static UIMenuController shared;
        public static UIMenuController SharedMenuController => shared ?? (shared = new UIMenuController());
        public UIMenuItem[] MenuItems { get; set; }
        public bool MenuVisible { get; set; }
        public UIMenuControllerArrowDirection ArrowDirection { get; set; }
        public CGRect TargetRect { get; private set; }
        public UIView TargetView { get; private set; }
        public void SetTargetRect(CGRect targetRect, UIView targetView) { TargetRect = targetRect; TargetView = targetView; }
        public void SetMenuVisible(bool visible, bool animated) => MenuVisible = visible;
        public void ShowMenu(UIView targetView, CGRect targetRect) { SetTargetRect(targetRect, targetView); MenuVisible = true; }
        public void HideMenu() => MenuVisible = false;
        public void Update() { }
    }
}

