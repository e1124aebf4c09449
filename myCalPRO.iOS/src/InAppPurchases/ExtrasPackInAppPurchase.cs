using System;
using Utils;
using Calendar.InAppPurchases;
using allano.Translations;
using myCalPRO.Models;

namespace myCalPRO.iOS.InAppPurchases
{
    public class ExtrasPackInAppPurchase : BaseCalendarPurchase, IInAppPurchase
    {
        private string _localizedPrice;

        public override string Id => "com.dranora.mycalpro.extraspack";

        public string Title => GlobalTranslations.ExtrasPack;

        public string Description => GlobalTranslations.ExtrasPackDescription;

        public string LocalizedPrice { set => _localizedPrice = value; }

        public string UsageURL => Website.Help.EnhancedFeatures;

        public string Image => "extras_pack_large.png";

        /// <summary>
        /// Permission is required while the feature's request does not hold it.
        /// </summary>
        public bool RequiresPermission
        {
            get { return !App.RequiresPermission(Enhancements.EXTRAS_PACK_PURCHASE); }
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
