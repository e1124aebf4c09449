using Allano.Settings;

namespace Allano
{
    /// <summary>
    /// The app's repository of settings; one settings object is shared by the whole app.
    /// </summary>
    public class Repository
    {
        public static AppSettings AppSettings { get; } = new AppSettings();
    }
}
