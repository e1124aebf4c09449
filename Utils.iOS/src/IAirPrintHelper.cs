/*
 * Declares printing of a UIView, reporting success as a bool, with an optional completion
 * callback.
 */
using System;
using UIKit;
using Foundation;

namespace Utils
{
    public interface IAirPrintHelper
    {
        bool Print(UIView view, Action completed = null);
    }
}
