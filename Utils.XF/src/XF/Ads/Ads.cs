using Xamarin.Forms;

namespace Utils.XF.Ads
{
	/// <summary>
	/// A banner advert; Visible is true while an advert is loaded and showing.
	/// </summary>
	public interface IBannerAd
	{
		bool Visible { get; }
	}

	/// <summary>
	/// A rewarded (watch to unlock) advert.
	/// </summary>
	public interface IRewardedAd
	{
	}

	/// <summary>
	/// Banner advert state; no advert network is attached, so no advert gets loaded and it stays hidden.
	/// </summary>
	public class BannerAd : IBannerAd
	{
		public bool Visible { get; }
	}

	/// <summary>
	/// The view that holds a banner advert in the page's advert bar.
	/// </summary>
	public class BannerAdvertControl : ContentView
	{
	}
}
