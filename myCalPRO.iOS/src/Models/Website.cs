namespace myCalPRO.Models
{
    /// <summary>
    /// Pages of the program's online help.
    /// </summary>
    public static class Website
    {
        public static class Help
        {
            public const string EnhancedFeatures = "help/enhanced-features";
            public const string Reminders = "help/reminders";
        }
    }
}
