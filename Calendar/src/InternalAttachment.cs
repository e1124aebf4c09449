/*
 * Holds an attachment's file name, URL and local URL in private fields.
 */
using LordeZo;
using Foundation;
using Utils;
using UIKit;

namespace Calendar
{
	public class InternalAttachment
	{
		string _fileName, _url, _localURL;
	}
}
