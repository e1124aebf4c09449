/*
 * Holds one reminder's display state for binding. Every settable property stores its field and
 * then raises PropertyChanged under its own name. The two owned collections drive HasAlarms and
 * Repeats: any change to either collection recomputes the matching flag from its count, and that
 * setter raises its own notification. The derived captions read the fields directly and raise no
 * notification of their own when those fields change. A binding on a caption therefore refreshes
 * only when the caption is read again.
 */
using LordeZo;
using Calendar;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utils;
using Xamarin.Forms;

namespace Reminders.XF
{
    public class ReminderEventModel : INotifyPropertyChanged
    {
        #region Fields

        // For event
        private readonly ObservableCollection<AlertModel> _alerts;
        private readonly ObservableCollection<RepeatRuleModel> _repeatRules;

        // For reminder
        private bool _completed, _allDay;
        private string _calendarId, _id;
        private string _title, _location, _url, _notes;
        private RGBA _calendarColor, _backgroundColor;
        private DateTime? _due;
        private bool _hasAlarms, _repeats;
        private DateTime _completedDate;
        /// <summary>
        /// The priority setter accepts any int. PriorityCaption and InfoLabel give meaning only to
        /// the values 0, 1, 5 and 9.
        /// </summary>
        private int _priority; // 0..9
        private int _displayOrder;
        private DateTime _lastUpdated;
        private string _configuration;

        #endregion

        #region Constructor

        public ReminderEventModel()
        {
            _alerts = new ObservableCollection<AlertModel>();
            // Subscribing here keeps HasAlarms in step with the collection's contents. Without it,
            // HasAlarms would change only when assigned directly.
            _alerts.CollectionChanged += OnAlertsChanged;

            _repeatRules = new ObservableCollection<RepeatRuleModel>();
            _repeatRules.CollectionChanged += OnRepeatRulesChanged;
        }

        #endregion

        #region Properties - General

        public ObservableCollection<AlertModel> Alerts => _alerts;

        public ObservableCollection<RepeatRuleModel> RepeatRules => _repeatRules;

        #endregion

        #region Properties

        public string CalendarId
        {
            get { return _calendarId; }
            // With no name passed, CallerMemberName fills in "CalendarId", so bindings see the
            // property's own name. The other setters rely on the same behaviour.
            set { _calendarId = value; OnPropertyChanged(this); }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged(this); }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged(this); }
        }

        public string Location
        {
            set { _location = value; OnPropertyChanged(this); }
        }

        public string Url
        {
            set { _url = value; OnPropertyChanged(this); }
        }

        public string Notes
        {
            set { _notes = value; OnPropertyChanged(this); }
        }

        public RGBA CalendarColor
        {
            set { _calendarColor = value; OnPropertyChanged(this); }
        }

        public RGBA BackgroundColor
        {
            set { _backgroundColor = value; OnPropertyChanged(this); }
        }

        public bool Overdue { get; }
        public int OverdueDays { get; }
        public bool DueToday { get; }

        public bool DisplayDueDate { get; }
        public bool DisplayDueTime { get; }

        public bool AllDay
        {
            set { _allDay = value; OnPropertyChanged(this); }
        }

        public bool HasAlarms
        {
            set { _hasAlarms = value; OnPropertyChanged(this); }
        }

        public bool Repeats
        {
            set { _repeats = value; OnPropertyChanged(this); }
        }

        public DateTime? Due
        {
            get { return _due; }
            set { _due = value; OnPropertyChanged(this); }
        }

        public DateTime CompletedDate
        {
            set { _completedDate = value; OnPropertyChanged(this); }
        }

        /// <summary>
        /// The caption has two lines, the date and then the time. If CompletedDate was never set,
        /// it shows DateTime's default value.
        /// </summary>
        public string CompletedCaption => _completedDate.ToShortDateString() + "\n" + _completedDate.ToShortTimeString();

        public int Priority
        {
            get { return _priority; }
            set { _priority = value; OnPropertyChanged(this); }
        }

        public string PriorityCaption
        {
            get
            {
                // Only four values have labels. For example, a priority of 3 shows "?".
                switch (_priority)
                {
                    case 0:
                        return "-";
                    case 1:
                        return "High";
                    case 5:
                        return "Normal";
                    case 9:
                        return "Low";
                    default:
                        return "?";
                }
            }
        }

        public int DisplayOrder
        {
            get { return _displayOrder; }
            set { _displayOrder = value; OnPropertyChanged(this); }
        }

        public bool Completed
        {
            get { return _completed; }
            set { _completed = value; OnPropertyChanged(this); }
        }

        public string InfoLabel
        {
            get
            {
                // Symbols are joined in a fixed order. For example, notes "buy", no alarms,
                // repeating, priority 1 gives "📝🔃‼️". A priority of 5 or 0 adds no symbol.
                return (_notes != null && _notes.Length > 0 ? "📝" : "")
                    + (_hasAlarms ? "⏱" : "")
                    + (_repeats ? "🔃" : "")
                    + (_priority == 1 ? "‼️" : "")
                    + (_priority == 9 ? "❕" : "");
            }
        }

        public string InfoCaption => _notes;

        public DateTime LastUpdated
        {
            set { _lastUpdated = value; OnPropertyChanged(this); }
        }

        /// <summary>
        /// How the reminder's list entry shows it, as the text of a list entry Configuration.
        /// </summary>
        public string Configuration
        {
            get { return _configuration; }
            set { _configuration = value; OnPropertyChanged(this); }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAlertsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The flag is recomputed from the count on every add, remove or clear. Clearing the
            // alerts therefore resets HasAlarms to false and raises a change for it.
            HasAlarms = Alerts != null && Alerts.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRepeatRulesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Works like OnAlertsChanged, but for RepeatRules and Repeats.
            Repeats = RepeatRules != null && RepeatRules.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(object sender, [CallerMemberName] string propertyName = null)
        {
            // When no handler is subscribed, the null check skips raising the event.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
