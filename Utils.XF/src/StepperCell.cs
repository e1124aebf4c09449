/*
 * Puts a stepper in a table cell and mirrors its caption and current value into the cell's main
 * and detail label text. Every setter and every stepper change go through UpdateLabel. A stepper
 * change is then reported through ValueChanged with the stepper's value, after the labels are
 * updated.
 */
using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace Utils
{
	public class StepperCell : UltraViewCell
	{
		private StackLayout layout;
		private Stepper stepper;
		private string caption;
		public StepperEventHandler ValueChanged;

		public string Caption { set { caption = value; UpdateLabel(); } }
		public double Minimum { set { stepper.Minimum = value; UpdateLabel(); } }
		public double Maximum { set { stepper.Maximum = value; UpdateLabel(); } }
		/// <summary>
		/// Setting a different value raises the stepper's change event, so ValueChanged fires for
		/// changes made from code too.
		/// </summary>
		public double Value { set { stepper.Value = value; UpdateLabel(); } }

		public StepperCell()
			: base()
		{
			layout = new StackLayout();
			layout.Orientation = StackOrientation.Horizontal;
			layout.HorizontalOptions = LayoutOptions.Fill;

			stepper = new Stepper();
			stepper.VerticalOptions = LayoutOptions.Center;

			layout.Children.Add(stepper);

			stepper.ValueChanged += HandleValueChanged;

			View = layout;
		}

		private void UpdateLabel()
		{
			// A cell with a caption keeps the stepper at the end; without one it is centred.
			bool hasCaption = !string.IsNullOrEmpty(caption);

			MainLabelText = caption;
			// Uses default double formatting in the current culture; for example, 2.5 shows as
			// "2,5" under a culture with a decimal comma.
			DetailLabelText = stepper.Value.ToString();

			if (hasCaption)
			{
				layout.HorizontalOptions = LayoutOptions.Fill;

				stepper.HorizontalOptions = LayoutOptions.End;
				stepper.VerticalOptions = LayoutOptions.Center;
			}
			else
			{
				// Only the layout is recentred here. The stepper keeps any End placement it was
				// given while a caption was set.
				layout.HorizontalOptions = LayoutOptions.Center;
			}
		}

		void HandleValueChanged(object sender, ValueChangedEventArgs e)
		{
			UpdateLabel();
			ValueChanged?.Invoke(this, new StepperEventArgs(stepper.Value));
		}
	}
}
