using LordeZo;

namespace Utils.XF
{
	/// <summary>
	/// The app's name, colour mode and theme colours, shared by the whole app; the launch sets the
	/// name and colours, and the colour mode is the colour mode helper's.
	/// </summary>
	public class Configuration
	{
		public static Configuration Shared { get; } = new Configuration();

		public string AppName { get; set; }

		/// <summary>
		/// Where crash logs are mailed; none means no log is offered for sending.
		/// </summary>
		public string MailToNonAnonymous { get; set; }

		public LordeZo.Helpers.ColorMode ColorMode
		{
			get => Utils.Standard.Container.DI.Resolve<LordeZo.Helpers.IColorModeHelper>().ColorMode;
			set => Utils.Standard.Container.DI.Resolve<LordeZo.Helpers.IColorModeHelper>().ColorMode = value;
		}

		public RGBA TintColour { get; set; }

		public RGBA TableBackgroundColour { get; set; }

		public RGBA UserAccentColour { get; set; }

		public RGBA UserDarkColour { get; set; }

		public RGBA UserDarkColourPressed { get; set; }

		public RGBA UserDarkTextColor { get; set; }

		public bool EnhancedCellFormatting { get; set; }

		public bool EnhancedTableViewRenderer { get; set; }

		public string[] ByoSubscriptionIdentifiers { get; set; }
	}
}
