namespace Utils
{
    /// <summary>
    /// Platform single sign-on service, registered at start-up through DependencyService.
    /// </summary>
    public interface ISingleSignOn
    {
    }
}
