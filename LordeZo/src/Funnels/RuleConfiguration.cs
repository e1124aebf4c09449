namespace LordeZo
{
	/// <summary>
	/// Where the rule configuration is fetched from; Register registers ProductionConfigLink1 as the app's Uri.
	/// The tree gives no address and nothing reads it, so it holds a blank one.
	/// </summary>
	public static class RuleConfiguration
	{
		public const string ProductionConfigLink1 = "about:blank";
	}
}
