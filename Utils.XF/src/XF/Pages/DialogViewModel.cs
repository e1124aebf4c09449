using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LordeZo;
using LordeZo.ViewModels;
using Xamarin.Forms;

namespace Utils.XF.Pages
{
	/// <summary>
	/// Base of the models behind the modal picker pages: the page sets what Close, Clear and
	/// Cancel do, and ButtonCommands offers the three as buttons, each keyed by its name.
	/// </summary>
	public class DialogViewModel : BaseViewModel
	{
		Func<object, Task> _close;
		Func<object, Task> _clear;
		Func<object, Task> _cancel;

		public Func<object, Task> Close { set => _close = value; }
		public Func<object, Task> Clear { set => _clear = value; }
		public Func<object, Task> Cancel { set => _cancel = value; }

		/// <summary>
		/// What the buttons hand to Close, Clear and Cancel.
		/// </summary>
		public object BindingContext { get; set; }

		public List<ButtonCommand> ButtonCommands { get; }

		public DialogViewModel()
		{
			ButtonCommands = new List<ButtonCommand>
			{
				new ButtonCommand(nameof(Close), new Command(async () => await _close(BindingContext))),
				new ButtonCommand(nameof(Clear), new Command(async () => await _clear(BindingContext))),
				new ButtonCommand(nameof(Cancel), new Command(async () => await _cancel(BindingContext))),
			};
		}

		/// <summary>
		/// Runs changed with the property name on every change of the model.
		/// </summary>
		public void OnChanged(Action<string> changed)
		{
			PropertyChanged += (s, e) => changed(e.PropertyName);
		}

		/// <summary>
		/// Executes the model's command of that name with the parameter.
		/// </summary>
		public Task ExecuteAsyncCommand(string name, object parameter)
		{
			((ICommand)this[name]).Execute(parameter);
			return Task.CompletedTask;
		}
	}

	/// <summary>
	/// One button of a dialog: its Key names the command, which the item also holds under that
	/// name, so a view bound to the item finds it by Key.
	/// </summary>
	public class ButtonCommand : BaseViewModel
	{
		public string Key { get; }

		public ButtonCommand(string key, ICommand command)
		{
			Key = key;
			this[key] = command;
		}
	}

	/// <summary>
	/// Model of the colour page.
	/// </summary>
	public interface IColorPageModel
	{
		RGBA SelectedColor { get; set; }
		bool AlphaEnabled { set; }
		RGBA Color { get; set; }
		int Red { get; set; }
		int Green { get; set; }
		int Blue { get; set; }
		float Alpha { get; set; }
		Func<object, Task> Close { set; }
		Func<object, Task> Clear { set; }
		Func<object, Task> Cancel { set; }
		object BindingContext { set; }
		List<ButtonCommand> ButtonCommands { get; }
		void OnChanged(Action<string> changed);
	}

	/// <summary>
	/// Model of the enum list page.
	/// </summary>
	public interface IEnumListViewPageModel<T> where T : Enum
	{
		T[] ExcludeList { set; }
		T SelectedItem { get; set; }
		List<EnumItem<T>> Items { get; }
		Func<object, Task> Close { set; }
		Func<object, Task> Clear { set; }
		Func<object, Task> Cancel { set; }
		object BindingContext { set; }
		Action<EnumItem<T>> ItemSelected { set; }
		ICommand ItemClicked { get; }
		Task ExecuteAsyncCommand(string name, object parameter);
	}
}
