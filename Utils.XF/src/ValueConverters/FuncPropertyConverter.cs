/*
 * Turns a function from P to T into a one-way value converter; Convert casts the value to P and
 * applies the function, and ConvertBack always throws.
 */
using System;
using Xamarin.Forms;

namespace Utils.ValueConverters
{
    /// <summary>
    /// Holds a function from P to T for a value converter.
    /// </summary>
    public class FuncPropertyConverter<P, T> : IValueConverter
    {		
		#region			** Instance Variables **

		private Func<P, T> _func;

		#endregion		// Instance Variables

		#region			** Constructors **

		/// <summary>
		/// No function is set here, so a later Convert call throws NullReferenceException.
		/// </summary>
		public FuncPropertyConverter() { }

		public FuncPropertyConverter(Func<P, T> func) => _func = func;

		#endregion // Constructors

		/// <summary>
		/// The cast throws when value is not a P, for example a string where P is int.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => _func((P)value);

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
	}
}
