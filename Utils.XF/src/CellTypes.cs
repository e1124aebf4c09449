using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// What a cell shows at its right edge; the tree names none of its values.
	/// </summary>
	public enum ViewCellAccessory
	{
	}

	/// <summary>
	/// How a cell looks while it is selected; the tree names none of its values.
	/// </summary>
	public enum ViewCellSelectionStyle
	{
	}

	/// <summary>
	/// Whether a selector grid lets one item or many be selected.
	/// </summary>
	public enum SelectorGridStyle
	{
		Single,
		Multiple
	}

	/// <summary>
	/// The label of the keyboard's return key; the tree names none of its values.
	/// </summary>
	public enum ReturnKeyTypes
	{
	}

	/// <summary>
	/// A cell whose caption label width can be set so a column of cells lines up.
	/// </summary>
	public interface IResizeLabelCell
	{
		double LabelWidth { set; }
	}

	public delegate void SwitchCellEventHandler(object sender, ToggledEventArgs e);

	public class StepperEventArgs : System.EventArgs
	{
		public StepperEventArgs(double value)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public delegate void StepperEventHandler(object sender, StepperEventArgs e);

	public delegate void PickerCellEventHandler<T>(object sender, T value);

	public class SnapSliderEventArgs : System.EventArgs
	{
		public SnapSliderEventArgs(double value)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public delegate void SnapSliderEventHandler(object sender, SnapSliderEventArgs e);

	public delegate void RGBPickerEventHandler(object sender, LordeZo.RGBA color);
}
