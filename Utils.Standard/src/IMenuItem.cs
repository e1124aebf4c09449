namespace Utils
{
    /// <summary>
    /// Marks an item that a popup menu shows.
    /// </summary>
    public interface IMenuItem
    {
    }
}
