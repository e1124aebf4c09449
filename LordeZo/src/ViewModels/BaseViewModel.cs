using System.Collections.Concurrent;
using System.Collections.Generic;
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

		bool _isBusy;

		/// <summary>
		/// True while the model is loading or saving.
		/// </summary>
		public bool IsBusy
		{
			get => _isBusy;
			set => DoPropertyChanged(ref _isBusy, value);
		}

		ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

		/// <summary>
		/// Reads or writes the named property; a name that is no property is kept as a loose value.
		/// </summary>
		public object this[string key]
		{
			get
			{
				var property = GetType().GetProperty(key);
				if (property != null)
					return property.GetValue(this);
				return _values.TryGetValue(key, out var value) ? value : null;
			}
			set
			{
				var property = GetType().GetProperty(key);
				if (property != null)
					property.SetValue(this, value);
				else
					_values[key] = value;
				DoPropertyChanged(key);
			}
		}

		/// <summary>
		/// Sets the field and raises PropertyChanged when the value differs; true when it changed.
		/// </summary>
		public bool SetField<T>(ref T field, T value, [CallerMemberName]string caller = "")
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;
			field = value;
			DoPropertyChanged(caller);
			return true;
		}

		/// <summary>
		/// A value kept in the model under the property's name; the type's default until set.
		/// </summary>
		public T GetProperty<T>([CallerMemberName]string caller = "")
		{
			return _values.TryGetValue(caller, out var value) ? (T)value : default(T);
		}

		public void SetProperty<T>(T value, [CallerMemberName]string caller = "")
		{
			_values[caller] = value;
			DoPropertyChanged(caller);
		}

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
      
		protected void OnPropertyChanged(string name) => DoPropertyChanged(name);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoPropertyChanged([CallerMemberName]string caller = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
		}
	}
}
