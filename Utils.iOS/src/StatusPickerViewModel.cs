/*
 * Picker model that reports the row the user picks to the spinner view by setting its
 * SelectedIndex. The component is ignored, so a pick in any column writes the same index.
 */
using System;
using LordeZo;
using UIKit;
using Foundation;

namespace Utils
{
    public class StatusPickerViewModel : UIPickerViewModel
    {
        public StatusPickerViewModel(SpinnerView view) : base()
        {
            this._view = view;
        }
        
        [iOS.InsertLineNumbers]
        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            _view.SelectedIndex = (int)row;
        }
        
        private SpinnerView _view;
    }
}
