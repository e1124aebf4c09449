/*
 * A page with two date spinners stepping by one day, which keeps End's date no earlier than
 * Start's and reports every change through the save callback. End changes arrive through its
 * DateChanged event. Start changes arrive through a message on the page's MessagingCenter, which
 * both cells share. Setting Start in code runs the same check.
 */
using System;
using Xamarin.Forms;
using LordeZo.Base;
using System.Collections.Generic;
using LordeZo.XF.Pages;

namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public class UltraStartEndDatePage : UltraContentPage
	{
		private UltraDateSpinnerCell _startCell;
		private UltraDateSpinnerCell _endCell;
		private Action<UltraStartEndDatePage> _saveChanges;

		public DateTime Start { get { return _startCell.Date; } set { _startCell.Date = value; CellDateChanged (); } }
		public DateTime End { get { return _endCell.Date; } set { _endCell.Date = value; } }
		
		public UltraStartEndDatePage(DateTime start, DateTime end, Action<UltraStartEndDatePage> saveChanges) : base(true)
		{
			_startCell = new UltraDateSpinnerCell (TimeSpan.FromDays (1));
			_endCell = new UltraDateSpinnerCell (TimeSpan.FromDays (1));
			_saveChanges = saveChanges;
			
			Stack.Add (_startCell);
			Stack.Add (_endCell);
			
			_startCell.MessagingCenter = this.MessagingCenter;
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
			// Only the date part moves and End keeps its time: Start on the 5th at 10:00 with End
			// on the 3rd at 14:00 gives End on the 5th at 14:00.
			if (Start.Date > End.Date)
				End = Start.Date + End.TimeOfDay;
			
			_saveChanges (this);
		}
	}
}
