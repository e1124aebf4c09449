namespace allano.iOS.Common
{
    /// <summary>
    /// Tells whether Xamarin.Forms has been initialized by the launch.
    /// </summary>
    public static class InitializerService
    {
        public static bool XamarinInitialized { get; internal set; }
    }
}
