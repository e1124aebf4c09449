using System;
using System.Collections.Generic;

namespace Calendar.CalendarService
{
	/// <summary>
	/// Optional calendar features an app switches on at start-up.
	/// </summary>
	public static class Features
	{
		/// <summary>
		/// Calendar groups: calendars shown and hidden together.
		/// </summary>
		public class GroupFeature
		{
		}
	}

	/// <summary>
	/// The calendar features registered by the app; each feature type is kept once.
	/// </summary>
	public class CalendarFeatures
	{
		readonly List<Type> _features = new List<Type> ();

		public void RegisterFeature<TFeature> ()
		{
			if (!_features.Contains (typeof (TFeature)))
				_features.Add (typeof (TFeature));
		}
	}
}
