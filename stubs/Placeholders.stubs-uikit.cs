// Placeholders for Foundation / CoreGraphics / ObjCRuntime / CoreAnimation types that the UIKit stand-ins need
// until their owners' versions are merged. Deleted at merge time.
using System;
using System.Collections.Generic;

namespace System
{
    public struct nfloat
    {
        readonly double v;
        public nfloat(double value) { v = value; }
        public static explicit operator nfloat(double d) => new nfloat(d);
        public static implicit operator nfloat(long d) => new nfloat(d);
        public static implicit operator nfloat(float d) => new nfloat(d);
        public static implicit operator nfloat(int d) => new nfloat(d);
        public static implicit operator double(nfloat n) => n.v;
        public static explicit operator float(nfloat n) => (float)n.v;
    }
}

namespace Foundation
{
    public static class MainLoop
    {
        static readonly Queue<Action> q = new Queue<Action>();
        public static void Post(Action a) { lock (q) q.Enqueue(a); }
        public static void RunUntilIdle() { while (true) { Action a; lock (q) { if (q.Count == 0) return; a = q.Dequeue(); } a(); } }
    }
    public class NSObject : IDisposable
    {
        public virtual void Dispose() { }
        public virtual string Description => ToString();
        public virtual bool IsEqual(NSObject other) => Equals(other);
        public virtual NSObject ValueForKey(NSString key) => null;
        public virtual bool RespondsToSelector(ObjCRuntime.Selector sel) => false;
        public void InvokeOnMainThread(Action a) => a();
        public void BeginInvokeOnMainThread(Action a) => MainLoop.Post(a);
    }
    public class NSString : NSObject
    {
        readonly string s;
        public NSString(string s) { this.s = s; }
        public override string ToString() => s;
        public override bool Equals(object o) => o is NSString n && n.s == s;
        public override int GetHashCode() => s.GetHashCode();
    }
    public class NSNumber : NSObject
    {
        readonly double v;
        public NSNumber(int v) { this.v = v; }
        public NSNumber(long v) { this.v = v; }
        public NSNumber(float v) { this.v = v; }
        public long Int64Value => (long)v;
        public int Int32Value => (int)v;
        public float FloatValue => (float)v;
    }
    public struct NSRange { public nint Location, Length; public NSRange(nint l, nint n) { Location = l; Length = n; } }
    public class NSIndexSet : NSObject { }
    public class NSLocale : NSObject { }
    public class NSTimeZone : NSObject { }
    public class NSDate : NSObject
    {
        public DateTime Value;
        public static explicit operator NSDate(DateTime d) => new NSDate { Value = d };
        public static explicit operator DateTime(NSDate d) => d.Value;
    }
    public class NSError : NSObject { }
    public class NSUrl : NSObject { public NSUrl(string s) { AbsoluteString = s; } public string AbsoluteString { get; } }
    public class NSUserActivity : NSObject { }
    public class NSData : NSObject { }
    public class NSSet : NSObject { }
    public class NSDictionary : NSObject
    {
        public NSObject this[NSObject key] { get => ObjectForKey(key); }
        protected readonly Dictionary<NSObject, NSObject> d = new Dictionary<NSObject, NSObject>();
        public NSObject ObjectForKey(NSObject key) => d.TryGetValue(key, out var v) ? v : null;
        public bool ContainsKey(NSObject key) => d.ContainsKey(key);
        public NSObject[] Keys => new List<NSObject>(d.Keys).ToArray();
    }
    public class NSMutableDictionary : NSDictionary
    {
        public void SetValueForKey(NSObject value, NSString key) { d[key] = value; }
        public new NSObject this[NSObject key] { get => ObjectForKey(key); set => d[key] = value; }
        public void Remove(NSObject key) => d.Remove(key);
    }
    public class NSAttributedString : NSObject
    {
        public NSAttributedString(string s) { Value = s; }
        public NSAttributedString(string s, UIKit.UIStringAttributes a) { Value = s; }
        public string Value { get; }
    }
    public class NSIndexPath : NSObject { public nint Row { get; set; } public nint Section { get; set; } public static NSIndexPath FromRowSection(nint row, nint section) => new NSIndexPath { Row = row, Section = section }; }
    public class NSBundle : NSObject { }
    public class NSCoder : NSObject { }
    [AttributeUsage(AttributeTargets.All)]
    public class RegisterAttribute : Attribute { public RegisterAttribute() { } public RegisterAttribute(string name) { Name = name; } public string Name { get; set; } }
    [AttributeUsage(AttributeTargets.All)]
    public class ExportAttribute : Attribute { public ExportAttribute() { } public ExportAttribute(string selector) { Selector = selector; } public string Selector { get; set; } }
}

namespace ObjCRuntime
{
    public class Selector { public Selector(string name) { Name = name; } public string Name { get; } }
}

namespace CoreGraphics
{
    public struct CGPoint { public nfloat X, Y; public CGPoint(nfloat x, nfloat y) { X = x; Y = y; } public CGPoint(double x, double y) { X = (nfloat)x; Y = (nfloat)y; } public CGPoint(int x, int y) { X = x; Y = y; } public CGPoint(float x, float y) { X = x; Y = y; } }
    public struct CGSize { public nfloat Width, Height; public CGSize(nfloat w, nfloat h) { Width = w; Height = h; } public CGSize(double w, double h) { Width = (nfloat)w; Height = (nfloat)h; } public CGSize(int w, int h) { Width = w; Height = h; } public CGSize(float w, float h) { Width = w; Height = h; } public static readonly CGSize Empty; }
    public struct CGRect
    {
        public nfloat X, Y, Width, Height;
        public CGRect(nfloat x, nfloat y, nfloat w, nfloat h) { X = x; Y = y; Width = w; Height = h; }
        public CGRect(double x, double y, double w, double h) { X = (nfloat)x; Y = (nfloat)y; Width = (nfloat)w; Height = (nfloat)h; }
        public CGRect(int x, int y, int w, int h) { X = x; Y = y; Width = w; Height = h; }
        public CGRect(float x, float y, float w, float h) { X = x; Y = y; Width = w; Height = h; }
        public CGSize Size { get => new CGSize(Width, Height); set { Width = value.Width; Height = value.Height; } }
        public CGPoint Location { get => new CGPoint(X, Y); set { X = value.X; Y = value.Y; } }
        public static readonly CGRect Empty;
    }
    public class CGColor : IDisposable { public CGColor(nfloat r, nfloat g, nfloat b, nfloat a) { Components = new[] { r, g, b, a }; } public void Dispose() { } public nfloat[] Components { get; set; } }
    public class CGContext : IDisposable { public void Dispose() { } public void SetFillColor(CGColor c) { } public void SetStrokeColor(CGColor c) { } }
    public class CGImage : IDisposable { public void Dispose() { } }
}

namespace CoreAnimation
{
    public class CALayer : Foundation.NSObject { }
}
