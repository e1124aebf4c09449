using System;
using Xamarin.Forms;

namespace Utils
{
	public class DefaultContentPage : ContentPage
	{
		Action _onPopped;

		public Action OnPopped
		{
			set { _onPopped = value; }
		}

		public DefaultContentPage()
			: base()
		{
		}

		/// <summary>
		/// Invokes the callback only if one has been set.
		/// </summary>
		public virtual void Popped()
		{
			_onPopped?.Invoke();
		}

		/// <summary>
		/// An empty section, and a settings-style table with rows of their own heights.
		/// </summary>
		protected TableSection MakeSection() => new TableSection();

		protected TableView MakeTable() => new TableView { Intent = TableIntent.Settings, HasUnevenRows = true };

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
	}
}
