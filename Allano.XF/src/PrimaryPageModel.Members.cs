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

        /// <summary>
        /// A purchase that goes through is thanked for, and then a review is asked for (once).
        /// </summary>
        async void Purchase(IInAppPurchase inAppPurchase)
        {
            if (await _inAppPurchaseService.PurchaseProduct(inAppPurchase.Id) != PurchaseResult.Succeeded)
                return;

            var thanks = _containerHelper.Resolve<Utils.XF.Views.IInfoPage>();
            thanks.Title = t.GetString("ThankYouForYourPurchase");
            thanks.Message = inAppPurchase.Title;
            thanks.AddButton(t.GetString("OK"), 1.5 * _deviceHelper.FontScale, () => { });
            await Application.Current.MainPage.Navigation.PushModalAsync((Page)thanks);
            await _inAppReviewService.RequestReviewAsync(nameof(Purchase));
        }
    }
}
