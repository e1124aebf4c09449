namespace Utils
{
    /// <summary>
    /// Platform maths helper, registered at start-up through DependencyService.
    /// </summary>
    public interface IMathsHelper
    {
    }
}
