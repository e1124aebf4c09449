namespace allano.iOS.Common
{
    /// <summary>
    /// The app delegate that is launching or has launched the Forms app.
    /// </summary>
    public static class XFApplicationDelegate
    {
        public static BaseAppDelegate Current { get; internal set; }
    }
}
