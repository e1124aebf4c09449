/*
 * Modal page that puts a two-row popup, a pointer frame over a bordered holding frame, on top of a
 * PopupBackgroundView that receives the highlight rectangle. The constructor builds the popup and
 * ignores input; Add places one item in the holding frame, and a tappable item turns input back
 * on. ShowPopupPage pushes the page modally; OnParentSet then sets the highlight top and animates
 * the popup in, and LayoutChildren translates it to line up with the highlight. Dismiss moves the
 * highlight below the page and pops it.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using LordeZo.Helpers;
using Xamarin.Forms;

namespace Utils.XF.Views
{
	public class PopupHighlightPage : ContentPage
	{
		/// <summary>
		/// Milliseconds for each rotate and fade.
		/// </summary>
		const int _animationDuration = 150;

		PopupBackgroundView _background;
		View _pointerView;
		Frame _holdingView;
		Rectangle _highlightRect;
		PopupHighlightPage _parentPage;
		IColorModeHelper _colorModeHelper;

		public View DisplayView { set => AddChild(value); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PopupHighlightPage(PopupHighlightPage parentPage, Rectangle rect, float cornerRadius = 5)
		{
			_parentPage = parentPage;
			_highlightRect = rect;
			SetContent(BuildPopup());
			// Touches pass through until an Add with an action makes the page take input.
			InputTransparent = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PopupHighlightPage(Rectangle rect, float cornerRadius = 5)
		{
			_highlightRect = rect;
			SetContent(BuildPopup());
			InputTransparent = true;
		}

		/// <summary>
		/// The text overload wraps the text in a centred Label with a margin; the
		/// Action&lt;View&gt; overload below uses a plain Label.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(string text, Action action, bool dismiss = true) => Add(new Label { Text = text, Margin = new Thickness(10, 5), HorizontalTextAlignment = TextAlignment.Center }, action, dismiss);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(string text, Action<View> action, bool dismiss = true) => Add(new Label { Text = text }, action, dismiss);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(View view, Action action, bool dismiss = true)
		{
			// A null action is allowed; the tap then only dismisses.
			Add(view, _ => action?.Invoke(), dismiss);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(View view, Action<View> action, bool dismiss = true)
		{
			var frame = new Frame
			{
				Margin = 0,
				Padding = 10,
				HasShadow = false,
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Start,
				Content = view,
			};
			// A tap passes the item's view to the action, then pops the page if dismiss is true.
			frame.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(() =>
				{
					action?.Invoke(view);
					if (dismiss) Dismiss();
				})
			});
			InputTransparent = false;
			// Replaces the holding frame's content, so only the most recently added item is shown.
			_holdingView.Content = frame;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(View view) => AddChild(view);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddChild(View view)
		{
			var frame = new Frame
			{
				Margin = 0,
				Padding = 10,
				HasShadow = false,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				Content = view,
			};
			// Replaces the shown item too, but adds no tap handling and leaves InputTransparent
			// unchanged.
			_holdingView.Content = frame;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dismiss()
		{
			// Moves the highlight's top to Height plus its own height, below the page, before
			// popping; with no Navigation nothing is popped.
			ShiftHighlight(Height);
			_ = Navigation?.PopModalAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			base.LayoutChildren(x, y, width, height);
			// Example: y 0, height 800 and highlight Y 300 translate both frames by 501;
			// SetHighlightTop then gets Height - 800 + 300.
			SetTranslation(y + height - _highlightRect.Y);
			SetHighlightTop(Height - y - height + _highlightRect.Y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentSet()
		{
			base.OnParentSet();
			// Shows the popup once the page is pushed; a popped page has no parent and shows nothing.
			if (Parent == null) return;
			// Example: Height 800 and a highlight at Y 500, height 50, give offset 250 and flip
			// true, because its top is in the lower half.
			ShowPopup(Height - _highlightRect.Bottom, _highlightRect.Y > Height / 2);
		}

		public void ShowPopupPage(bool animated)
		{
			// Not awaited; once pushed, OnParentSet starts the popup.
			Application.Current.MainPage.Navigation.PushModalAsync(this, animated);
		}

		/// <summary>
		/// Two rows: the pointer frame over the bordered frame that holds the item.
		/// </summary>
		Grid BuildPopup()
		{
			_pointerView = new Frame { Margin = new Thickness(15, 0), BackgroundColor = Color.Transparent };
			_holdingView = new Frame { Margin = new Thickness(15, 0), Padding = new Thickness(5, 10), CornerRadius = 5, BorderColor = Color.FromHex("AAAAAA") };
			var grid = new Grid
			{
				RowSpacing = 0,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } },
			};
			grid.Children.Add(_pointerView, 0, 0);
			grid.Children.Add(_holdingView, 0, 1);
			return grid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetContent(Grid popup)
		{
			// The popup goes into InternalChildren after the background instead of replacing
			// Content, so both stay on the page.
			Content = _background = new PopupBackgroundView();
			InternalChildren.Add(popup);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateCutout(double offset)
		{
			_background.Rectangle = _highlightRect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		async void AnimateIn(double offset, bool flip)
		{
			if (flip)
			{
				SetTranslation(offset);
				// When flipped, the frames are moved first, and the holding frame fades in only
				// after the pointer finishes turning 180 degrees.
				await _pointerView.RotateTo(180, _animationDuration, Easing.SinOut);
				_ = _holdingView.FadeTo(1, _animationDuration);
			}
			else
			{
				_ = _pointerView.RotateTo(0, _animationDuration, Easing.SinOut);
				_holdingView.TranslationY = 0;
				UpdateCutout(offset);
				_ = _holdingView.FadeTo(1, _animationDuration);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetTranslation(double offset)
		{
			// Pointer and holding frame always share one vertical offset, one unit past the given
			// value.
			_pointerView.TranslationY = _holdingView.TranslationY = offset + 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		async void ShowPopup(double offset, bool flip)
		{
			if (flip)
			{
				// Puts the highlight top at Height minus the pointer's translation and height.
				SetHighlightTop(Height - _pointerView.TranslationY - _pointerView.Height);
				AnimateIn(offset, flip);
			}
			else
			{
				SetHighlightTop(Height - _pointerView.TranslationY - _pointerView.Height);
				AnimateIn(offset, flip);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ShiftHighlight(double offset)
		{
			_highlightRect.Y = offset + _highlightRect.Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetHighlightTop(double offset)
		{
			// Zero or negative values leave the highlight's top as it was.
			if (offset > 0)
				_highlightRect.Y = offset;
		}

	}
}
