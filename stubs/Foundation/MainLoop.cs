// Stands in for the iOS main run loop: one queue of main-thread work for the whole stand-in host.
using System;
using System.Collections.Generic;

namespace Foundation
{
	public static class MainLoop
	{
		static readonly Queue<Action> queue = new Queue<Action> ();
		static readonly object gate = new object ();

		public static void Post (Action a)
		{
			lock (gate)
				queue.Enqueue (a);
		}

		// Runs queued actions, including ones queued while running, until none is left.
		public static void RunUntilIdle ()
		{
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
	}
}
