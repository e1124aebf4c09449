namespace Utils
{
    /// <summary>
    /// A logger for one named part of the app (a page, say).
    /// </summary>
    public class DelegateLogger : Logger
    {
        public DelegateLogger(string name) => Name = name;

        public string Name { get; }
    }
}
