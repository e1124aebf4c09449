/*
 * Holds the data for a multi-column spinner: each column is a map from integer key to label, and
 * SelectedKeys keeps one chosen key per column in the same order. The view draws nothing itself;
 * SelectedIndex and TextColor raise property-change notifications, and SelectionChanged forwards
 * to the configured callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Utils
{
    public class SpinnerView : View
    {
        #region				** Configuration **

        /// <summary>
        /// The lists AddSpinner and SetSelected write to.
        /// </summary>
        public List<Dictionary<int, string>> Spinners { get; }

        public List<int> SelectedKeys { get; }

        public Action OnSelectionChanged
        {
            set => _onSelectionChanged = value;
        }

        public Color TextColor
        {
            set => OnPropertyChanged(nameof(TextColor));
        }

        /// <summary>
        /// The row picked in the first column; a change is announced so the native picker follows.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set { _selectedIndex = value; OnPropertyChanged(); }
        }

        #endregion // Configuration

        #region			** Lifecycle **

        public SpinnerView()
        {
            Spinners = new List<Dictionary<int, string>>();
            SelectedKeys = new List<int>();
        }

        #endregion  // Lifecycle

        #region				** Public Methods **

        public void AddSpinner(Dictionary<int, string> spinner)
        {
            Spinners.Add(spinner);
            // A new column starts on its first entry's key; First throws on an empty dictionary,
            // so each column needs at least one entry.
            SelectedKeys.Add(spinner.First().Key);
        }

        public void SetSelected(int spinner, int value)
        {
            // spinner indexes SelectedKeys and throws when out of range; value is a key, not a
            // row, is not checked against that column's map, and raises no change notification.
            SelectedKeys[spinner] = value;
        }

        #endregion			// Public Methods

        #region				** Private State **

        private readonly List<Dictionary<int, string>> _spinners = new List<Dictionary<int, string>>();
        private readonly List<int> _selectedKeys = new List<int>();
        private Action _onSelectionChanged;
        private int _selectedIndex = -1;

        #endregion			// Private State

        #region				** Spinner Cells **

        /// <summary>
        /// Does nothing when no OnSelectionChanged callback is set.
        /// </summary>
        public void SelectionChanged()
        {
            _onSelectionChanged?.Invoke();
        }

        #endregion			// Spinner Cells
    }
}
