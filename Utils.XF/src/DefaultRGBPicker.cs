/*
 * A text cell that carries an RGBA value, and a page that lays out a table of sections with one
 * slider per color channel, an alpha slider, a color preview cell and a null switch. The cell's
 * bindable Value sends every change through UpdateValue. The page can be built from an existing
 * RGBPickerCell or from a title alone, and takes the starting color along with the nullable and
 * alpha flags.
 */
using System;
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using Xamarin.Forms;

namespace Utils {
	public class RGBPickerCell : TextCell {
		INavigation _nav;

		/// <summary>
		/// The default is null. Every value change, whether from a binding or from SetValue,
		/// reaches UpdateValue through this static callback, which casts the bindable with as.
		/// </summary>
		public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(RGBA), typeof(RGBPickerCell), null, propertyChanged: (bindable, value, newValue) => (bindable as RGBPickerCell).UpdateValue());
		bool _alphaEnabled;
		bool _nullable;
		string _nullCaption;
		/// <summary>
		/// A public delegate field rather than an event, so assigning it drops any handler set
		/// before.
		/// </summary>
		public RGBPickerEventHandler ValueChanged;

		#region Properties
		public RGBA Value {
			set {
			}
		}

		public bool AlphaEnabled {
			set {
			}
		}

		public bool Nullable {
			set {
			}
		}

		/// <summary>
		/// This sets the caption of the null.
		/// </summary>
		/// <value>The null caption.</value>
		public string NullCaption {
			set {
			}
		}
		#endregion

		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBPickerCell(INavigation nav) {
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTapped() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string propertyName) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateValue() {
		}
	}

	public class RGBPickerPage : DefaultContentPage {
		RGBA _value;
		TableView _table;
		TableSection _nullSection;
		TableSection _colorSection;
		TableSection _alphaSection;
		TableSection _exampleSection;
		SwitchCell _nullValue;
		string _nullCaption;
		/// <summary>
		/// Red, green, blue and alpha each have their own slider cell; UpdateColor takes as its
		/// argument the slider that reported the change.
		/// </summary>
		SnapSliderCell _redSlider;
		SnapSliderCell _greenSlider;
		SnapSliderCell _blueSlider;
		SnapSliderCell _alphaSlider;
		ColorCell _colorCell;
		RGBPickerCell _cell;

		#region Properties
		public RGBA Value {
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		}

		public string NullCaption {
			set {
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// This overload takes the RGBPickerCell itself, while the next one takes only a title;
		/// both receive the starting color and the nullable and alpha flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBPickerPage(RGBPickerCell cell, RGBA color, bool nullable, bool alpha) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBPickerPage(string title, RGBA color, bool nullable, bool alpha) {
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateDisplayedCells(bool alpha) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateColor(SnapSliderCell sender) {
		}
	}
}
