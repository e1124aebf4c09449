namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Task details page; Subject is the id of the list the task belongs to.
	/// </summary>
	public interface IEditTaskDetailsPage
	{
		string Subject { get; set; }
	}
}
