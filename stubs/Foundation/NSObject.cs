// Stands in for Xamarin.iOS' Foundation.NSObject and the Foundation attributes
// (Register, Export, Preserve) on a plain .NET host.
using System;
using System.Collections.Generic;
using System.Reflection;
using ObjCRuntime;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute () { }
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, bool isWrapper) { Name = name; IsWrapper = isWrapper; }
		public string Name { get; set; }
		public bool IsWrapper { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string selector) { Selector = selector; }
		public ExportAttribute (string selector, ArgumentSemantic semantic) { Selector = selector; ArgumentSemantic = semantic; }
		public string Selector { get; set; }
		public ArgumentSemantic ArgumentSemantic { get; set; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public PreserveAttribute () { }
		public PreserveAttribute (Type type) { }
		public bool AllMembers;
	}

	[Register ("NSObject", true)]
	public class NSObject : IDisposable, IEquatable<NSObject>
	{
		static long lastHandle;

		// Values set by key-value coding on objects that keep no other storage for them.
		Dictionary<string, NSObject> kvc;

		public NSObject ()
		{
			Handle = (IntPtr) System.Threading.Interlocked.Increment (ref lastHandle);
		}

		public NSObject (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; protected set; }

		public virtual IntPtr ClassHandle => IntPtr.Zero;

		public bool IsDisposed { get; private set; }

		public virtual string Description => ToString ();

		public virtual string DebugDescription => Description;

		public virtual void SetValueForKey (NSObject value, NSString key)
		{
			if (kvc == null)
				kvc = new Dictionary<string, NSObject> ();
			kvc [key.ToString ()] = value;
		}

		public virtual NSObject ValueForKey (NSString key)
		{
			if (kvc != null && kvc.TryGetValue (key.ToString (), out var value))
				return value;
			var prop = GetType ().GetProperty (key.ToString (), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (prop != null && prop.CanRead && prop.GetIndexParameters ().Length == 0)
				return FromObject (prop.GetValue (this));
			return null;
		}

		// True when the class exports the selector, or a property or method bears its name.
		public virtual bool RespondsToSelector (Selector sel)
		{
			if (sel == null)
				return false;
			var name = sel.Name.TrimEnd (':');
			foreach (var m in GetType ().GetMembers (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
				var export = m.GetCustomAttribute<ExportAttribute> ();
				if (export != null && export.Selector == sel.Name)
					return true;
				if (string.Equals (m.Name, name, StringComparison.OrdinalIgnoreCase) && (m is PropertyInfo || m is MethodInfo))
					return true;
			}
			return false;
		}

		public virtual bool IsEqual (NSObject anObject) => Equals (anObject);

		public bool Equals (NSObject obj) => Equals ((object) obj);

		public void InvokeOnMainThread (Action action) => action ();

		public void BeginInvokeOnMainThread (Action action) => MainLoop.Post (action);

		public static void InvokeInBackground (Action action) => System.Threading.Tasks.Task.Run (action);

		public virtual NSObject Copy () => (NSObject) MemberwiseClone ();

		public virtual NSObject MutableCopy () => Copy ();

		public static NSObject FromObject (object obj)
		{
			switch (obj) {
			case null: return null;
			case NSObject o: return o;
			case string s: return new NSString (s);
			case bool b: return NSNumber.FromBoolean (b);
			case int i: return NSNumber.FromInt32 (i);
			case long l: return NSNumber.FromInt64 (l);
			case float f: return NSNumber.FromFloat (f);
			case double d: return NSNumber.FromDouble (d);
			case nfloat nf: return NSNumber.FromNFloat (nf);
			case DateTime dt: return (NSDate) dt;
			default: return null;
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			IsDisposed = true;
		}
	}
}
