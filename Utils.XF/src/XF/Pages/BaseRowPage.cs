/*
 * Base for settings-style table pages, with helpers that open modal pickers for an enum value or a
 * colour. Each helper resolves the picker from Container and sets its title. Given a non-blank
 * binding name, it seeds the picker from ViewModel[binding] and installs a callback that writes
 * the choice back and pops the modal. It then pushes the picker wrapped in a NavigationPage. The
 * helpers are async void, so callers cannot await them.
 */
using allano.Translations;
using System;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using Xamarin.Forms;
using LordeZo.XF.Pages;
using Autofac;

namespace Utils.XF.Pages
{
	public class BaseRowPage : UltraContentPage
	{
		public BaseRowPage()
		{
		}

		/// <summary>
		/// The section holding the page's link rows.
		/// </summary>
		public TableSection LinkSection { get; set; }

		/// <summary>
		/// A settings-style table with rows of their own heights.
		/// </summary>
		protected TableView MakeTable() => new TableView { Intent = TableIntent.Settings, HasUnevenRows = true };

		protected async void PresentEnumList<T>(string title, T[] excludeList, string binding) where T : Enum
		{
			var page = Container.Resolve<IEnumListViewPage<T>>();
			page.Title = title;
			page.ExcludeList = excludeList;

			// With a blank binding the picker still opens, but its choice is written nowhere.
			if (!string.IsNullOrWhiteSpace(binding))
			{
				// The bound property must hold a T, or the unboxing cast throws.
				page.SelectedItem = (T)ViewModel[binding];

				page.OnItemSelected = async () =>
				{
					ViewModel[binding] = page.SelectedItem;
					await Navigation.PopModalAsync();
				};
			}

			// The NavigationPage wrapper gives the modal a navigation bar showing the title.
			await Navigation.PushModalAsync(new NavigationPage((Page)page));
		}

		protected async void PresentColorPage(string title, bool alphaEnabled, Func<bool> permissionAction, string binding)
		{
			var page = Container.Resolve<IColorPage>();
			page.Title = title;
			// AlphaEnabled's setter resets the working colour, which is why it runs before
			// SelectedColor is seeded.
			if (alphaEnabled)
				page.AlphaEnabled = true;

			if (!string.IsNullOrWhiteSpace(binding))
			{
				// AlphaEnabled was set above, so this color replaces the grey default it wrote.
				page.SelectedColor = (RGBA)ViewModel[binding];

				page.OnColorSelected = () =>
				{
					ViewModel[binding] = page.SelectedColor;
					Navigation.PopModalAsync();
				};
			}

			await Navigation.PushModalAsync(new NavigationPage((Page)page));
		}

		/// <summary>
		/// Follows the same steps as PresentEnumList.
		/// </summary>
		protected async void PresentEnumListWithIconNameMapper<T>(string title, T[] excludeList, string binding, Func<T, bool> permissionAction = null) where T : Enum
		{
			var page = Container.Resolve<IEnumListViewPage<T>>();
			page.Title = title;
			page.ExcludeList = excludeList;

			if (!string.IsNullOrWhiteSpace(binding))
			{
				page.SelectedItem = (T)ViewModel[binding];

				page.OnItemSelected = async () =>
				{
					ViewModel[binding] = page.SelectedItem;
					await Navigation.PopModalAsync();
				};
			}

			await Navigation.PushModalAsync(new NavigationPage((Page)page));
		}
	}
}
