using NativeLibrary.iOS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UIKit;
using Utils;
using Utils.iOS;
using Utils.XF;
using EventKit;

namespace Calendar
{
	/// <summary>
	/// Fluent builder for EKEvent, used to add attachments.
	/// </summary>
	public class EKEventBuilder : BaseBuilder<EKEventBuilder, EKEvent>
	{
	}
}
