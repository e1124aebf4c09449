namespace Utils
{
    /// <summary>
    /// Platform calendar service, registered at start-up through DependencyService.
    /// </summary>
    public interface ICalendar
    {
    }
}
