/*
 * Replaces the renderer for every Label and tints each native subview with the label's text
 * colour. The tint is applied once when a label is first attached and again whenever its text
 * changes. Other property changes, including a change of text colour alone, leave the tint as it
 * was.
 */
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using LordeZo;

[assembly: ExportRenderer(typeof(Label), typeof(Utils.ExtendedLabelRenderer))]

namespace Utils
{
    public class ExtendedLabelRenderer : LabelRenderer
    {
        [iOS.InsertLineNumbers]
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            #pragma warning disable CA1416
            base.OnElementChanged(e);

            // A swap from an old element and a detach both return here, so only a first attach
            // tints.
            if ((e.OldElement != null) || (e.NewElement == null))
            {
                return;
            }

            UpdateUI();
            #pragma warning restore CA1416
        }

        [iOS.InsertLineNumbers]
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            #pragma warning disable CA1416
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                UpdateUI();
            }
            #pragma warning restore CA1416
        }

        [iOS.InsertLineNumbers]
        private void UpdateUI()
        {
            foreach (var view in this.Subviews)
            {
                // The colour is read from the element at call time, so a text update also picks up
                // the current text colour.
                view.TintColor = Element.TextColor.ToUIColor();
            }
        }
    }
}
