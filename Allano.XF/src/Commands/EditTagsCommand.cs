namespace Allano.Commands
{
    /// <summary>
    /// Command that opens the tags picker; the page it opens is registered in App.
    /// </summary>
    public class EditTagsCommand
    {
    }
}
