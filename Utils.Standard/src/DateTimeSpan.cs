namespace Utils
{
    /// <summary>
    /// An amount of time units (an alert's lead, for example) read as a duration in seconds.
    /// </summary>
    public class DateTimeSpan
    {
        readonly int _amount;

        public DateTimeSpan(int amount) => _amount = amount;

        /// <summary>
        /// Seconds the amount spans in the unit; an absolute date has no lead and gives 0.
        /// </summary>
        public double GetDuration(Calendar.DurationUnit unit)
        {
            switch (unit)
            {
                case Calendar.DurationUnit.Minutes: return _amount * 60.0;
                case Calendar.DurationUnit.Hours: return _amount * 3600.0;
                case Calendar.DurationUnit.Days: return _amount * 86400.0;
                case Calendar.DurationUnit.Weeks: return _amount * 604800.0;
                default: return 0;
            }
        }
    }
}
