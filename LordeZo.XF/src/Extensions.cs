namespace LordeZo.XF
{
    public static class Extensions
    {
        /// <summary>
        /// Adds the app-wide styles to the application's resources: the task cell's frame style and
        /// the style ids the list screens look up.
        /// </summary>
        public static void SetDefaultStyles ()
        {
            var resources = Xamarin.Forms.Application.Current.Resources;
            resources ["TaskCell"] = new Xamarin.Forms.Style (typeof (Xamarin.Forms.Frame)) {
                Setters = { new Xamarin.Forms.Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Xamarin.Forms.Thickness (10) } }
            };
            resources [Utils.XF.AppStyleSheet.QuickAddIconButtonStyleId] = Utils.XF.AppStyleSheet.QuickAddIconButtonStyleId;
            resources [Utils.XF.AppStyleSheet.CheckboxStyleId] = Utils.XF.AppStyleSheet.CheckboxStyleId;
        }
    }
}
