/*
 * Wraps a SelectorCellGrid in a ContentView and keeps a key-to-value map that feeds the grid its
 * buttons. AddButton stores or replaces a pair, then hands the grid a fresh list of every pair. A
 * grid tap comes back through ButtonSelected, which records the key, notifies the grid's Selected
 * property and raises SelectionChanged. The styling setters forward straight to the grid.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Utils
{
    public class SelectorView<TKey, TValue> : ContentView
    {
        #region								** Configuration **

        public Color SelectedColor
        {
            set => _grid.SelectedBackgroundColor = value;
        }

        public Color TextColor
        {
            set => _grid.TextColor = value;
        }

        public Color UnselectedBackgroundColor
        {
            set => _grid.UnselectedBackgroundColor = value;
        }

        public float FontSize
        {
            set => _grid.FontSize = value;
        }

        /// <summary>
        /// Sets the grid's background, not this view's own; the setter hides the inherited
        /// BackgroundColor.
        /// </summary>
        public Color BackgroundColor
        {
            set => _grid.BackgroundColor = value;
        }

        public Action<TKey> SelectionChanged
        {
            set => _selectionChanged = value;
        }

        public TKey Selected
        {
            set
            {
                // The default comparer handles null keys, and an equal key causes no notification;
                // this setter never raises SelectionChanged.
                if (!EqualityComparer<TKey>.Default.Equals(_selected, value))
                {
                    _selected = value;
                    UpdateSelected();
                }
            }
        }

        #endregion // Configuration

        #region					** Private State **

        private SelectorCellGrid _grid;
        private Dictionary<TKey, TValue> _keyValues = new Dictionary<TKey, TValue>();
        private Action<TKey> _selectionChanged;
        private TKey _selected;

        #endregion // Private State

        #region					** Private Methods **

        private void UpdateSelected()
        {
            _grid.NotifyPropertyChanged(nameof(SelectorCellGrid.Selected));
        }

        private void RefreshButtons()
        {
            var pairs = new List<KeyValuePair<TKey, TValue>>();
            foreach (var pair in _keyValues)
            {
                pairs.Add(pair);
			}
            // The grid receives every pair on each refresh, not just the added or changed one.
            _grid.ResetInfo(pairs);
        }

        /// <summary>
        /// Unlike the Selected setter, this notifies and raises SelectionChanged even when the
        /// tapped key is already selected.
        /// </summary>
        private void ButtonSelected(TKey key){
            _selected = key;
            _grid.NotifyPropertyChanged(nameof(SelectorCellGrid.Selected));
            if (_selectionChanged != null) _selectionChanged(_selected);
        }

        #endregion // Private Methods

        #region					** Constructor **

        public SelectorView()
        {
            _grid = new SelectorCellGrid();
            // Grid taps call back into ButtonSelected, the only path that raises SelectionChanged.
            _grid.TappedCell = ButtonSelected;
            this.Content = _grid;
            _keyValues = new Dictionary<TKey, TValue>();
        }

        #endregion // Constructor

        public void AddButton(TKey key, TValue value)
        {
            // Scanning for an equal key lets an existing value be replaced instead of Add throwing
            // on a duplicate; either way the grid is refreshed once.
            foreach (var pair in _keyValues)
            {
                if (EqualityComparer<TKey>.Default.Equals(key, pair.Key))
                {
                    _keyValues[key] = value;
                    RefreshButtons();
                    return;
                }
            }
            _keyValues.Add(key, value);
            RefreshButtons();
        }
    }
}
