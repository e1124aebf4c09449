/*
 * Opens the task details editor to add an all-day task to a calendar on a given due date, and
 * hands over an optional callback for after the save. AddEvent keeps the callback in a field that
 * EditReminderEvent reads, so the editor gets the callback from the most recent AddEvent call.
 */
using System;
using Xamarin.Forms;
using Autofac;
using Utils.XF;
using Utils.XF.Pages;
using Utils;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using LordeZo.XF;
using LordeZo;
using AutoMapper;
using LordeZo.XF.Fluent;
using Reminders.PCL;
using Calendar.Standard;
using Reminders.Standard;
using Reminders.Standard.XF.Pages;

namespace Reminders.XF
{
	public class ReminderEventEditor : IReminderEventEditor
	{
		private ReminderEventModel _model;
		private Action _onSave;

		public void AddEvent(string calendarId, DateTime due, Action onSave = null)
		{
			var data = new TaskEvent { CalendarIdentifier = calendarId, DueDate = due, IsAllDay = true };
			_onSave = onSave;

			EditReminderEvent(data);
		}

		async void EditReminderEvent(TaskEvent data)
		{
			var editPage = PageHelper.ResolvePage<IEditTaskDetailsPage>();
			var taskPage = (IEditTaskPage)editPage;
			taskPage.Add(data.CalendarIdentifier, data.DueDate.Value);
			taskPage.Saved = _onSave;
			await this.PresentPage(editPage);
		}
	}
}
