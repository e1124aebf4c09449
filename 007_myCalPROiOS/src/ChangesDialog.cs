using UIKit;
using Utils;
using Utils.Menu;
using Utils.Standard.Container;
using Utils.Standard.Helpers;
using Xamarin.Forms;

namespace myCalPRO.iOS
{
    public static class ChangesDialog
    {
        /// <summary>
        /// Setup the changes dialog: the changes shipped in changes.json are shown once, over the
        /// main page, on the first launch of a version that updates an earlier one.
        /// </summary>
        public static void Setup()
        {
            var app = DI.Resolve<IApplicationHelper>();
            var changes = DI.Resolve<IAppChangesHelper>();
            changes.ShowChanges = () =>
            {
                AppChangesDialog.LoadChanges(app.AppName, "changes.json", typeof(ChangesDialog));
                AppChangesDialog.Show();
            };

            if (InternalSettings.CurrentVersion != null && InternalSettings.CurrentVersion != app.AppVersion)
                Device.BeginInvokeOnMainThread(changes.Show);
            InternalSettings.CurrentVersion = app.AppVersion;
            DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
        }
    }
}
