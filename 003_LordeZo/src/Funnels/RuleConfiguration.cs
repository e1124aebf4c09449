namespace LordeZo
{
	/// <summary>
	/// Where the rule configuration is fetched from; Register registers ProductionConfigLink1 as the app's Uri.
	/// </summary>
	public static class RuleConfiguration
	{
		public const string ProductionConfigLink1 = "https://config.example/rules/production1.json";
	}
}
