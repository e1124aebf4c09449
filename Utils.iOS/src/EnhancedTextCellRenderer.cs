/*
 * Renders an enhanced text cell as an EnhancedTextiOSCell with an accessory button built from the
 * cell's reload state, action icon, badge and command. GetCell builds the native cell and
 * subscribes to the forms cell's property changes. A change to any of the listed properties
 * rebuilds the accessory from scratch. UpdateAccessory shows a disabled loading image while
 * reloading; otherwise it loads the icon from its URI on a background task and applies it on the
 * main thread. With nothing to show, it removes the accessory.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using LordeZo;
using Utils.XF;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
    public class EnhancedTextCellRenderer : TextCellRenderer
    {
        /// <summary>
        /// The text cell in an EnhancedTextiOSCell with its accessory, rebuilt as the cell changes.
        /// </summary>
        public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
        {
            // When no cell is offered for reuse, an EnhancedTextiOSCell is passed in so the base
            // renderer fills that type, which the cast expects.
            var nativeCell = (EnhancedTextiOSCell)base.GetCell(item, reusableCell ?? new EnhancedTextiOSCell(), tv);
            var xfCell = (EnhancedTextCell)item;
            UpdateAccessory(nativeCell, xfCell);
            // The lambda captures this native cell, so later changes to the forms cell update the
            // accessory on the cell returned here.
            xfCell.PropertyChanged += (sender, args) => EnhancedHandlePropertyChanged(xfCell, args, nativeCell);
            return nativeCell;
        }

        [iOS.InsertLineNumbers]
        private void EnhancedHandlePropertyChanged(EnhancedTextCell xfCell, PropertyChangedEventArgs args, EnhancedTextiOSCell nativeCell)
        {
            // ActionCommand is matched by its name string, while the other properties use their
            // bindable property names.
            if (args.PropertyName == EnhancedTextCell.TextProperty.PropertyName ||
                args.PropertyName == EnhancedTextCell.DetailProperty.PropertyName ||
                args.PropertyName == EnhancedTextCell.ImageSourceProperty.PropertyName ||
                args.PropertyName == EnhancedTextCell.ActionIconUriProperty.PropertyName ||
                args.PropertyName == EnhancedTextCell.IsReloadingProperty.PropertyName ||
                args.PropertyName == "ActionCommand")
            {
                UpdateAccessory(nativeCell, xfCell);
            }
        }

        [iOS.InsertLineNumbers]
        private static void UpdateAccessory(UITableViewCell cell, EnhancedTextCell core)
        {
            // An accessory is built when any of the three is set; IsReloading counts only when it
            // is exactly true.
            if (core.ActionIconUri != null || core.ActionCommand != null || core.IsReloading == true)
            {
                var button = new BadgeButton();

                // Reloading takes priority: when an icon URI is also set, the loading image is
                // shown and the icon is not fetched.
                if (core.IsReloading == true)
                {
                    var nativeButton = new UIButton(new CoreGraphics.CGRect(0, 0, 24, 24));

                    nativeButton.SetBackgroundImage(UIImage.FromBundle("loading-circle.gif"), UIControlState.Normal);
                    button.Button = nativeButton;

                    button.Button.Enabled = false;
                }

                else if (core.ActionIconUri != null)
                {
                    var nativeButton = new UIButton(new CoreGraphics.CGRect(0, 0, 24, 24));

                    // The button is placed in the accessory below before the image arrives. When
                    // loading finishes, the image, the cleared text and the tint colour are
                    // applied on the main thread.
                    Task.Run(async () =>
                    {
                        var handler = new ImageLoaderSourceHandler();
                        var result = await handler.LoadImageAsync(ImageSource.FromUri(core.ActionIconUri));

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            nativeButton.SetBackgroundImage(result, UIControlState.Normal);
                            button.Button = nativeButton;

                            button.Text = null;
                            button.TitleLabel.TextColor = Configuration.Shared.TintColour.ToUIColor();
                        });
                    });
                }

                // A badge is set only for a positive count; zero or less leaves the badge
                // untouched.
                if (core.ActionBadge > 0)
                {
                    button.Badge.Value = core.ActionBadge;
                }

                cell.AccessoryView = button;

                if (core.ActionCommand != null)
                {
                    // The command runs with a null parameter. With no row selection style, tapping
                    // the row itself shows no highlight.
                    EventHandler handler = (sender, e) => core.ActionCommand.Execute(null);
                    button.TouchUpInside += handler;
                    cell.SelectionStyle = UITableViewCellSelectionStyle.None;
                }
            }
            else
            {
                // Clearing the accessory removes any button left on a reused cell.
                cell.AccessoryView = null;
            }
        }
    }
}
