using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// A page that edits a model handed to it.
	/// </summary>
	public interface IModelPage<TModel>
	{
		void SetModel(TModel model);
	}

	/// <summary>
	/// Routes of the app's shell pages.
	/// </summary>
	public static class ApplicationUrls
	{
		public const string AlertPageURL = "AlertPage";
	}

	public static class XFUtilities
	{
		/// <summary>
		/// Goes to the shell route, then lets setup prepare the page shown when it edits a TModel.
		/// pageName names the page for the route.
		/// </summary>
		public static async Task MapShellPage<TModel>(string pageName, string route, Action<IModelPage<TModel>> setup)
		{
			await Shell.Current.GoToAsync(route);
			if (Shell.Current.CurrentPage is IModelPage<TModel> page)
				setup(page);
		}
	}

	public static class ShellExtensions
	{
		/// <summary>
		/// Goes to the route named after the model's type and hands the model to the page shown.
		/// </summary>
		public static async Task GoToModel<TModel>(this Shell shell, TModel model)
		{
			await shell.GoToAsync(typeof(TModel).Name);
			if (shell.CurrentPage is IModelPage<TModel> page)
				page.SetModel(model);
		}
	}
}
