namespace Utils
{
    /// <summary>
    /// Platform image resizing helper, registered at start-up through DependencyService.
    /// </summary>
    public interface IResizeImageHelper
    {
    }
}
