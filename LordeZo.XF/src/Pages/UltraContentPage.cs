using System.Collections.Generic;
using LordeZo.ViewModels;
using Xamarin.Forms;

namespace LordeZo.XF.Pages
{
	/// <summary>
	/// A content page whose content is one vertical stack (in a scroll view when asked), with the
	/// navigation bar colours it wants and its view model reachable by property name.
	/// </summary>
	public class UltraContentPage : ContentPage
	{
		Color _navigationBarBackgroundColor = Color.Default;
		Color _navigationBarTextColor = Color.Default;

		public UltraContentPage() : this(false)
		{
		}

		public UltraContentPage(bool scrolling)
		{
			Stack = new StackLayout();
			Content = scrolling ? new ScrollView { Content = Stack } : (View)Stack;
		}

		public StackLayout Stack { get; }

		// New elements for pages written in the fluent style, one per use.
		protected Label Label => new Label();
		protected Slider Slider => new Slider();
		protected BoxView BoxView => new BoxView();
		protected Image Image => new Image();
		protected CollectionView CollectionView => new CollectionView();
		protected StackLayout WrapperLayout => new StackLayout();
		protected View Space => new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };

		public IList<View> Children => Stack.Children;

		public IMessagingCenter MessagingCenter => Xamarin.Forms.MessagingCenter.Instance;

		public BaseViewModel ViewModel => BindingContext as BaseViewModel;

		public Color NavigationBarBackgroundColor
		{
			get => _navigationBarBackgroundColor;
			set { _navigationBarBackgroundColor = value; ApplyNavigationBarColors(); }
		}

		public Color NavigationBarTextColor
		{
			get => _navigationBarTextColor;
			set { _navigationBarTextColor = value; ApplyNavigationBarColors(); }
		}

		protected override void OnParentSet()
		{
			base.OnParentSet();
			ApplyNavigationBarColors();
		}

		void ApplyNavigationBarColors()
		{
			if (Parent is NavigationPage navigationPage)
			{
				if (_navigationBarBackgroundColor != Color.Default)
					navigationPage.BarBackgroundColor = _navigationBarBackgroundColor;
				if (_navigationBarTextColor != Color.Default)
					navigationPage.BarTextColor = _navigationBarTextColor;
			}
		}
	}
}

namespace LordeZo.XF.Pages
{
	public static class UltraStackExtensions
	{
		/// <summary>
		/// Appends a view to the page's stack, below the ones added before.
		/// </summary>
		public static void Add(this StackLayout stack, View view)
		{
			stack.Children.Add(view);
		}
	}
}
