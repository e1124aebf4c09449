/*
 * Row and list view models for picking one enum value. EnumItem holds a value, the title derived
 * from it, and a selected flag that raises change notifications. The list model builds one item
 * per enum value in its constructor and gives each item the shared ItemClicked command, which
 * forwards the tapped item to the ItemSelected handler. SelectedItem keeps at most one item
 * selected. Reading it gives the first selected value, or default(T) when none is selected.
 */
using LordeZo;
using LordeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Input;
using Xamarin.Forms;

namespace Utils.XF.Pages
{
	public class EnumItem<T> : BaseViewModel where T : Enum
    {
        T _value;
        string _title;
        bool _selected;

        public T Value
        {
            get => _value;
            // Title follows the enum's ToString, so a member named Dark shows "Dark". Only Title
            // raises a change here, not Value.
            set { _value = value; Title = value.ToString(); }
        }

        public string Title
        {
            get => _title;
            private set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Run with this item when its row is tapped.
        /// </summary>
        public ICommand OnClick { get; set; }

        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                OnPropertyChanged(nameof(Selected));
            }
        }
    }

    /// <summary>
    /// Items is the list _items, which the selection and LoadItems work on.
    /// </summary>
    public class EnumListViewPageModel<T> : DialogViewModel, IEnumListViewPageModel<T>
        where T : Enum
    {
        T[] _excludeList;
        readonly List<EnumItem<T>> _items;

        public T[] ExcludeList
        {
            // The setter only stores the array, while items are built once in the constructor.
            set => _excludeList = value;
        }

		public List<EnumItem<T>> Items { get; }

        Action<EnumItem<T>> _itemSelected;

        public Action<EnumItem<T>> ItemSelected { set => _itemSelected = value; }

        /// <summary>
        /// A tapped row: hands the item to ItemSelected.
        /// </summary>
        public ICommand ItemClicked { get; }

        public EnumListViewPageModel()
        {
            // The command exists before LoadItems so every item gets this instance. _itemSelected
            // is read on each tap, so a handler set after construction still receives taps.
            ItemClicked = new Command<EnumItem<T>>(item => _itemSelected?.Invoke(item));
            _items = new List<EnumItem<T>>();
            Items = _items;
            LoadItems();
        }

        public T SelectedItem
        {
            get => _items.Where(x => x.Selected).Select(x => x.Value).FirstOrDefault();
            set
            {
                // Clearing every selected row first leaves at most one selected after the set.
                foreach (var item in _items.Where(x => x.Selected))
					item.Selected = false;

                // If no item matches, for example default(T) when 0 is not a member, nothing stays
                // selected.
                var newItem = _items.FirstOrDefault(x => x.Value.Equals(value));

				if (newItem is null)
					return;

                newItem.Selected = true;
			}
        }

        void LoadItems()
        {
            // AsOrdered keeps the parallel query in the order EnumGetValues returned.
            var items = LordeZo.Helpers.XamarinHelper.EnumGetValues<T>(_excludeList).AsParallel().AsOrdered().ToArray();
            _items.Clear();
            _items.AddRange(items.Select(value => new EnumItem<T> { Value = value, OnClick = ItemClicked }));
        }
	}
}
