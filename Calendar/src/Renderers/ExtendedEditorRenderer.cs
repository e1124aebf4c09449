/*
 * Makes a Xamarin.Forms ExtendedEditor read-only on iOS. It mirrors IsEditable onto the native
 * text view when the element is attached and after every property change.
 */
using System.ComponentModel;
using Calendar.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Calendar.ExtendedEditor), typeof(Calendar.Renderers.ExtendedEditorRenderer))]

namespace Calendar.Renderers
{
    public class ExtendedEditorRenderer : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // NewElement is null when the element is detached. UpdateEditable then finds no
            // ExtendedEditor and returns.
            UpdateEditable(e.NewElement);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var control = Control as UITextView;
            var editor = Element as ExtendedEditor;
            if (control == null || editor == null)
            {
                return;
            }
            UpdateEditable(editor);
            if (string.Equals(e.PropertyName, ExtendedEditor.IsEditableProperty.PropertyName))
            {
                UpdateEditable(editor);
            }
        }

        private void UpdateEditable(Editor editor)
        {
            var extendedEditor = editor as ExtendedEditor;
            // Only an ExtendedEditor with a native UITextView is handled. A plain Editor keeps the
            // state Xamarin.Forms gave it.
            var control = extendedEditor != null ? Control as UITextView : null;
            if (control == null)
            {
                return;
            }
            control.Editable = extendedEditor.IsEditable;

            if (!control.Editable)
            {
                control.SelectedTextRange = null;
                // Remove textview keyboard and clear cursor so the user can't interact, relevant with scrollable content
                control.BecomeFirstResponder();
                control.ResignFirstResponder();
            }
        }
    }
}
