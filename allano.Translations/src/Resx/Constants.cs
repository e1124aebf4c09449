namespace allano.Resx
{
    /// <summary>
    /// Keys of the values the app keeps in its preferences.
    /// </summary>
    public static class Constants
    {
        public static class Calendars
        {
            public const string RequestedAccess = "Calendars.RequestedAccess";
        }
    }
}
