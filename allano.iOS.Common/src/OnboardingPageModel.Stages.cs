#region Using Directives

using System;
using System.Threading.Tasks;
using EventKit;

#endregion

namespace allano.iOS.Common {
	/// <summary>
	/// The onboarding stages, in the order they are shown, and the access requests made on the way.
	/// </summary>
	public partial class OnboardingPageModel {
		private const int RequestNotificationsStage = 1;
		private const int NotificationAccessStage   = 2;
		private const int ContactAccessStage        = 3;
		private const int CompletedStage            = 4;

		private async Task RequestCalendar() => await new EKEventStore().RequestAccessAsync( EKEntityType.Event );

		/// <summary>
		/// Reminder access is asked only when the app was started with reminders requested.
		/// </summary>
		private async Task RequestTasks() {
			if ( _requestReminders ) {
				await new EKEventStore().RequestAccessAsync( EKEntityType.Reminder );
			}
		}

		private void MoveToRequestNotificationsStage() => Stage = RequestNotificationsStage;

		private void MoveToNotificationAccessStage() => Stage = NotificationAccessStage;

		private void MoveToContactAccessStage() => Stage = ContactAccessStage;

		private void CompleteOnboarding( Action onCompleted ) {
			Stage = CompletedStage;
			onCompleted?.Invoke();
		}
	}
}
