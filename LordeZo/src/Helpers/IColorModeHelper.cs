/*
 * Defines a colour-mode service that raises change notifications and offers a light/dark value
 * pick, and an abstract base built on the view-model notifier. The current mode lives in a static
 * field, so every instance shares it. InternalColorMode writes that field directly, without the
 * hook or a notification. The ColorMode setter, by contrast, runs the subclass's ColorModeChanged
 * first and then raises PropertyChanged.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo.Helpers
{
	public interface IColorModeHelper : System.ComponentModel.INotifyPropertyChanged
	{
		ColorMode ColorMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;

			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		T If<T>(T light, T dark) ;

	}

	public abstract class BaseColorModeHelper : LordeZo.ViewModels.BaseViewModel, IColorModeHelper
	{
		/// <summary>
		/// Static, so a mode set through one helper is what every other helper reads.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static ColorMode _currentMode;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseColorModeHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract ColorMode Default();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract void ColorModeChanged();

		public abstract T If<T>(T light, T dark);


		#region Properties
		public static ColorMode InternalColorMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _currentMode = value; }
		}

		/// <summary>
		/// A change runs the ColorModeChanged hook, then notifies ColorMode.
		/// </summary>
		public ColorMode ColorMode
		{
			get { return _currentMode; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_currentMode = value;
				ColorModeChanged();
				// With no argument, CallerMemberName fills in the property name, so listeners
				// receive "ColorMode".
				DoPropertyChanged();
			}
		}
		#endregion
	}
}
