/*
 * Holds the one date the completed-date picker page edits and returns, stored through the base
 * view model's GetProperty and SetProperty.
 */
using System;
using LordeZo;
using LordeZo.ViewModels;
using Calendar.Standard.Repositories;
using Calendar.Standard.ViewModels;
using Utils.XF;

namespace Reminders.Standard.XF.Pages
{
	public class TaskCompletedDatePageModel : BaseViewModel, ITaskCompletedDatePageModel
	{
		public DateTime Date 
		{ 
			get => GetProperty<DateTime>();
			set => SetProperty(value); 
		}
	}
}
