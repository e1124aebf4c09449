/*
 * Builds the attachment menu for one calendar event: one item per stored attachment, a note item,
 * and items to add a photo, a recorded video, a library video or an audio file. Stored attachments
 * are JSON strings read from the event's calendar data, and each file item opens a share dialog
 * for its local file. The photo and both video items share one picked handler, which stores the
 * media through EKEventBuilder, refreshes the event's notifications, sends AttachmentAddedMessage,
 * dismisses the picker and disposes the menu.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Contacts;
using CoreFoundation;
using Foundation;
using LordeZo;
using MobileCoreServices;
using Newtonsoft.Json.Linq;
using UIKit;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;

namespace Calendar
{
	public class AttachmentsMenu : BaseMenu
	{
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AttachmentsMenu (IEvent ev, UIViewController controller)
		{
			var cal = ev.getLordeZoCalendar ();
			bool hasNoteAttachment = false;
			// Each attachment is parsed from JSON, and its title property decides whether it is
			// shown as the note or as a file.
			foreach (var json in cal.Attachments) {
				var attachment = JObject.Parse (json);
				var title = attachment.Property (MainViewModel.EVENT_TITLE).Value.ToObject<string> ();
				var file = new FileData (attachment);
				// The note is recognised only by the English note title; it gets the pencil icon
				// and opens the event's note, and finding it stops the extra note item added
				// below.
				if (title == MainViewModel.NOTE_ATTACHMENT_TITLE_EN) {
					hasNoteAttachment = title == MainViewModel.NOTE_ATTACHMENT_TITLE_EN;
					View.Append (new MenuItemData {
						Title = Strings.attachments_note,
						Icon = ImageNames.pencil,
						OnClick = (args) => {
							GA.TrackFeature ("Attachments", "Note");
							ev.ShowNote (controller);
							return true;
						}
					});
				} else {
					// Any other attachment is listed under its own title and shares its file.
					View.Append (new MenuItemData {
						Title = title,
						OnClick = (args) => {
							GA.TrackFeature ("Attachments", "Open Action");
							try {
								// The local path of the file's URL is shared, typed as UTF-8 plain
								// text, under the attachment's file name.
								var item = new ShareableItem {
									Title = new UIActivityViewControllerItemSourceString (title),
									TypeIdentifier = NSString.FromObject (UTType.UTF8PlainText),
									Data = NSUrl.FromFilename (file.Url.LocalPath),
									FileName = file.Name
								};
								ShowShareDialog (new[] { item }, UIAlertControllerStyle.Alert, controller);
							} catch (Exception e) {
								e.ReportToAppCenter (new {
									title = title
								});
							}
							return true;
						}
					});
				}
			}
			// A note item is still offered when the event has no note attachment yet.
			if (!hasNoteAttachment) {
				View.Append (new MenuItemData {
					Title = Strings.attachments_note,
					Icon = ImageNames.pencil,
					OnClick = (args) => {
						GA.TrackFeature ("Attachments", "Note");
						ev.ShowNote (controller);
						return true;
					}
				});
			}
			// A picked or recorded photo or video is attached to the event, and the picker closed.
			EventHandler<UIImagePickerMediaPickedEventArgs> picked = async (sender, e) => {
				try {
					bool isImage = false;
					NSUrl url = null;
					// The media type chooses the URL key: images use ImageUrl, and videos or
					// movies use MediaURL; any other type leaves url null.
					switch (e.Info [UIImagePickerController.MediaType].ToString ()) {
					case "public.image":
						isImage = true;
						url = (NSUrl)e.Info [UIImagePickerController.ImageUrl];
						break;
					case "public.video":
					case "public.movie":
						url = (NSUrl)e.Info [UIImagePickerController.MediaURL];
						break;
					}
					var data = PHAssetHelper.ReadFileByUrl (url);
					// A first read that returns null is retried once after 100 ms.
					if (data == null) {
						await Task.Delay (100);
						data = PHAssetHelper.ReadFileByUrl (url);
					}
					// Images are rebuilt from the original UIImage, while videos keep their URL
					// together with the bytes just read.
					var file = isImage ? new FileData ((UIImage)e.Info[UIImagePickerController.OriginalImage]) : new FileData (url, data);
					new EKEventBuilder (ev).AddAttachment (file);
					ev.UpdateNotifications (ev.isAllDay());
					MessagingCenter.Send (this, AttachmentAddedMessage);
				} catch (Exception ex) {
					ex.ReportToAppCenter ();
				}
				// Runs after success and after a failure alike, so the picker is closed and the
				// menu disposed either way.
				controller.DismissViewController (true, null);
				Dispose ();
			};
			View.Append (new MenuItemData {
				Title = Strings.attachments_photo,
				Icon = ImageNames.image,
				OnClick = (args) => {
					GA.TrackFeature ("Attachments", "Photo");
					// The photo picker keeps its default source and media types and has no
					// Canceled handler.
					var picker = new UIImagePickerController ();
					picker.FinishedPickingMedia += picked;
					controller.PresentViewController (picker, true, null);
					return true;
				}
			});
			View.Append (new MenuItemData {
				Title = Strings.attachments_video,
				Icon = ImageNames.video,
				OnClick = (args) => {
					GA.TrackFeature ("Attachments", "Video");
					var picker = new UIImagePickerController ();
					// Records a movie with the camera, allowing editing, and exports it at 640x480
					// and medium quality.
					picker.SourceType = UIImagePickerControllerSourceType.Camera;
					picker.AllowsEditing = true;
					picker.MediaTypes = new string[] { UTType.Movie };
					picker.VideoExportPreset = AVFoundation.AVAssetExportSession.Preset640x480;
					picker.VideoQuality = UIImagePickerControllerQualityType.Medium;
					picker.FinishedPickingMedia += picked;
					picker.Canceled += (object sender, EventArgs e) => {
						controller.DismissViewController (true, null);
					};
					controller.PresentViewController (picker, true, null);
					return true;
				}
			});
			View.Append (new MenuItemData {
				Title = Strings.attachments_video_file,
				Icon = ImageNames.video,
				OnClick = (args) => {
					GA.TrackFeature ("Attachments", "Video Library");
					var picker = new UIImagePickerController ();
					// Offers only videos from the photo library.
					picker.SourceType = UIImagePickerControllerSourceType.PhotoLibrary;
					picker.MediaTypes = new string [] { UTType.Video };
					picker.FinishedPickingMedia += picked;
					picker.Canceled += (object sender, EventArgs e) => {
						controller.DismissViewController (true, null);
					};
					controller.PresentViewController (picker, true, null);
					return true;
				}
			});
			View.Append (new MenuItemData {
				Title = Strings.attachments_audio_file,
				Icon = ImageNames.musicalNote,
				OnClick = (args) => {
					GA.TrackFeature ("Attachments", "Video Library");
					// The audio item presents a MediaPicker as a form sheet and does not attach
					// the picked handler.
					var picker = new MediaPicker (UTType.Audio);
					picker.ModalPresentationStyle = UIModalPresentationStyle.FormSheet;
					controller.PresentViewController (picker, true, null);
					return true;
				}
			});
		}

		/// <summary>
		/// Sent once an attachment is added.
		/// </summary>
		public const string AttachmentAddedMessage = "AttachmentAdded";

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Show ()
		{
			base.Show ();
		}
	}
}
