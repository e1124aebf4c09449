using System.ComponentModel;

namespace Utils
{
	/// <summary>
	/// Model of the app's main (tabbed) page; CurrentPage is the index of the tab shown.
	/// </summary>
	public interface IMainPageModel : INotifyPropertyChanged
	{
		int CurrentPage { get; }
	}
}
