using System;
using System.Collections.Generic;
using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace Utils
{
	public class NativePositionArgs
	{
		public Rect Position;
	}

	public class EnhancedFrame : Frame
	{
		/// <summary>
		/// The default value must be a float to match the declared property type.
		/// </summary>
		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(EnhancedFrame), 0.0f);
		public static readonly BindableProperty OnLongTapProperty = BindableProperty.Create(nameof(OnLongTap), typeof(Action), typeof(EnhancedFrame), null);
		public float BorderWidth { set { SetValue(BorderWidthProperty, value); } }
		public Action OnLongTap { set { SetValue(OnLongTapProperty, value); } }

		public Action<NativePositionArgs> FetchNativePosition;
		/// <summary>
		/// Always returns an empty rectangle.
		/// </summary>
		public Rect AbsolutePosition => new Rect(0, 0, 0, 0);
		bool _formattedMenuItems;

		public bool FormattedMenuItems
		{
			set { _formattedMenuItems = value; }
		}

		/// <summary>
		/// These menu providers are set here but never invoked in this class.
		/// </summary>
		Func<Dictionary<FormattedString, Action>> _fetchLongTapMenu;
		Func<Dictionary<FormattedString, Action>> _fetchTapMenu;

		public Func<Dictionary<FormattedString, Action>> FetchLongTapMenu
		{
			set
			{
				_fetchLongTapMenu = value;
			}
		}

		public Func<Dictionary<FormattedString, Action>> FetchTapMenu
		{
			set
			{
				_fetchTapMenu = value;
			}
		}

		/// <summary>
		/// This field is never assigned, so the property returns null.
		/// </summary>
		readonly Dictionary<FormattedString, Action> _longTapOptions;
		public Dictionary<FormattedString, Action> LongTapOptions => _longTapOptions;

		/// <summary>
		/// Raised on a tap of the frame, and on a long press where the platform reports one.
		/// </summary>
		public event EventHandler TappedAsync;
		public event EventHandler LongTapped;

		/// <summary>
		/// Run with CommandParameter when the native frame is tapped.
		/// </summary>
		public System.Windows.Input.ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		/// <summary>
		/// What the native frame runs on a long press: LongTapped, then OnLongTap.
		/// </summary>
		public Action LongTrigger => () =>
		{
			LongTapped?.Invoke(this, EventArgs.Empty);
			((Action)GetValue(OnLongTapProperty))?.Invoke();
		};

		public EnhancedFrame()
			: base()
		{
			GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TappedAsync?.Invoke(this, EventArgs.Empty)) });
		}

		public EnhancedFrame(View content)
			: this()
		{
			Content = content;
		}
	}
}
