namespace Allano.Commands
{
    /// <summary>
    /// Command that opens the time zone picker; the page it opens is registered in App.
    /// </summary>
    public class ChangeTimeZoneCommand
    {
    }
}
