// Stands in for Xamarin.iOS' Foundation collections (NSArray, NSMutableArray, NSDictionary,
// NSMutableDictionary) on a plain .NET host: plain managed lists and dictionaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
	public class NSArray : NSObject, IEnumerable<NSObject>
	{
		internal readonly List<NSObject> items = new List<NSObject> ();

		public nuint Count => (nuint) items.Count;

		public IEnumerator<NSObject> GetEnumerator () => items.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public sealed class NSArray<TKey> : NSArray, IEnumerable<TKey> where TKey : class
	{
		public new IEnumerator<TKey> GetEnumerator () => items.Cast<TKey> ().GetEnumerator ();

		IEnumerator<TKey> IEnumerable<TKey>.GetEnumerator () => GetEnumerator ();
	}

	public class NSMutableArray : NSArray
	{
		public void Add (NSObject obj) => items.Add (obj);
	}

	public class NSDictionary : NSObject, IEnumerable<KeyValuePair<NSObject, NSObject>>
	{
		internal readonly Dictionary<NSObject, NSObject> dict = new Dictionary<NSObject, NSObject> ();

		public NSDictionary () { }

		public NSDictionary (NSObject key, NSObject value) { dict [key] = value; }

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

		public bool ContainsKey (NSObject key) => key != null && dict.ContainsKey (key);

		public IEnumerator<KeyValuePair<NSObject, NSObject>> GetEnumerator () => dict.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public class NSMutableDictionary : NSDictionary
	{
		public override NSObject this [NSObject key] {
			get => base [key];
			set => dict [key] = value;
		}

		public override void SetValueForKey (NSObject value, NSString key)
		{
			if (value == null)
				dict.Remove (key);
			else
				dict [key] = value;
		}
	}
}
