/*
 * Defines view cells: a two-label text cell whose write-only Title and Subtitle go straight into
 * label text, and a generic picker cell that on tap either runs a configured Invalidated callback
 * or navigates to a picker page built around itself.
 */
using System;
using Xamarin.Forms;
using Utils.XF.Cells;

namespace Utils.Cells
{
	public class MyTextCell : BaseViewCell
	{
		#region			** Configuration **

		readonly Label _title = new Label(), _subtitle = new Label();
		public string Title { set => _title.Text = value; }
		public string Subtitle { set => _subtitle.Text = value; }

		#endregion		// Configuration

		#region			** Constructor **

		public MyTextCell()
		{
			// The labels stack vertically, title above subtitle, as StackLayout's default
			// orientation is vertical.
			View = new StackLayout { Children = { _title, _subtitle } };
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

		/// <summary>
		/// Each read builds a fresh PickerCellPage, passing this cell to it, so every navigation
		/// gets a new page.
		/// </summary>
		protected override Page NextComponent => new PickerCellPage<T>(this);

		#endregion			// Configurable State

		#region				** Constructor **

		public PickerCell() : base()
		{
		}

		#endregion			// Constructor
		
		#region				** User Interactive **
        
        /// <summary>
        /// A set Invalidated callback replaces navigation entirely; only when none is set does a
        /// tap open NextComponent.
        /// </summary>
        protected override void OnTapped()
        {
			(_invalidated ?? NavigateToNextComponent)();
        }

		#endregion  // User Interactive
	}
}
