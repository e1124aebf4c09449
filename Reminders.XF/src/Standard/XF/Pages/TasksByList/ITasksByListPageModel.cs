using System.Windows.Input;
using Utils.Standard;

namespace Reminders.Standard.XF.Pages.TasksByList
{
	/// <summary>
	/// Model of the page that lists one list's tasks.
	/// </summary>
	public interface ITasksByListPageModel
	{
		string ListId { get; }
		ObservableRangeCollection<TaskModel> TaskList { get; }
		string QuickAddTitle { get; set; }
		int QuickAddDueDate { set; }
		ICommand Toggle { get; }
		void QuickAdd();
		void Reload();
		System.Threading.Tasks.Task LoadAsync(string id, System.DateTime date);
	}
}
