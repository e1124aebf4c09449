using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace Utils
{
	public class TickCell : ViewCell
	{
		StackLayout _nameLayout;

		/// <summary>
		/// The setter discards the value it is given.
		/// </summary>
		public string Text
		{
			set
			{
			}
		}

		bool _ticked;

		/// <summary>
		/// Read by the cell's renderer, which shows a checkmark while it is set.
		/// </summary>
		public bool Ticked
		{
			get => _ticked;
			set
			{
				_ticked = value;
			}
		}

		public TickCell()
			: base()
		{
			_nameLayout = new StackLayout();
		}

		public void AddView(View view)
		{
		}

		protected override void OnTapped()
		{
		}
	}
}
