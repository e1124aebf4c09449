/*
 * Shows a spinner element as a native picker view whose model writes the picked row back to the
 * element's SelectedIndex. The picker and model are created once, when no control exists. After
 * that, a property change on the element reloads the picker's rows. When SelectedIndex is zero or
 * more, the wheel then moves to it without animation.
 */
using System;
using LordeZo;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;

[assembly: ExportRenderer(typeof(Utils.SpinnerView), typeof(Utils.SpinnerViewRenderer))]

namespace Utils
{
    public class SpinnerViewRenderer : ViewRenderer<SpinnerView, UIPickerView>
    {
        [iOS.InsertLineNumbers]
        protected override void OnElementChanged(ElementChangedEventArgs<SpinnerView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unhooking stops a replaced element from driving this picker.
                e.OldElement.PropertyChanged -= SpinnerPropertyChanged;
            }

            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    var picker = new UIPickerView();
                    
                    // Element already refers to the new element here, because the base call above
                    // has run.
                    _model = new StatusPickerViewModel(Element);
                    
                    picker.Model = _model;
                    picker.ShowSelectionIndicator = true;
                    
                    SetNativeControl(picker);
                }

                e.NewElement.PropertyChanged += SpinnerPropertyChanged;
            }
        }

        [iOS.InsertLineNumbers]
        private void SpinnerPropertyChanged(object sender, EventArgs e)
        {
            // No model means no picker was built by this renderer, so there is nothing to reload.
            if (_model != null)
            {
                //My Model shares same List<string> memory allocation so I can just reload from PickerView.
                Control.ReloadAllComponents();
            }

            var spinnerView = sender as SpinnerView;

            // A negative index means nothing is selected, so the wheel stays where it is.
            if (spinnerView.SelectedIndex < 0)
            {
                return;
            }
            
            // The selection is made in component 0.
            Control.Select(spinnerView.SelectedIndex, 0, false);
        }
        
        private StatusPickerViewModel _model;
    }
}
