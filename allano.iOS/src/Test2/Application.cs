using System;
using System.Runtime.CompilerServices;
using LordeZo;
using allano.iOS;
using allano.Workers;
using ObjCRuntime;
using UIKit;

namespace Test2
{
    public class Application
    {
        // This is the main entry point of the application.
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            // Touches the CustomAppDomainManager singleton before Setup and the UIKit run loop
            // start.
            Console.WriteLine(CustomAppDomainManager.Instance);
            // The handler must be attached before UIApplication.Main, which does not return while
            // the app runs.
            Setup();

            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main(args, null, typeof(AppDelegate));
        }

        /// <summary>
        /// The UnhandledException handler writes the crash log before the process ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Setup()
        {
            //Native exceptions
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e) {
                WriteExceptionLog((Exception)e.ExceptionObject);
            };
        }

        /// <summary>
        /// Writes the crash to the error log, which the next launch reads back, and keeps its time
        /// in the settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteExceptionLog(Exception ex)
        {
            Utils.Log.Exception(ex, "Unhandled exception");
            Utils.InternalSettings.LastCrash = DateTime.Now;
            Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
        }
    }
}
