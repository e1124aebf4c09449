using System;
using System.Linq;
using Xamarin.Forms;

namespace Allano.Controls
{
    /// <summary>
    /// Lists the system time zones; picking one stores it in the repository's settings and closes
    /// the page.
    /// </summary>
    public class TimeZonePickerView : ContentPage
    {
        readonly Repository _repository;

        public TimeZonePickerView(Repository repository)
        {
            _repository = repository;

            var list = new ListView
            {
                ItemsSource = TimeZoneInfo.GetSystemTimeZones().Select(z => z.Id).ToList(),
            };
            list.ItemSelected += async (sender, e) =>
            {
                Repository.AppSettings.TimeZoneId = (string)e.SelectedItem;
                await Navigation.PopAsync();
            };
            Content = list;
        }
    }
}
