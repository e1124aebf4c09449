/*
 * Gives view models a property-change base: setters pass their backing field by ref, and the event
 * is raised only when the new value differs. Adding and removing handlers is serialized by locking
 * the instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Utils.Standard.ViewModels
{
    public class NewBaseViewModel: INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _propertyChangedHandler;
        internal Dictionary<string, object> _values;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                lock (this)
                    _propertyChangedHandler += value;
            }

            remove
            {
                lock (this)
                    _propertyChangedHandler -= value;
            }
        }

        public void DoPropertyChanged<T>(ref T internalValue, T value, [CallerMemberName] string caller = "")
        {
            // Null over null counts as no change; otherwise Equals on the new value decides. For
            // example, 5 over 5 raises nothing, while 5 over null stores 5 and raises once with
            // the calling property's name.
            if (value is null && internalValue is not null || value is not null && !value.Equals(internalValue))
            {
                internalValue = value;
                DoPropertyChanged(caller);
            }
        }

        public void DoPropertyChanged<T>(ref T internalValue, T value, params string[] notifyList)
        {
            if (value is null && internalValue is not null || value is not null && !value.Equals(internalValue))
            {
                internalValue = value;

                // Each listed name is raised in order, so one setter can also refresh dependent
                // properties.
                foreach (var caller in notifyList)
                    DoPropertyChanged(caller);
            }
        }

        public void DoPropertyChanged([CallerMemberName] string caller = "")
        {
            _propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(caller));
        }
    }
}
