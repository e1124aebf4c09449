using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LordeZo.ViewModels
{
	/// <summary>
	/// Base for bindable view models with PropertyChanged.
	/// </summary>
	public class BaseViewModel  : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		ConcurrentDictionary<string, object> _values;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoPropertyChanged<T>(ref T internalValue, T value, [CallerMemberName]string caller = "")
		{
			internalValue = value;
			DoPropertyChanged(caller);
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoPropertyChanged<T>(ref T internalValue, T value, params string[] notifyList)
		{
			internalValue = value;
			foreach (var name in notifyList)
				DoPropertyChanged(name);
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoPropertyChanged([CallerMemberName]string caller = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
		}
	}
}
