namespace Reminder.Standard
{
    /// <summary>
    /// An entry that stands for several events of type T; registered as an open generic.
    /// </summary>
    public interface IConsolidatedEvent<T>
    {
    }

    public class ConsolidatedEvent<T> : IConsolidatedEvent<T>
    {
    }
}
