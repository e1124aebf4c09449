// Stands in for the iOS main run loop: one queue of main-thread work for the whole stand-in host.
// The thread that runs it (UIApplication.Main's) is the main thread: an await begun there comes
// back to the loop, as on iOS.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Foundation
{
	public static class MainLoop
	{
		static readonly Queue<Action> queue = new Queue<Action> ();
		static readonly object gate = new object ();

		public static readonly SynchronizationContext Context = new MainLoopContext ();

		public static void Post (Action a)
		{
			lock (gate)
				queue.Enqueue (a);
		}

		// Runs queued actions, including ones queued while running, until none is left.
		public static void RunUntilIdle ()
		{
			SynchronizationContext.SetSynchronizationContext (Context);
			while (true) {
				Action next;
				lock (gate) {
					if (queue.Count == 0)
						return;
					next = queue.Dequeue ();
				}
				next ();
			}
		}

		class MainLoopContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => MainLoop.Post (() => d (state));
		}
	}
}
