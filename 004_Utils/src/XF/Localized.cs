namespace Utils.XF
{
	/// <summary>
	/// Button texts shared by the alerts; each English text is its own translation key.
	/// </summary>
	public static class Localized
	{
		public static string Ok => "Ok".Translate();
		public static string Cancel => "Cancel".Translate();
		public static string OkNonAnonymously => "OK, with my details".Translate();
		public static string Anonymously => "Anonymously".Translate();
	}
}
