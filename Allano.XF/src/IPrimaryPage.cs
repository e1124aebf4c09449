namespace Allano.XF
{
    /// <summary>
    /// Marks the app's main page.
    /// </summary>
    public interface IPrimaryPage
    {
    }
}
