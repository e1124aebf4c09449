// Stands in for Xamarin.iOS' Foundation notification centre (NSNotification,
// NSNotificationCenter) on a plain .NET host: observers are kept in memory and called when a
// notification of their name is posted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
	public class NSNotification : NSObject
	{
		internal NSNotification (string name, NSObject obj, NSDictionary userInfo)
		{
			Name = name;
			Object = obj;
			UserInfo = userInfo;
		}

		public static NSNotification FromName (string name, NSObject obj) => new NSNotification (name, obj, null);

		public string Name { get; }

		public NSObject Object { get; }

		public NSDictionary UserInfo { get; }
	}

	public class NSNotificationCenter : NSObject
	{
		sealed class Observer : NSObject
		{
			public string Name;
			public NSObject Sender;
			public Action<NSNotification> Handler;
		}

		readonly List<Observer> observers = new List<Observer> ();

		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();

		// A null name observes every notification; a non-null fromObject only the ones it posts.
		public NSObject AddObserver (NSString aName, Action<NSNotification> notify, NSObject fromObject)
		{
			var o = new Observer { Name = aName?.ToString (), Sender = fromObject, Handler = notify };
			lock (observers)
				observers.Add (o);
			return o;
		}

		public NSObject AddObserver (NSString aName, Action<NSNotification> notify) => AddObserver (aName, notify, null);

		public void RemoveObserver (NSObject observer)
		{
			lock (observers)
				observers.RemoveAll (o => ReferenceEquals (o, observer));
		}

		public void RemoveObservers (IEnumerable<NSObject> keys)
		{
			foreach (var k in keys)
				RemoveObserver (k);
		}

		public void PostNotification (NSNotification notification)
		{
			Observer [] matching;
			lock (observers)
				matching = observers.Where (o => (o.Name == null || o.Name == notification.Name)
					&& (o.Sender == null || ReferenceEquals (o.Sender, notification.Object))).ToArray ();
			foreach (var o in matching)
				o.Handler (notification);
		}

		public void PostNotificationName (string aName, NSObject anObject) =>
			PostNotification (new NSNotification (aName, anObject, null));

		public void PostNotificationName (string aName, NSObject anObject, NSDictionary aUserInfo) =>
			PostNotification (new NSNotification (aName, anObject, aUserInfo));
	}
}
