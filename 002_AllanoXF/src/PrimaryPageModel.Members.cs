using System.Collections.Generic;
using allano.Translations.Resx;
using Utils;
using Xamarin.Forms;

namespace Allano.XF
{
    public partial class PrimaryPageModel
    {
        /// <summary>
        /// Texts of the popups, looked up by name.
        /// </summary>
        readonly System.Resources.ResourceManager t = AppResources.ResourceManager;

        public string BusyText { get; set; }

        /// <summary>
        /// The page's bounds as last laid out; popup buttons are sized from its width.
        /// </summary>
        public Rectangle BoundsRaw { get; set; }

        void SetToolbarColors()
        {
            foreach (var item in ToolbarItems ?? new List<ToolbarItem>())
                item.BackgroundColor = BackgroundColor;
        }

        async void Purchase(IInAppPurchase inAppPurchase)
        {
            await _inAppPurchaseService.PurchaseProduct(inAppPurchase.Id);
        }
    }
}
