using Xamarin.Forms;

namespace Allano.Controls
{
    /// <summary>
    /// Page for editing tags; its padding, width and close button are set by the page that opens
    /// it.
    /// </summary>
    public class TagsPickerView : ContentPage
    {
        readonly Repository _repository;
        readonly ToolbarItem _close;

        public TagsPickerView(Repository repository)
        {
            _repository = repository;
            _close = new ToolbarItem { Text = "Close", Command = new Command(async () => await Navigation.PopAsync()) };
            ToolbarItems.Add(_close);
            Content = new StackLayout();
        }

        public Thickness OuterPadding { set { Padding = value; } }

        public double FixedWidth { set { Content.WidthRequest = value; } }

        public bool ShowClose
        {
            set
            {
                ToolbarItems.Remove(_close);
                if (value)
                    ToolbarItems.Add(_close);
            }
        }
    }
}
