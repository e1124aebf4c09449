using System.Collections.Concurrent;
using System.Diagnostics;

namespace Calendar.Repositories
{
	/// <summary>
	/// Times the named steps of a fetch and logs how long each took.
	/// </summary>
	public partial class CalendarEventRepository
	{
		static readonly ConcurrentDictionary<string, Stopwatch> _timings = new ConcurrentDictionary<string, Stopwatch> ();

		void Started (string name)
		{
			TimingStarted (name);
		}

		void Finished (string name)
		{
			TimingFinished (name);
		}

		/// <summary>
		/// Starts timing the step; true when a step of that name is already being timed.
		/// </summary>
		bool TimingStarted (string name)
		{
			return !_timings.TryAdd (name, Stopwatch.StartNew ());
		}

		void TimingFinished (string name)
		{
			if (_timings.TryRemove (name, out var watch))
				_log?.D ($"{name}:{watch.ElapsedMilliseconds}ms");
		}
	}
}
