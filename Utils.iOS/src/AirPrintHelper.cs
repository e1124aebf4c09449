/*
 * Prints a view through the shared iOS print controller as a single page. Before printing, it
 * switches the app's shared colour mode to light. Print keeps the caller's callback and the
 * previous mode in fields, so both belong to the latest call. PrintCompleted logs any error, puts
 * that mode back and then runs the callback.
 */
using System;
using Foundation;
using UIKit;
using CoreGraphics;
using LordeZo;
using Utils.XF;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.AirPrintHelper))]

namespace Utils
{
	public class AirPrintHelper : IAirPrintHelper, Utils.XF.Contracts.IPrintHelper
	{

		public AirPrintHelper() : base()
		{
		}

		/// <summary>
		/// Prints the view in light colour mode; the old mode is put back when printing ends.
		/// </summary>
		public bool Print(UIView view, Action completed = null)
		{
			_completed = completed;
			_oldColorMode = Configuration.Shared.ColorMode;
			Configuration.Shared.ColorMode = LordeZo.Helpers.ColorMode.LightMode;
			var printController = UIPrintInteractionController.SharedPrintController;
			printController.PrintPageRenderer = new UIViewPrintPageRenderer(view);
			// Present returns before the job ends, so true is returned whatever the outcome; the
			// real result arrives later in PrintCompleted.
			printController.Present(true, PrintCompleted);
			return true;
		}

		[iOS.InsertLineNumbers]
		private void PrintCompleted(UIPrintInteractionController handler, bool completed, NSError err)
		{
			// A job that did not complete but carries no error is not logged; the mode is restored
			// and the callback runs in every case.
			if (!completed && err != null)
			{
				Console.WriteLine("Error: " + err.Description);
			}

			Configuration.Shared.ColorMode = this._oldColorMode;

			_completed?.Invoke();
		}

		private Action _completed;
		private LordeZo.Helpers.ColorMode _oldColorMode;
	}
}
