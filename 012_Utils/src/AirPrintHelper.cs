using System;
using Foundation;
using UIKit;
using CoreGraphics;
using LordeZo;

namespace Utils
{
	public class AirPrintHelper : IAirPrintHelper, Utils.XF.Contracts.IPrintHelper
	{

		public AirPrintHelper() : base()
		{
		}

		/// <summary>
		/// Print completion callback: whether printing succeeded or failed, it restores the saved
		/// colour mode and then notifies the caller.
		/// </summary>
		[iOS.InsertLineNumbers]
		private void PrintCompleted(UIPrintInteractionController handler, bool completed, NSError err)
		{
			if (!completed && err != null)
			{
				Console.WriteLine("Error: " + err.Description);
			}

			// The colour mode saved before printing is put back in every case.
			Configuration.Shared.ColorMode = this._oldColorMode;

			_completed?.Invoke();
		}

		private Action _completed;
		private LordeZo.Helpers.ColorMode _oldColorMode;
	}
}
