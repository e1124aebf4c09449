using System;
using CoreAnimation;
using UIKit;

namespace LordeZo.UI
{
	/// <summary>
	/// A menu's button: its id, caption and action, shown as one of the menu's items. Once the menu
	/// is shown, View is the button drawn for it and Colors its layer.
	/// </summary>
	public class Button : Utils.MenuItem
	{
		public string Id { get; set; }

		public string Text { get => Name; set => Name = value; }

		public Action Action { get => TapAction; set => TapAction = value; }

		public UIView View { get; set; }

		public CALayer Colors => View.Layer;
	}

	/// <summary>
	/// Ids of the event menus' buttons.
	/// </summary>
	public static class Ids
	{
		public const string Edit = nameof (Edit), Delete = nameof (Delete), SetCompleted = nameof (SetCompleted),
			ClearCompleted = nameof (ClearCompleted), Delay = nameof (Delay), ShowInMaps = nameof (ShowInMaps),
			Category = nameof (Category), Color = nameof (Color), DeleteAsSpam = nameof (DeleteAsSpam),
			CopyEvent = nameof (CopyEvent), Print = nameof (Print), OK = nameof (OK), Cancel = nameof (Cancel),
			Call = nameof (Call), Message = nameof (Message), Tap = nameof (Tap), Email = nameof (Email),
			TurnOff = nameof (TurnOff), Map = nameof (Map), Navigate = nameof (Navigate);
	}

	/// <summary>
	/// Ids of the delay and colour menus' buttons.
	/// </summary>
	public static class Binding
	{
		public const string DelayOneHour = nameof (DelayOneHour), DelayTwoHours = nameof (DelayTwoHours),
			DelayOneDay = nameof (DelayOneDay), Red = nameof (Red), Orange = nameof (Orange), Yellow = nameof (Yellow),
			Green = nameof (Green), Blue = nameof (Blue), Black = nameof (Black), Clear = nameof (Clear);
	}
}
