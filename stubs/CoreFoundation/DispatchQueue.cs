// Stands in for Xamarin.iOS' CoreFoundation.DispatchQueue on a plain .NET host: the main queue
// posts its work to Foundation.MainLoop.
using System;
using Foundation;

namespace CoreFoundation
{
	public class DispatchQueue
	{
		DispatchQueue () { }

		public static DispatchQueue MainQueue { get; } = new DispatchQueue ();

		public void DispatchAsync (Action action) => MainLoop.Post (action);
	}
}
