namespace Reminders.Standard
{
    /// <summary>
    /// How the tasks of a list are shown; Default reloads the list as stored.
    /// </summary>
    public enum TaskSortOrder
    {
        Default,
        IncompleteOnly,
        CompletedOnly,
        PriorityHigh,
        PriorityLow
    }
}
