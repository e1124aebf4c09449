/*
 * A ViewCell, also an IResizeLabelCell, that presents a string-to-string dictionary through a
 * Picker. It keeps the current key, a column definition for its label and a public ValueChanged
 * action.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Utils {
	public class DictionaryPickerCell : ViewCell, IResizeLabelCell {
		Dictionary<string, string> _values;
		string _key;

		Picker _picker;
		ColumnDefinition _labelDef;
		double _labelWidth = -1;

		public Action ValueChanged;

		#region Properties
		public string Key {
			set {
			}
		}

		public string Caption {
			set {
			}
		}

		public double LabelWidth {
			set {
			}
		}
		#endregion

		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DictionaryPickerCell(Dictionary<string, string> values) {
		}
		#endregion

		/// <summary>
		/// Protected, so subclasses can supply a different dictionary after the constructor has
		/// run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetValues(Dictionary<string, string> values) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SelectedIndexChanged(object sender, EventArgs e) {
		}
	}
}
