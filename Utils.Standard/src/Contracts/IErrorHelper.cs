namespace Utils
{
    /// <summary>
    /// Helper that handles errors; Register binds Ask1MatchDotComHelper to it.
    /// </summary>
    public interface IErrorHelper
    {
    }
}
