using System.Runtime.CompilerServices;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportCell(typeof(Utils.RefreshViewCell), typeof(Utils.Renderers.RefreshViewCellRenderer))]

namespace Utils.Renderers
{
    public class RefreshViewCellRenderer : ViewCellRenderer
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        public RefreshViewCellRenderer()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
        {
            var cell = base.GetCell(item, reusableCell, tv);

            // Deferred so the returned cell is in the table before its index path is looked up;
            // the row then reloads without animation. Only a new cell asks for it, as the reload
            // hands the row a cell again, and a cell not shown has no row to reload.
            if (reusableCell == null)
                Device.BeginInvokeOnMainThread(() => {
                    var index = tv.IndexPathForCell(cell); 
                    if (index != null)
                        tv.ReloadRows(new[]{index}, UITableViewRowAnimation.None);
                });

            return cell;
        }
    }
}
