/*
 * Holds one reminder list's header row for binding. It carries the list's identity, title and
 * colour, plus four counts. Each setter stores its value and then raises PropertyChanged under its
 * own name, supplied by CallerMemberName.
 */
using LordeZo;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Reminders.XF
{
    public class ReminderListEventModel : INotifyPropertyChanged
    {
        #region Fields

        private string _calendarId, _id;
        private string _title;
        /// <summary>
        /// These are plain counts assigned by whoever builds the row. No range is enforced, so any
        /// int, including a negative one, is stored as given.
        /// </summary>
        private int _overdue, _hasDue, _completed, _others;
        private RGBA _backgroundColor;

        #endregion

        #region Properties

        public string CalendarId
        {
            get { return _calendarId; }
            set { _calendarId = value; OnPropertyChanged(this); }
        }

        public string Id
        {
            // Id is write-only. This class never reads the stored value.
            set { _id = value; OnPropertyChanged(this); }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged(this); }
        }

        public int Overdue
        {
            get { return _overdue; }
            set { _overdue = value; OnPropertyChanged(this); }
        }

        public int HasDue
        {
            get { return _hasDue; }
            set { _hasDue = value; OnPropertyChanged(this); }
        }

        public int Completed
        {
            get { return _completed; }
            set { _completed = value; OnPropertyChanged(this); }
        }

        public int Others
        {
            get { return _others; }
            set { _others = value; OnPropertyChanged(this); }
        }

        public RGBA BackgroundColor
        {
            set { _backgroundColor = value; OnPropertyChanged(this); }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(object sender, [CallerMemberName] string propertyName = null)
        {
            // When nothing is subscribed, the null check skips raising the event.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
