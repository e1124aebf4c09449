using System;
using Xamarin.Forms;

namespace Utils.XF.Contracts
{
	/// <summary>
	/// Lets the user pick an image; the action gets the picked image's path.
	/// </summary>
	public interface IImageHelper
	{
		void SelectImage(Action<string> selectAction);
	}

	/// <summary>
	/// Shows a view as a dialog and dismisses it.
	/// </summary>
	public interface IGenericDialogHelper
	{
		void Show(View view);

		void Dismiss();
	}

	/// <summary>
	/// Marks a platform print service.
	/// </summary>
	public interface IPrintHelper
	{
	}
}
