using System;
using System.Collections.Generic;
using EventKit;

namespace Calendar.Domain.Firebase
{
	/// <summary>
	/// Collects the parts of a repeat: every how many units, the unit, the week days, month days
	/// and months it falls on, its start, and how and when it ends.
	/// </summary>
	public class RepeatRuleBuilder
	{
		long _every;
		string _countType;
		List<EKRecurrenceDayOfWeek> _daysOfWeek = new List<EKRecurrenceDayOfWeek> ();
		List<uint> _daysOfMonth = new List<uint> ();
		List<uint> _monthsOfYear = new List<uint> ();
		DateTime _start;
		RepeatEndType _endType;
		long _occurrences;
		DateTime _value;

		public void SetEvery (long every) => _every = every;

		public void SetCountType (string countType) => _countType = countType;

		public void SetDaysOfWeek (List<EKRecurrenceDayOfWeek> days) => _daysOfWeek = days;

		/// <summary>
		/// Adds one day of the month.
		/// </summary>
		public void SetDaysOfMonth (uint day) => _daysOfMonth.Add (day);

		/// <summary>
		/// Adds one month of the year.
		/// </summary>
		public void SetMonthsOfYear (uint month) => _monthsOfYear.Add (month);

		public void SetStart (DateTime start) => _start = start;

		public void SetEndType (RepeatEndType endType) => _endType = endType;

		public void SetOccurrences (long occurrences) => _occurrences = occurrences;

		/// <summary>
		/// The end date, when the repeat ends on a date.
		/// </summary>
		public void SetValue (DateTime value) => _value = value;
	}
}
