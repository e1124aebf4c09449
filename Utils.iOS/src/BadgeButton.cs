using UIKit;

namespace Utils
{
	/// <summary>
	/// Accessory button of EnhancedTextCellRenderer: shows the native button it is given, a title and a
	/// count badge.
	/// </summary>
	public class BadgeButton : UIButton
	{
		UIButton _button;

		public UIButton Button
		{
			get => _button;
			set
			{
				_button?.RemoveFromSuperview();
				_button = value;
				if (value != null)
					AddSubview(value);
			}
		}

		public string Text
		{
			get => TitleLabel.Text;
			set => SetTitle(value, UIControlState.Normal);
		}

		public BadgeLabel Badge { get; } = new BadgeLabel();
	}

	/// <summary>
	/// Badge label that shows its count.
	/// </summary>
	public class BadgeLabel : UILabel
	{
		int _value;

		public int Value
		{
			get => _value;
			set
			{
				_value = value;
				Text = value.ToString();
			}
		}
	}
}
