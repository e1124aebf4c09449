namespace Reminders.Standard
{
    /// <summary>
    /// Task priorities as the task rows colour them: Normal shows no border, Low a green one and
    /// High a red one.
    /// </summary>
    public enum Priorities
    {
        Normal,
        Low,
        High
    }
}
