// Stands in for Xamarin.iOS' Foundation collections (NSArray, NSMutableArray, NSDictionary,
// NSMutableDictionary) on a plain .NET host: plain managed lists and dictionaries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
	/// <summary>
	/// This stub holds no items and has no count or indexer, unlike Foundation's NSArray.
	/// </summary>
	public class NSArray : NSObject
	{
	}

	public class NSMutableArray : NSArray, IEnumerable<NSObject>
	{
		readonly List<NSObject> items = new List<NSObject> ();

		public void Add (NSObject obj) => items.Add (obj);

		public IEnumerator<NSObject> GetEnumerator () => items.GetEnumerator ();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public sealed class NSArray<TKey> : NSArray where TKey : class
	{
	}

	public class NSDictionary : NSObject
	{
		internal readonly Dictionary<NSObject, NSObject> dict = new Dictionary<NSObject, NSObject> ();

		public NSDictionary () { }

		public NSDictionary (NSObject key, NSObject value) { dict [key] = value; }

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
