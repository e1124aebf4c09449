using System;
using Xamarin.Forms;
using Utils.XF.Cells;

namespace Utils.Cells
{
	/// <summary>
	/// Title and Subtitle are write-only and are forwarded to the text elements.
	/// </summary>
	public class MyTextCell : BaseViewCell
	{
		#region			** Configuration **

		public string Title { set => _title.SetText(value); }
		public string Subtitle { set => _subtitle.SetText(value); }

		#endregion		// Configuration

		#region			** Constructor **

		public MyTextCell()
		{
		}

		#endregion		// Constructor
	}

	public class NewTextCell : Utils.XF.Cells.NewBaseViewCell
	{
		#region			** Constructor **

		public NewTextCell() : base()
		{
		}

		#endregion		// Constructor
	}
	
	/// <summary>
	/// A tappable cell holding a value of type T, with a ValueChanged handler.
	/// </summary>
	public class PickerCell<T>: Utils.XF.Cells.NewBaseViewCell
    {
		#region				** Public Vars **
        
		public PickerCellEventHandler<T> ValueChanged;

		#endregion			// Public Vars

		#region				** Configurable State **
        
		private T _value;
		public T Value { set => _value = value; }

		private Action _invalidated;
		public Action Invalidated { set => _invalidated = value; }

		#endregion			// Configurable State

		#region				** Constructor **

		public PickerCell() : base()
		{
		}

		#endregion			// Constructor
		
		#region				** User Interactive **
        
        /// <summary>
        /// Runs the Invalidated action when one is set, otherwise navigates to the next component.
        /// </summary>
        protected override void OnTapped()
        {
			(_invalidated ?? NavigateToNextComponent)();
        }

		#endregion  // User Interactive
	}
}
