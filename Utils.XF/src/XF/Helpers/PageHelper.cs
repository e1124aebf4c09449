/*
 * Keeps a background colour and copies it onto the application's main page each time it is set.
 * The colour can only be written here. The setter converts the RGBA value to a Xamarin.Forms
 * colour and leaves pages alone when no application or main page exists yet.
 */
using LordeZo;
using LordeZo.XF;
using Xamarin.Forms;

namespace Utils.XF.Helpers
{
    public partial class PageHelper : IPageHelper
    {
        RGBA _backgroundColor;
        readonly ResourceDictionary _resources;

        public RGBA BackgroundColor
        {
            set
            {
                _backgroundColor = value;
                // Only the page that is MainPage at the moment of the set gets the colour.
                InvokeBackgroundColorUpdate(_backgroundColor);
            }
        }

        public ResourceDictionary Resources { get; }

		bool _alwaysFullscreen = false;

		public PageHelper()
		{
		}

		/// <summary>
		/// Shows the colour behind the current main page.
		/// </summary>
		void InvokeBackgroundColorUpdate(RGBA color)
		{
			// The null-conditional covers both a missing Application.Current and a missing
			// MainPage, so an early set does not throw.
			if (Xamarin.Forms.Application.Current?.MainPage != null)
				Xamarin.Forms.Application.Current.MainPage.BackgroundColor = color.ToXFColor();
		}
	}
}
