namespace Utils
{
    /// <summary>
    /// Platform helper for streams of views, registered at start-up through DependencyService.
    /// </summary>
    public interface IViewStreamHelper
    {
    }
}
