using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Utils.Standard
{
    /// <summary>
    /// An ObservableCollection that can add or remove many items at once, raising its events after
    /// the whole batch instead of once per item.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Initializes a new instance of the ObservableCollection class.
        /// </summary>
        public ObservableRangeCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ObservableCollection class that contains
        /// elements copied from the specified collection.
        /// </summary>
        /// <param name="collection">collection: The collection from which the elements are copied.</param>
        /// <exception cref="System.ArgumentNullException">The collection parameter cannot be null.</exception>
        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Lets the items go when the owner is done with the list; no change events are raised.
        /// </summary>
        public void Dispose()
        {
            Items.Clear();
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of the ObservableCollection(Of T).
        /// </summary>
        public void AddRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            // Only Add and Reset are accepted because those are the only actions that fit an
            // append.
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", "notificationMode");

            if (collection == null)
                throw new ArgumentNullException("collection");

            // Throws if a CollectionChanged handler is currently modifying the collection.
            CheckReentrancy();

            var startIndex = Count;
            // A caller's List is used directly rather than copied, so the caller must not change
            // it before the events are raised.
            var changedItems = collection is List<T> ? (List<T>)collection : new List<T>(collection);

            // Writing to Items bypasses InsertItem, so no event is raised for each item.
            foreach (var i in changedItems)
                Items.Add(i);

            // The Count and indexer notifications are raised for every batch, even an empty one.
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Reset);

                return;
            }

            // The Add event starts at the old Count. For example, three items added to five start
            // at index 5.
            RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Add, changedItems: changedItems, startingIndex: startIndex);
        }

        /// <summary>
        /// Adds the elements of the specified collection to the start of the ObservableCollection(Of T).
        /// </summary>
        public void AddRangeToTop(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", "notificationMode");

            if (collection == null)
                throw new ArgumentNullException("collection");

            CheckReentrancy();

            var startIndex = 0;
            var changedItems = collection.ToList();
            // Reversing first and then inserting each at index 0 keeps the input order. For
            // example, inserting [a,b] into [x] goes b then a and gives [a,b,x].
            changedItems.Reverse();

            foreach (var i in changedItems)
                Items.Insert(0, i);

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Reset);

                return;
            }

            // Items are reported from index 0 in their original order.
            RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Add, changedItems: changedItems, startingIndex: startIndex);
        }

        /// <summary>
        /// Removes the first occurence of each item in the specified collection from the ObservableCollection(Of T).
        /// </summary>
        /// <param name="collection">The items to remove.</param>
        public void RemoveRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            // RemoveRange defaults to Reset, while the add methods default to Add.
            if (notificationMode != NotifyCollectionChangedAction.Remove && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Remove or Reset for RemoveRange.", "notificationMode");

            if (collection == null)
                throw new ArgumentNullException("collection");

            CheckReentrancy();

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                // Each item removes only its first match. Items that are not found are ignored.
                foreach (var i in collection)
                    Items.Remove(i);

                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

                RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Reset);

                return;
            }

            var changedItems = new List<T>();
            foreach (var i in collection)
            {
                // Only items actually removed are reported, so items that were absent raise no
                // event.
                if (Items.Remove(i))
                    changedItems.Add(i);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            // No starting index is passed, so the events carry -1.
            RaiseChangeNotificationEvents(action: NotifyCollectionChangedAction.Remove, changedItems: changedItems);
        }

        /// <summary>
        /// Clears the collection and fills it with the single item provided.
        /// </summary>
        /// <param name="item">The item the collection will hold</param>
        public void Replace(T item)
        {
            ReplaceRange(new T[] { item });
        }

        /// <summary>
        /// Clears the collection and fills it with the items provided.
        /// </summary>
        /// <param name="collection">The items the collection will hold</param>
        /// <exception cref="System.ArgumentNullException">The collection cannot be null</exception>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();

            // Tracked so that IsEmpty is raised when an empty collection gains items.
            var previouslyEmpty = Items.Count == 0;

            Items.Clear();

            foreach (var i in collection)
                Items.Add(i);

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            if (previouslyEmpty && Items.Count > 0)
                OnPropertyChanged(new PropertyChangedEventArgs("IsEmpty"));

            // A single Reset is raised even when the new contents equal the old.
            RaiseChangeNotificationEvents(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Raises a CollectionChaged event of the specified type with the given information.
        /// </summary>
        /// <param name="action">The action that caused the event to occur.</param>
        /// <param name="changedItems">The items affected by the change.</param>
        /// <param name="startingIndex">The index where the change occured.</param>
        private void RaiseChangeNotificationEvents(NotifyCollectionChangedAction action, List<T> changedItems = null, int startingIndex = -1)
        {
            // Reset events never carry items or an index.
            if (action == NotifyCollectionChangedAction.Reset)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(action));
            else if (changedItems is not null)
            {
                if (changedItems.Count > 1)
                {
                    // With more than one item, each gets its own event without an index, because
                    // many list views reject events that carry several items.
                    foreach (var i in changedItems)
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, i));
                }
                else
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, changedItems, startingIndex));
            }
        }
    }
}
