/*
 * Carries a time zone's id, display title, detail text and cities for listing, and a subclass adds
 * a selection flag. MapTimeZone fills the id, title and detail from a TimeZoneInfo. Cities is not
 * set there and is left to the caller.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo.Models
{
	public class TimeZoneModel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _title;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _detail;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _cities;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeZoneModel()
		{
		}

		#region Properties
		public string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _id = value; }
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _title = value; }
		}

		public string Detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _detail = value; }
		}

		public string Cities
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _cities = value; }
		}
		#endregion

		/// <summary>
		/// Fills the model from the zone as it stands on the given date.
		/// </summary>
		public static void MapTimeZone(TimeZoneModel model, System.TimeZoneInfo timeZone, System.DateTime date)
		{
			model.Id = timeZone.Id;
			// Keeps the part after the last slash and turns underscores into spaces, so
			// America/New_York gives "New York". An id with no slash has LastIndexOf -1, which
			// makes the start index 0 and keeps the whole id.
			model.Title = timeZone.Id.Substring(timeZone.Id.LastIndexOf('/') + 1).Replace('_', ' ');
			// Picks the daylight or standard name depending on whether the given date falls in
			// this zone's daylight saving time, so the same zone can show different text on
			// different dates.
			model.Detail = timeZone.IsDaylightSavingTime(date) ? timeZone.DaylightName : timeZone.StandardName;
		}
	}


	public class TimeZoneSelectedModel : TimeZoneModel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _selected;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeZoneSelectedModel() : base()
		{
		}

		#region Properties
		public bool Selected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _selected = value; }
		}

		#endregion
	}
}
