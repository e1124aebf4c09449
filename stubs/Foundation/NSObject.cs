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
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, bool isWrapper) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector) { Selector = selector; }
		public ExportAttribute (string selector, ArgumentSemantic semantic) { Selector = selector; ArgumentSemantic = semantic; }
		public string Selector { get; set; }
		public ArgumentSemantic ArgumentSemantic { get; set; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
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

		public IntPtr Handle { get; }

		public bool IsDisposed { get; protected set; }

		public virtual string Description => ToString ();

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

		public virtual NSObject Copy () => (NSObject) MemberwiseClone ();

		public void InvokeOnMainThread (Action action) => action ();

		public void BeginInvokeOnMainThread (Action action) => MainLoop.Post (action);

		public static NSObject FromObject (object obj)
		{
			switch (obj) {
			case NSObject o: return o;
			case string s: return new NSString (s);
			case int i: return new NSNumber (i);
			case double d: return new NSNumber (d);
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
