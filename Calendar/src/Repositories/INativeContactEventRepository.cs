using Contacts;

namespace Calendar.Repositories
{
    /// <summary>
    /// The contact repository implements this and returns null when no contact has the id.
    /// </summary>
    public interface INativeContactEventRepository
    {
        CNContact Fetch(string id);
    }
}
