/*
 * Handles user-activity callbacks. When an activity is continued elsewhere, it calls Continue on
 * the pending continuity activity held by ContinuityConnectivityEffect, then clears it so the same
 * activity isn't continued twice. Receiving data and saving do nothing.
 */
using Foundation;
using UIKit;
using LordeZo;
using Utils.XF.Effects;

namespace Utils
{
	public class UserActivityDelegate : NSUserActivityDelegate
	{
		[iOS.InsertLineNumbers]
		public override void UserActivityReceivedData(NSUserActivity userActivity, NSInputStream inputStream, NSOutputStream outputStream)
		{
		}

		[iOS.InsertLineNumbers]
		public override void UserActivityWasContinued(NSUserActivity userActivity)
		{
			var continuityActivity = ContinuityConnectivityEffect.ContinuityActivity 
				as ContinuityActivity;

			// When nothing is pending, or the pending value is not a ContinuityActivity, there is
			// nothing to continue and the stored value is left as it is.
			if(continuityActivity == null)
			{
				return;
			}

			continuityActivity.Continue();

			ContinuityConnectivityEffect.ContinuityActivity = null;
		}

		[iOS.InsertLineNumbers]
		public override void UserActivityWillSave(NSUserActivity userActivity)
		{
		}
	}
}
