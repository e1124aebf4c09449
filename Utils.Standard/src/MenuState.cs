namespace Utils
{
    /// <summary>
    /// State of a menu entry when it is added; On adds it as a normal, tappable entry.
    /// </summary>
    public enum MenuState
    {
        On
    }
}
