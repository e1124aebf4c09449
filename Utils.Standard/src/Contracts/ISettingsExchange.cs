namespace Utils
{
    /// <summary>
    /// Platform settings exchange service, registered at start-up through DependencyService.
    /// </summary>
    public interface ISettingsExchange
    {
    }
}
