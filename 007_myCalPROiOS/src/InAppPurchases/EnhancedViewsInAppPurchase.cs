using Calendar.InAppPurchases;
using allano.Translations;
using myCalPRO.Models;
using System;
using Utils;

namespace myCalPRO.iOS.InAppPurchases
{
    public class EnhancedViewsInAppPurchase : BaseCalendarPurchase, IInAppPurchase
    {
        private string _localizedPrice;

        public override string Id => "com.dranora.mycalpro.enhancedviews";

        public string Title => GlobalTranslations.EnhancedViews;

        public string Description => GlobalTranslations.EnhancedViewsDescription;

        public string LocalizedPrice { set => _localizedPrice = value; }

        public string UsageURL => Website.Help.EnhancedFeatures;

        public string Image => "enhanced_view_large.png";

        public bool RequiresPermission
        {
            get { return App.RequiresPermission(Enhancements.EXTENDED_VIEWS); }
        }

        /// <summary>
        /// Same as RequiresPermission &amp;&amp; !Owned, so owning the purchase always makes this
        /// false.
        /// </summary>
        public bool HasPermission => !(Owned || !RequiresPermission);

        /// <summary>
        /// Request permission.
        /// </summary>
        /// <param name="completed"></param>
        public void RequestPermission(Action completed)
        {
            // When no permission is needed, completed runs at once without a prompt.
            if (!App.RequiresPermission(Enhancements.EXTENDED_VIEWS))
            {
                completed();
            }
            else
            {
                Service.PromptForPermission(this, completed);
            }
        }
    }
}
