using System;
using System.Linq;
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.XF;
using Xamarin.Forms;
using LordeZo.XF.Controls.UltraCells;

namespace Utils
{
    /// <summary>
    /// An entry cell with a tappable placeholder label, an optional accessory view and a Completed
    /// callback.
    /// </summary>
    public class EnhancedEntryCell : UltraViewCell
    {
		Action _completed;
		EnhancedEntry _entry;
		StackLayout _stack;
		Grid _grid;

		/// <summary>
		/// Bindable so Text can follow a source; OnPropertyChanged passes changes on to UpdateText.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(EnhancedEntryCell));

		#region Properties
		/// <summary>
		/// This event is performed when the entry is Complete.
		/// </summary>
		/// <value>The completed.</value>
		public Action Completed {
			set {
			}
		}

		/// <summary>
		/// This placeholder is displayed when the entry is empty and unfocused.
		/// It's also set as the label's text and captures the user's tap.
		/// </summary>
		/// <value>The placeholder.</value>
		public string Placeholder {
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		}

		/// <summary>
		/// Setter passes through to TextProperty, so bindings and direct sets share one path.
		/// </summary>
		public string Text {
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		}

		public Keyboard Keyboard {
			set {
			}
		}

		/// <summary>
		/// Controls camel-case capitalisation of the entry.
		/// </summary>
		public bool CamelCase {
			set {
			}
		}

		/// <summary>
		/// Sets the return-key type shown on the keyboard.
		/// </summary>
		public ReturnKeyTypes ReturnKey {
			set {
			}
		}
		#endregion

		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnhancedEntryCell() {
		}
		#endregion

		#region Public void
		/// <summary>
		/// When the Entry's accessory changes, your changed view is added to the Grid Row 1 Column 1
		/// If the accessory view goes away it will be removed from the Grid.
		/// </summary>
		/// <param name="view">View.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAccessoryView(View view) {
		}
		#endregion
		#region Bindable Handles
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string propertyName) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateText() {
		}

		/// <summary>
		/// Invokes the Completed callback, if any.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunCompleted() {
		}
		#endregion

		/// <summary>
		/// Keeps TextProperty in step with what the user types.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnEntryTextChanged(object sender, TextChangedEventArgs e) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnEntryCompleted(object sender, EventArgs e) {
		}

		/// <summary>
		/// A tap on the placeholder moves input to the entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnPlaceholderTapped(object s, EventArgs e) {
		}
	}
}
