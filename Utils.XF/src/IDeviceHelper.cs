namespace Utils
{
    /// <summary>
    /// Facts about the device the app runs on.
    /// </summary>
    public interface IDeviceHelper
    {
        /// <summary>
        /// The user's text size relative to the standard size (1 = standard).
        /// </summary>
        double FontScale { get; }
    }
}
