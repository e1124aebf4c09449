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
		public ExportAttribute (string selector, ArgumentSemantic semantic) { Selector = selector; }
		public string Selector { get; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public PreserveAttribute (Type type) { }
		public bool AllMembers;
	}

	public class NSObject : IDisposable
	{
		static long lastHandle;

		// Values set by key-value coding on objects that keep no other storage for them.
		Dictionary<string, NSObject> kvc;

		public NSObject ()
		{
			// A counter gives each object its own handle here; on iOS the handle points to the
			// native object.
			Handle = (IntPtr) System.Threading.Interlocked.Increment (ref lastHandle);
		}

		public IntPtr Handle { get; }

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

		public virtual NSObject Copy () => (NSObject) MemberwiseClone ();

		/// <summary>
		/// Runs the action at once on the calling thread, unlike Xamarin.iOS, which runs it on the
		/// main thread and waits.
		/// </summary>
		public void InvokeOnMainThread (Action action) => action ();

		public void BeginInvokeOnMainThread (Action action) => MainLoop.Post (action);

		// No native object to release here.
		public static NSObject FromObject (object obj) => obj is string text ? new NSString (text) : obj as NSObject;
		public void Dispose () { }
	}
}
