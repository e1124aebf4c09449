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
		internal NSNotification (string name, NSObject obj)
		{
			Name = name;
			Object = obj;
		}

		public string Name { get; }

		public NSObject Object { get; }
	}

	public class NSNotificationCenter : NSObject
	{
		sealed class Observer : NSObject
		{
			public string Name;
			public Action<NSNotification> Handler;
		}

		readonly List<Observer> observers = new List<Observer> ();

		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();

		public NSObject AddObserver (NSString aName, Action<NSNotification> notify)
		{
			var o = new Observer { Name = aName.ToString (), Handler = notify };
			lock (observers)
				observers.Add (o);
			return o;
		}

		public void PostNotificationName (string aName, NSObject anObject)
		{
			Observer [] matching;
			lock (observers)
				matching = observers.Where (o => o.Name == aName).ToArray ();
			foreach (var o in matching)
				o.Handler (new NSNotification (aName, anObject));
		}
	}
}
