/*
 * Renders table views. For an enhanced table view, it sets the element's background colour from
 * the shared configuration's table background colour each time a new element is attached. Other
 * table views keep their own colour.
 */
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using LordeZo;
using Utils.XF;

namespace Utils
{
    public class EnhancedTableViewRenderer : TableViewRenderer
    {
        [iOS.InsertLineNumbers]
        protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
        {
            #pragma warning disable CA1416
            base.OnElementChanged(e);

            // The type test also rejects a null new element, so a detach changes nothing.
            if (e.NewElement is Utils.EnhancedTableView)
            {
                (e.NewElement as Utils.EnhancedTableView).BackgroundColor = Configuration.Shared.TableBackgroundColour.ToXFColor();
            }

            #pragma warning restore CA1416
        }
    }
}
