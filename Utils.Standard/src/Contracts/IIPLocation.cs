namespace Utils
{
    /// <summary>
    /// Platform IP location service, registered at start-up through DependencyService.
    /// </summary>
    public interface IIPLocation
    {
    }
}
