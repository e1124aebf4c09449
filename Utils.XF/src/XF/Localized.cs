using allano.Translations.Resx;

namespace Utils.XF
{
	/// <summary>
	/// Button texts shared by the alerts; Ok and Cancel come from the translations, the other two
	/// are their own translation keys.
	/// </summary>
	public static class Localized
	{
		public static string Ok => AppResources.Ok;
		public static string Cancel => AppResources.Cancel;
		public static string OkNonAnonymously => "Ok, Non-Anonymously".Translate();
		public static string Anonymously => "Anonymously".Translate();
	}
}
