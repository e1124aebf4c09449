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

        /// <summary>
        /// Permission is required while the feature's request does not hold it.
        /// </summary>
        public bool RequiresPermission
        {
            get { return !App.RequiresPermission(Enhancements.EXTENDED_VIEWS); }
        }

        /// <summary>
        /// The permission is held once the purchase is owned.
        /// </summary>
        public bool HasPermission => Owned;

        /// <summary>
        /// Request permission.
        /// </summary>
        /// <param name="completed"></param>
        public void RequestPermission(Action completed)
        {
            // When no permission is needed, completed runs at once without a prompt.
            if (!RequiresPermission)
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
