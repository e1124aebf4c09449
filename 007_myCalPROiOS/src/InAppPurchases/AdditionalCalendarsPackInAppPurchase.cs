using Calendar.InAppPurchases;
using allano.Translations;
using myCalPRO.Models;
using System;
using Utils;

namespace myCalPRO.iOS.InAppPurchases
{
    public class AdditionalCalendarsPackInAppPurchase : BaseCalendarPurchase, IInAppPurchase
    {
        private string _localizedPrice;

        public override string Id => "com.dranora.mycalpro.additionalcalendars";

        public string Title => GlobalTranslations.AdditionalCalendars;

        public string Description => GlobalTranslations.AdditionalCalendarsDescription;

        /// <summary>
        /// Write-only; the stored price is not read anywhere in this class.
        /// </summary>
        public string LocalizedPrice { set => _localizedPrice = value; }

        public string UsageURL => Website.Help.EnhancedFeatures;

        public string Image => "additional_calendars_large_xf.png";
        
        public bool RequiresPermission
        {
            get { return App.RequiresPermission(Enhancements.ADDITIONAL_CALENDARS_PURCHASE); }
        }

        /// <summary>
        /// Same as RequiresPermission &amp;&amp; !Owned. For example, Owned=false with
        /// RequiresPermission=true gives true, and owning the purchase gives false.
        /// </summary>
        public bool HasPermission => !(Owned || !RequiresPermission);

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
