/*
 * Renders every EntryCell through the stock renderer, then gives its text field a toolbar above
 * the keyboard with one Done button that ends editing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Foundation;
using LordeZo;

[assembly: ExportCell(typeof(EntryCell), typeof(Utils.MyEntryCellRenderer))]

namespace Utils
{
    public class MyEntryCellRenderer : EntryCellRenderer
    {
        public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
        {
            var cell = base.GetCell(item, reusableCell, tv);
            // The cast expects the base renderer's cell to be an EntryCellTableViewCell.
            AddDoneButton(((EntryCellTableViewCell)cell).TextField, (EntryCell)item);
            return cell;
        }

        [iOS.InsertLineNumbers]
        protected void AddDoneButton(UITextField textField, EntryCell cell)
        {
            UIToolbar doneToolbar = new UIToolbar();

            UIBarButtonItem done = new UIBarButtonItem(allano.Translations.Resx.AppResources.Done, UIBarButtonItemStyle.Plain,
                (b, e) =>
                {
                    // Resigning first responder closes the keyboard; nothing in the cell is
                    // changed here.
                    textField.ResignFirstResponder();
                });

            doneToolbar.SetItems(new UIBarButtonItem[] { done }, false);
            // SizeToFit gives the toolbar its natural height before it becomes the field's input
            // accessory.
            doneToolbar.SizeToFit();

            done.Enabled = true;

            textField.InputAccessoryView = doneToolbar;
        }
    }
}
