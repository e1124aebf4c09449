/*
 * Shows a reminder's completion state as a table with a single switch row. The switch starts from
 * the model's Completed flag, and each flip writes the new value straight into the same model
 * object that was passed in, with no save or page rebuild.
 */
using Calendar.Standard.XF;
using Reminders.XF;
using Utils;
using Xamarin.Forms;

namespace Reminders
{
	public class ReminderCompletedPage : DefaultContentPage
	{
		TableSection _dateSection;
		DateSpinnerCell _dateSpinner;
		ReminderEventModel _model;

		public ReminderCompletedPage(ReminderEventModel model) : base()
		{
			_model = model;
			_dateSection = MakeSection();
			TableRoot root = new TableRoot();
			TableSection completedSection = MakeCompletedSection();
			TableView table = MakeTable();
			table.Root = root;
			root.Add(completedSection);
			Content = table;
		}

		/// <summary>
		/// A switch that marks the reminder completed or open again.
		/// </summary>
		TableSection MakeCompletedSection()
		{
			var completed = new SwitchCell { Text = "Completed".Translate(), On = _model.Completed };
			completed.OnChanged += (sender, e) => _model.Completed = e.Value;
			return new TableSection { completed };
		}
	}
}
