// Stands in for Xamarin.iOS' EventKit enumerations (entity types, spans, authorization, event
// status and availability, recurrence frequency, calendar and source kinds).
namespace EventKit
{
	public enum EKEntityType
	{
		Event,
		Reminder
	}

	[System.Flags]
	public enum EKEntityMask
	{
		Event = 1,
		Reminder = 2
	}

	public enum EKAuthorizationStatus
	{
		Denied = 2,
		Authorized = 3
	}

	public enum EKSpan
	{
		ThisEvent,
		FutureEvents
	}

	public enum EKEventStatus
	{
		None,
		Canceled = 3
	}

	public enum EKEventAvailability
	{
		Busy,
		Free
	}

	public enum EKRecurrenceFrequency
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	public enum EKDay
	{
		Sunday = 1,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday
	}

	public enum EKCalendarType
	{
		Local,
		CalDav,
		Exchange,
		Subscription,
		Birthday
	}

	public enum EKSourceType
	{
		Local,
		Exchange,
		CalDav,
		MobileMe,
		Subscribed,
		Birthdays
	}

}
