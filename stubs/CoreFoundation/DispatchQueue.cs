// Stands in for Xamarin.iOS' CoreFoundation.DispatchQueue on a plain .NET host: the main queue
// posts to Foundation.MainLoop, other queues run work on the thread pool.
using System;
using System.Threading.Tasks;
using Foundation;

namespace CoreFoundation
{
	public class DispatchQueue
	{
		readonly bool isMain;

		DispatchQueue (bool isMain, string label)
		{
			this.isMain = isMain;
			Label = label;
		}

		public DispatchQueue (string label) : this (false, label) { }

		public string Label { get; }

		public static DispatchQueue MainQueue { get; } = new DispatchQueue (true, "com.apple.main-thread");

		public static DispatchQueue DefaultGlobalQueue { get; } = new DispatchQueue (false, "com.apple.root.default-qos");

		public void DispatchAsync (Action action)
		{
			if (isMain)
				MainLoop.Post (action);
			else
				Task.Run (action);
		}

		public void DispatchSync (Action action) => action ();
	}
}
