namespace allano.iOS.Common
{
    /// <summary>
    /// Names of the notifications that ask the user interface to open a page.
    /// </summary>
    public static class BaseUserInterfaceCreator
    {
        public const string AddEventNotification = "AddEventNotification";
    }
}
