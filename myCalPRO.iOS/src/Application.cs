using System;
using System.Diagnostics;
using Foundation;
using UIKit;

namespace myCalPRO.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            // The crash handler is attached before UIApplication.Main, which does not return while
            // the app runs, so nothing placed after it would run in time.
            Setup();
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main(args, null, "AppDelegate");
        }

        private static void Setup()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                try
                {
                    // A logging failure is caught here so it does not raise a second exception
                    // inside the unhandled-exception handler.
                    WriteExceptionLog((Exception)e.ExceptionObject);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(string.Format("Error logging {0}", ex));
                }
            };
        }

        /// <summary>
        /// Writes the crash to the error log, which the next launch reads back, and keeps its time
        /// in the settings.
        /// </summary>
        public static void WriteExceptionLog(Exception ex)
        {
            Utils.Log.Exception(ex, "Unhandled exception");
            Utils.InternalSettings.LastCrash = DateTime.Now;
            Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
        }
    }
}
