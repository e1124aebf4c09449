using System;
using System.Collections.Generic;
using Utils;

namespace Calendar.InAppPurchases
{
	/// <summary>
	/// Common state of the calendar's in-app purchases. Nothing is owned until the purchase
	/// service marks it purchased; derived classes name the product and describe it.
	/// </summary>
	public abstract class BaseCalendarPurchase : IInAppPurchase
	{
		public virtual string Id { get; }

		public virtual string MinimumVersion { get; set; }

		public virtual string Title { get; set; }

		public virtual string Description { get; set; }

		public virtual IEnumerable<string> FeatureList { get; set; } = new List<string> ();

		public virtual string LocalizedPrice { get; set; }

		public virtual string CurrencyCode { get; set; }

		public virtual long MicrosPrice { get; set; }

		public virtual string UsageURL { get; set; }

		public virtual string Image { get; set; }

		public virtual bool Purchased { get; set; }

		public bool Owned => Purchased;

		public virtual bool Enabled => Owned;

		public virtual DateTime? RewardStartTime { get; set; }

		public virtual bool RequiresPermission => !Owned;

		public virtual bool HasPermission => Owned;

		public virtual bool RewardedAd => false;

		public virtual void StartReward ()
		{
			RewardStartTime = DateTime.UtcNow;
		}

		/// <summary>
		/// Calls completed when the product is owned; otherwise nothing is unlocked.
		/// </summary>
		public virtual void RequestPermission (Action completed)
		{
			if (Owned)
				completed?.Invoke ();
		}

		public virtual void SetDefaults ()
		{
			Purchased = false;
			RewardStartTime = null;
		}
	}

	/// <summary>
	/// The widgets pack; the apps give its store product id.
	/// </summary>
	public abstract class BaseWidgetsInAppPurchase : BaseCalendarPurchase
	{
		public override string Title => allano.Translations.Resx.AppResources.WidgetsPack;

		public override string Description => allano.Translations.Resx.AppResources.WidgetsPackDescription;
	}
}
