using System;
using LordeZo;

namespace Utils.XF.Pages
{
	/// <summary>
	/// A page to pick a colour; OnColorSelected runs when the user has chosen.
	/// </summary>
	public interface IColorPage
	{
		string Title { set; }

		bool AlphaEnabled { set; }

		RGBA SelectedColor { get; set; }

		Action OnColorSelected { set; }
	}

	/// <summary>
	/// A page listing an enum's values, less ExcludeList; OnItemSelected runs when the user has chosen.
	/// </summary>
	public interface IEnumListViewPage<T> where T : Enum
	{
		string Title { set; }

		T[] ExcludeList { set; }

		T SelectedItem { get; set; }

		Action OnItemSelected { set; }
	}
}
