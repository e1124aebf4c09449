using System.Collections.Generic;
using System.Linq;
using Reminders.XF;
using Utils;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    /// <summary>
    /// Calendar entry standing for a single reminder list on a given day.
    /// </summary>
    public class ReminderListEvent : BaseEvent
    {
        #region Member Variables
        private List<ReminderEvent> _reminders;
        #endregion

        #region Properties
        public List<ReminderEvent> Reminders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _reminders; }
        }

        /// <summary>
        /// The reminder list this entry stands for.
        /// </summary>
        public ReminderList Calendar { get; set; }

        /// <summary>
        /// The store the entry is saved to.
        /// </summary>
        public ReminderListStore Store { get; set; }

        /// <summary>
        /// How the entry shows its reminders, as the text of a Configuration.
        /// </summary>
        public string ConfigurationText { get; set; }

        public bool Deleted { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the calendar id to the base default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderListEvent()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderListEvent(string calendarId) : base(calendarId)
        {

        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReminder(ReminderEvent reminder)
        {
            // Created lazily on the first add; Reminders is null until then.
            if (_reminders == null)
                _reminders = new List<ReminderEvent>();
            _reminders.Add(reminder);
        }

        /// <summary>
        /// The list's reminders, each carrying this entry's configuration for its painter.
        /// </summary>
        public override object Populate()
        {
            var configuration = new Configuration(ConfigurationText);
            var reminders = (_reminders ?? new List<ReminderEvent>()).ToArray();
            foreach (var reminder in reminders)
                reminder.Configuration = configuration;
            return reminders;
        }

        /// <summary>
        /// Marks the entry deleted; saving it then removes it from its store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDeleted()
        {
            Deleted = true;
        }
        #endregion

        /// <summary>
        /// How a list entry shows its reminders; written as text and read back from it.
        /// </summary>
        public class Configuration
        {
            public bool ShowTime { get; set; } = true;
            public bool ShowImage { get; set; } = true;

            public Configuration()
            {
            }

            /// <summary>
            /// The configuration held by the reminder's model; the defaults where it holds none.
            /// </summary>
            public Configuration(ReminderEventModel reminder) : this(reminder.Configuration)
            {
            }

            /// <summary>
            /// The configuration written in text by ToString; the defaults where it holds none.
            /// </summary>
            public Configuration(string text)
            {
                var values = (text ?? "").Split(';').Select(v => v.Split('=')).Where(v => v.Length == 2).ToDictionary(v => v[0], v => v[1]);
                if (values.TryGetValue(nameof(ShowTime), out var showTime))
                    ShowTime = bool.Parse(showTime);
                if (values.TryGetValue(nameof(ShowImage), out var showImage))
                    ShowImage = bool.Parse(showImage);
            }

            public override string ToString()
            {
                return $"{nameof(ShowTime)}={ShowTime};{nameof(ShowImage)}={ShowImage}";
            }
        }
    }
}
