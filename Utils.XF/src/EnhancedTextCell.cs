/*
 * Extends TextCell with extra display state held mostly in bindable properties, so bindings and
 * styles can drive it. ActionIconUri and IsReloading pass straight through GetValue and SetValue.
 * ActionCommand and ActionBadge are plain auto-properties and raise no change notification.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Utils {
	public class EnhancedTextCell : TextCell {
		ViewCellAccessory _accessory;

		public static readonly BindableProperty SubtitleProperty = BindableProperty.Create("Subtitle", typeof(string), typeof(EnhancedTextCell), null);

		public static readonly BindableProperty SubtitleColorProperty = BindableProperty.Create("SubtitleColor", typeof(Color), typeof(EnhancedTextCell), Color.Black);

		/// <summary>
		/// An unset cell carries the literal caption "Default Value", not null or an empty string.
		/// </summary>
		public static readonly BindableProperty ValueCaptionProperty = BindableProperty.Create("ValueCaption", typeof(string), typeof(EnhancedTextCell), "Default Value");
		Action _invalidated;

		public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create("ImageSource", typeof(ImageSource), typeof(EnhancedTextCell), null);

		public static readonly BindableProperty ActionIconUriProperty = BindableProperty.Create("ActionIconUri", typeof(Uri), typeof(EnhancedTextCell), null);

		/// <summary>
		/// False by default; the IsReloading property reads and writes it directly.
		/// </summary>
		public static readonly BindableProperty IsReloadingProperty = BindableProperty.Create("IsReloading", typeof(bool), typeof(EnhancedTextCell), false);

		#region Properties
		public Action Invalidated {
			set {
			}
		}

		/// <summary>
		/// Valid options: None, DisclosureIndicator, Checkbox, Checkmark, Detail, ReorderControl
		/// </summary>
		public ViewCellAccessory Accessory {
			set {
			}
		}

		public string Subtitle {
			set {
			}
		}

		public Color SubtitleColor {
			set {
			}
		}

		public string ValueCaption {
			set {
			}
		}

		public Uri ActionIconUri {
			get => (Uri)GetValue(ActionIconUriProperty);
			set => SetValue(ActionIconUriProperty, value);
		}

		public bool IsReloading {
			get => (bool)GetValue(IsReloadingProperty);
			set => SetValue(IsReloadingProperty, value);
		}

		/// <summary>
		/// An auto-property, not bindable: assigning it raises no PropertyChanged, so bindings on
		/// it miss later changes.
		/// </summary>
		public System.Windows.Input.ICommand ActionCommand { get; set; }

		/// <summary>
		/// Also a plain int auto-property, zero until assigned.
		/// </summary>
		public int ActionBadge { get; set; }
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnhancedTextCell() {
		}
	}
}
