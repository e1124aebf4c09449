using Xamarin.Forms;

namespace LordeZo.XF
{
    public static class Extensions
    {
        /// <summary>
        /// Adds the app-wide implicit styles to the current application's resources: labels wrap
        /// by word.
        /// </summary>
        public static void SetDefaultStyles ()
        {
            Application.Current.Resources.Add (new Style (typeof (Label)) {
                Setters = { new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap } }
            });
        }
    }
}
