namespace LordeZo
{
	/// <summary>
	/// Marks a view that a link cell opens.
	/// </summary>
	public interface IView
	{
	}

	/// <summary>
	/// Switches for features that are turned on one by one; off until the app turns them on.
	/// </summary>
	public static class FeatureFlags
	{
		public static bool EnhancedRowMenu { get; set; }
	}

	/// <summary>
	/// Shared button captions, from the app's translations.
	/// </summary>
	public static class Strings
	{
		public static string Cancel => allano.Translations.Resx.AppResources.Cancel;

		public static string Delete => allano.Translations.Resx.AppResources.Delete;
	}
}
