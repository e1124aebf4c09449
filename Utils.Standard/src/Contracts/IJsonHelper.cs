namespace Utils
{
    /// <summary>
    /// Platform JSON helper, registered at start-up through DependencyService.
    /// </summary>
    public interface IJsonHelper
    {
    }
}
