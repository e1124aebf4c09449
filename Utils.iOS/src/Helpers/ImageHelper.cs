/*
 * Lets the user pick an image from the photo library with a UIImagePickerController shown over the
 * key window's root controller. SelectImage keeps the callback and the picker in fields for the
 * two handlers. The picked handler passes the file path of the image URL to the callback, or null
 * when there is no URL, and then dismisses the picker. Cancelling only dismisses it, so the
 * callback is never called.
 */
using System;
using System.Runtime.CompilerServices;
using UIKit;
using Utils.XF.Contracts;

namespace Utils.Helpers
{
	public class ImageHelper : IImageHelper
	{
		Action<string> _selectAction;
		UIImagePickerController _imagePicker;

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void SelectImage(Action<string> selectAction)
		{
			_selectAction = selectAction;
			_imagePicker = new UIImagePickerController {
				SourceType = UIImagePickerControllerSourceType.PhotoLibrary
			};
			_imagePicker.FinishedPickingMedia += Handle_FinishedPickingMedia;
			_imagePicker.Canceled += Handle_Canceled;
			UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(_imagePicker, true, null);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void Handle_FinishedPickingMedia(object sender, UIImagePickerMediaPickedEventArgs e)
		{
			_selectAction?.Invoke(e.ImageUrl?.Path);
			_imagePicker.DismissViewController(true, null);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public ImageHelper()
		{}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void Handle_Canceled(object sender, EventArgs e)
		{
			_imagePicker.DismissViewController(true, null);
		}
	}
}
