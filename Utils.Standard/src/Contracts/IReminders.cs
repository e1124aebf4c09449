namespace Utils
{
    /// <summary>
    /// Platform reminders service, registered at start-up through DependencyService.
    /// </summary>
    public interface IReminders
    {
    }
}
