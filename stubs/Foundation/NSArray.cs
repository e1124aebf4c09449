// Stands in for Xamarin.iOS' Foundation collections (NSArray, NSMutableArray, NSDictionary,
// NSMutableDictionary, NSSet) on a plain .NET host: plain managed lists and dictionaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
	public class NSArray : NSObject, IEnumerable<NSObject>
	{
		internal readonly List<NSObject> items;

		public NSArray () { items = new List<NSObject> (); }

		internal NSArray (IEnumerable<NSObject> values) { items = new List<NSObject> (values); }

		public nuint Count => (nuint) items.Count;

		public static NSArray FromObjects (params object [] items) => new NSArray (items.Select (FromObject));

		public static NSArray FromNSObjects (params NSObject [] items) => new NSArray (items);

		public static NSArray FromStrings (params string [] items) => new NSArray (items.Select (s => (NSObject) new NSString (s)));

		public static T [] ArrayFromHandle<T> (IntPtr handle) where T : class => null;

		public T GetItem<T> (nuint index) where T : class => items [(int) index] as T;

		public IEnumerator<NSObject> GetEnumerator () => items.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public sealed class NSArray<TKey> : NSArray, IEnumerable<TKey> where TKey : class
	{
		public NSArray () { }

		NSArray (IEnumerable<NSObject> values) : base (values) { }

		public static NSArray<TKey> FromNSObjects (params TKey [] items) => new NSArray<TKey> (items.Cast<NSObject> ());

		public TKey this [nuint idx] => GetItem<TKey> (idx);

		public new IEnumerator<TKey> GetEnumerator () => items.Cast<TKey> ().GetEnumerator ();

		IEnumerator<TKey> IEnumerable<TKey>.GetEnumerator () => GetEnumerator ();
	}

	public class NSMutableArray : NSArray
	{
		public void Add (NSObject obj) => items.Add (obj);

		public void Insert (NSObject obj, nint index) => items.Insert ((int) index, obj);

		public void RemoveObject (nint index) => items.RemoveAt ((int) index);

		public void RemoveAllObjects () => items.Clear ();
	}

	public class NSDictionary : NSObject, IEnumerable<KeyValuePair<NSObject, NSObject>>
	{
		internal readonly Dictionary<NSObject, NSObject> dict = new Dictionary<NSObject, NSObject> ();

		public NSDictionary () { }

		public NSDictionary (NSObject key, NSObject value) { dict [key] = value; }

		public static NSDictionary FromObjectsAndKeys (object [] objects, object [] keys)
		{
			var d = new NSDictionary ();
			for (int i = 0; i < keys.Length; i++)
				d.dict [FromObject (keys [i])] = FromObject (objects [i]);
			return d;
		}

		public nuint Count => (nuint) dict.Count;

		public NSObject [] Keys => dict.Keys.ToArray ();

		public NSObject [] Values => dict.Values.ToArray ();

		public virtual NSObject this [NSObject key] {
			get => key != null && dict.TryGetValue (key, out var v) ? v : null;
			set => throw new NotSupportedException ("NSDictionary is immutable.");
		}

		public NSObject this [NSString key] {
			get => this [(NSObject) key];
			set => this [(NSObject) key] = value;
		}

		public NSObject this [string key] {
			get => this [(NSObject) new NSString (key)];
			set => this [(NSObject) new NSString (key)] = value;
		}

		public NSObject ObjectForKey (NSObject key) => this [key];

		public bool ContainsKey (NSObject key) => key != null && dict.ContainsKey (key);

		public bool TryGetValue (NSObject key, out NSObject value) => dict.TryGetValue (key, out value);

		public override NSObject ValueForKey (NSString key) => this [key];

		public IEnumerator<KeyValuePair<NSObject, NSObject>> GetEnumerator () => dict.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public class NSMutableDictionary : NSDictionary
	{
		public override NSObject this [NSObject key] {
			get => base [key];
			set => dict [key] = value;
		}

		public void Add (NSObject key, NSObject value) => dict [key] = value;

		public bool Remove (NSObject key) => dict.Remove (key);

		public void Clear () => dict.Clear ();

		public override void SetValueForKey (NSObject value, NSString key)
		{
			if (value == null)
				dict.Remove (key);
			else
				dict [key] = value;
		}
	}

	public class NSSet : NSObject, IEnumerable<NSObject>
	{
		readonly HashSet<NSObject> items;

		public NSSet (params NSObject [] objs) { items = new HashSet<NSObject> (objs); }

		public nuint Count => (nuint) items.Count;

		public bool Contains (NSObject obj) => items.Contains (obj);

		public NSObject AnyObject => items.FirstOrDefault ();

		public T [] ToArray<T> () where T : class => items.OfType<T> ().ToArray ();

		public IEnumerator<NSObject> GetEnumerator () => items.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}
}
