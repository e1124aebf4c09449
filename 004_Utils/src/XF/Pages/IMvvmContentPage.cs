namespace Utils.XF.Pages
{
	/// <summary>
	/// A page that can refresh its view from its model; the flags say whether to animate and
	/// whether to reload the data first.
	/// </summary>
	public interface IMvvmContentPage
	{
		void UpdateView(bool animated, bool reload);
	}
}
