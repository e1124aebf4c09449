namespace Utils
{
    /// <summary>
    /// Platform simple stack service, registered at start-up through DependencyService.
    /// </summary>
    public interface ISimpleStack
    {
    }
}
