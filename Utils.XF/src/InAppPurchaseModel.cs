/*
 * Holds the details of one in-app purchase for data binding. Each settable property stores its
 * field and raises PropertyChanged with its own name. The setters are write-only, so values reach
 * a view only through the derived getters. Those getters compute from the fields and raise no
 * change event of their own.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace Utils
{
	public class InAppPurchaseModel : INotifyPropertyChanged
	{
		string _id;
		string _minimumVersion;
		string _title;
		string _description;
		string _localizedPrice;
		bool _purchased;
		bool _rewardedAd;
		bool _rewarded;
		string _usageURL;
		bool _requiresPermission;
		bool _hasPermission;
		string _priceCaption;
		string _image;

		public event PropertyChangedEventHandler PropertyChanged;

		public string Id { set { _id = value; OnPropertyChanged(this, nameof(Id)); } }
		public string MinimumVersion { set { _minimumVersion = value; OnPropertyChanged(this, nameof(MinimumVersion)); } }
		public string Title { set { _title = value; OnPropertyChanged(this, nameof(Title)); } }
		/// <summary>
		/// A string converts implicitly to a FormattedString, so the title becomes a single span.
		/// Setting Title raises only Title, so bindings on this property are not notified.
		/// </summary>
		public FormattedString FormattedTitle { get { return $"{_title}"; } }
		public string Description { set { _description = value; OnPropertyChanged(this, nameof(Description)); } }
		public string LocalizedPrice { set { _localizedPrice = value; OnPropertyChanged(this, nameof(LocalizedPrice)); } }
		public bool Purchased { set { _purchased = value; OnPropertyChanged(this, nameof(Purchased)); } }
		public bool RewardedAd { set { _rewardedAd = value; OnPropertyChanged(this, nameof(RewardedAd)); } }
		public bool Rewarded { set { _rewarded = value; OnPropertyChanged(this, nameof(Rewarded)); } }
		public string UsageURL { set { _usageURL = value; OnPropertyChanged(this, nameof(UsageURL)); } }
		/// <summary>
		/// True until Purchased is set to true. Setting Purchased raises only its own name, so
		/// bindings on this property are not told.
		/// </summary>
		public bool DisplayPrice { get { return !_purchased; } }
		public bool RequiresPermission { set { _requiresPermission = value; OnPropertyChanged(this, nameof(RequiresPermission)); } }
		public bool HasPermission { set { _hasPermission = value; OnPropertyChanged(this, nameof(HasPermission)); } }
		public string PriceCaption { set { _priceCaption = value; OnPropertyChanged(this, nameof(PriceCaption)); } }
		/// <summary>
		/// Example: description "Removes ads" and price "$1.99" give "Removes ads.\n$1.99.". A null
		/// field interpolates as empty, so with neither set the result is ".\n.".
		/// </summary>
		public string Subtitle { get { return $"{_description}.\n{_localizedPrice}."; } }
		public string Image { set { _image = value; OnPropertyChanged(this, nameof(Image)); } }

		/// <summary>
		/// The sender is passed in explicitly, and every setter passes this.
		/// </summary>
		private void OnPropertyChanged(object sender, string propertyName)
		{
			PropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
		}
	}
}
