using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// Styles of the list screens, and the resource keys their style ids are looked up under.
	/// </summary>
	public class AppStyleSheet
	{
		public static AppStyleSheet Shared { get; } = new AppStyleSheet();

		public const string QuickAddIconButtonStyleId = "QuickAddIconButton";
		public const string CheckboxStyleId = "Checkbox";

		public Style QuickAddStyle { get; } = new Style(typeof(Entry))
		{
			Setters = { new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand } }
		};

		public Style DueDateStyle { get; } = new Style(typeof(Label))
		{
			Setters = { new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center } }
		};

		public Style TaskLabelStyle { get; } = new Style(typeof(Label))
		{
			Setters = { new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation } }
		};
	}
}
