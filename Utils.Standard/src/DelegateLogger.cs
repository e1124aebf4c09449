namespace Utils
{
    /// <summary>
    /// A logger for one named part of the app (a page, say); nothing reads the name back, so it is
    /// not kept.
    /// </summary>
    public class DelegateLogger : Logger
    {
        public DelegateLogger(string name)
        {
        }
    }
}
