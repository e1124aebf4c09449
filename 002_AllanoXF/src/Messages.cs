namespace Allano.Standard
{
    /// <summary>
    /// Names of the messages the main page listens to.
    /// </summary>
    public static class Messages
    {
        public const string CalendarChanged = "CalendarChanged";
        public const string CalendarCreateListDetail = "CalendarCreateListDetail";
    }
}
