/*
 * A page with two time-mode spinners in the given time zone, which keeps End after Start and saves
 * on every change. End edits arrive through DateChanged and Start edits through the shared
 * MessagingCenter message. The Start setter runs the same check, so the constructor's first save
 * happens before End is assigned.
 */
using System;
using Xamarin.Forms;
using LordeZo.Base;
using LordeZo.XF.Pages;

namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public class UltraStartEndTimePage : UltraContentPage
	{
		private TimeZoneInfo _timeZone;
		private UltraDateSpinnerCell _startCell;
		private UltraDateSpinnerCell _endCell;
		private Action<UltraStartEndTimePage> _saveChanges;
		
		public DateTime Start { get { return _startCell.Date; } set { _startCell.Date = value; CellDateChanged (); } }
		public DateTime End { get { return _endCell.Date; } set { _endCell.Date = value; } }
		
		public UltraStartEndTimePage(TimeSpan interval, DateTime start, DateTime end, TimeZoneInfo timeZone, Action<UltraStartEndTimePage> saveChanges) : base(true)
		{
			_startCell = new UltraDateSpinnerCell (interval, DateSpinnerMode.Time);
			_endCell = new UltraDateSpinnerCell (interval, DateSpinnerMode.Time);
			_timeZone = timeZone;
			_saveChanges = saveChanges;
			
			Stack.Add (_startCell);
			Stack.Add (_endCell);
			
			_startCell.TimeZone = timeZone;
			_startCell.MessagingCenter = this.MessagingCenter;
			_endCell.TimeZone = timeZone;
			_endCell.MessagingCenter = this.MessagingCenter;
			_endCell.DateChanged += (sender, e) => CellDateChanged ();
			
			Start = start;
			End = end;
			
			MessagingCenter.Subscribe (this, _startCell.DateChangedMessage, (object arg) => StartCellChanged ());
		}
		
		private void StartCellChanged()
		{
			CellDateChanged ();
		}
		
		private void CellDateChanged()
		{
			// Places End at or after Start and less than a day later, keeping End's time. With
			// Start on the 5th at 10:00, End on the 5th at 09:00 becomes the 6th at 09:00, and End
			// on the 7th at 11:00 becomes the 5th at 11:00.
			if (Start.Date != End.Date || Start.TimeOfDay > End.TimeOfDay) {
				if (Start.TimeOfDay.TotalSeconds <= End.TimeOfDay.TotalSeconds) {
					End = Start.Date.Add (End.TimeOfDay);
				} else {
					End = Start.Date.AddDays (1).Add (End.TimeOfDay);
				}
			}
			
			_saveChanges (this);
		}
	}
}
