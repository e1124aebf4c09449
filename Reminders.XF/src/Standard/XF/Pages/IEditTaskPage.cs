using System;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Page that edits an existing task or adds a new one to a list.
	/// </summary>
	public interface IEditTaskPage
	{
		void Edit(string id);
		void Add(string listId, DateTime due);
		Action Saved { set; }
	}
}
