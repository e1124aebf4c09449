/*
 * Scroll view that shows a long list of rows lazily: rows come from the GetViewForRow callback by
 * index, and a null view ends the list. A transparent header box stands in for the height of rows
 * dropped above the viewport, and a footer box follows the body. StartLoad fills about twice the
 * viewport height once a real height and a callback exist; after that, scroll events and
 * ScrollingEnded append rows ahead and drop rows scrolled past. Reload clears all state and
 * refills from row 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Utils.XF.Views
{
	public class AutoLoadingScrollView : ScrollView
	{
		#region				** Configuration **

		public Action<double, double> SetContentOffset { set => _setContentOffset = value; }

		public Func<int, View> GetViewForRow { set => _getViewForRow = value; }

		public View FirstVisibleView { get; private set; }

		#endregion			// Configuration

		#region			** Lifecycle **

		public AutoLoadingScrollView() : base()
		{
			_checkSize = new Dictionary<View, double>();
			_body = new StackLayout();
			_body.VerticalOptions = LayoutOptions.FillAndExpand;
			_body.HorizontalOptions = LayoutOptions.FillAndExpand;
			_header = new BoxView() { BackgroundColor = Color.Transparent, IsVisible = false, HeightRequest = 0 };
			_footer = new BoxView() { BackgroundColor = Color.Transparent, IsVisible = false, HeightRequest = 0 };
			Content = new StackLayout()
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Children =
				{
					_header, _body, _footer
				}
			};
			// The footer offset takes the header height at the moment of each body resize, so a
			// header change alone does not move it.
			_body.SizeChanged += (s, a) => _footer.TranslationY = _header.HeightRequest;

			Scrolled += OnScrolled;
		}

		#endregion			// Lifecycle

		#region			** Event Handling For AutoLoading **

		private void OnScrolled(object sender, ScrolledEventArgs e)
		{
			// Nothing is loaded or dropped until StartLoad has set _firstView, so scroll events
			// before the first fill are ignored.
			if (_getViewForRow == null || _firstView == null) return;
			LoadLater();
			RemoveEarlierChildren();
		}

		/// <summary>
		/// Same work as OnScrolled, callable from outside when scrolling stops.
		/// </summary>
		public void ScrollingEnded()
		{
			if (_getViewForRow == null || _firstView == null) return;
			LoadLater();
			RemoveEarlierChildren();
		}

		/// <summary>
		/// Asked by the platform when the scroll nears the end: loads the rows that follow.
		/// </summary>
		public void RequestNextPage() => ScrollingEnded();

		#endregion		// Event Handling For AutoLoading

		#region			** Configured Code **

		public void Reload()
		{
			// Zeroing header and footer heights and emptying the body meets StartLoad's first-fill
			// test, so it refills from row 0; the offset callback then returns to the top.
			_firstRow = _lastRow = 0;
			_footer.HeightRequest = 0;
			_footer.IsVisible = false;
			_header.HeightRequest = 0;
			_header.IsVisible = false;
			_body.Children.Clear();
			_body.TranslationY = 0;
			_checkSize.Clear();
			FirstVisibleView = _firstView = null;
			_body.ForceLayout();
			StartLoad();
			_setContentOffset?.Invoke(0, 0);
		}

		#endregion		// Configured Code

		#region			** Private State **

		private Action<double, double> _setContentOffset;
		private Func<int, View> _getViewForRow;
		private View _firstView;
		private StackLayout _body;
		private BoxView _header;
		private BoxView _footer;
		private int _firstRow;
		private int _lastRow;
		/// <summary>
		/// Height recorded for each loaded view: HeightRequest divided by Scale, or HeightRequest
		/// as is when Scale is 0; with HeightRequest 60 and Scale 2 this is 30. Header and footer
		/// heights change by these values.
		/// </summary>
		private Dictionary<View, double> _checkSize;

		#endregion		// Private State

		#region		** Private Methods **

		private void RemoveEarlierChildren()
		{
			// At least one row always stays. A row goes once more than half of it is above
			// ScrollY: a 100-high row at Y 0 is dropped when ScrollY passes 50.
			while (_body.Children.Count > 1)
			{
				var child = _body.Children[0];
				if (child.Y + child.Height / 2.0 < ScrollY) // Allow 1/2 the height to go out of viewable parts
				{	
					_body.Children.RemoveAt(0);
					// The header grows by the dropped row's recorded height and _firstRow
					// advances, so row indexes stay matched to the body's first child.
					_header.HeightRequest += _checkSize[child];
					++_firstRow;
				}
				else
					break;
			}
			if (_firstRow > 0)
			{
				_header.IsVisible = true;
				_body.TranslationY = -_header.HeightRequest;
			}
		}

		private void RemoveLaterChildren()
		{
			while (_body.Children.Count > 1)
			{
				var child = _body.Children.Last();
				if (child.Y > ScrollY + Height)
				{
					_body.Children.Remove(child);
					_footer.HeightRequest += _checkSize[child];
					--_lastRow;
				}
				else
					break;
			}
			if (_footer.TranslationY + _footer.HeightRequest < Height)
				_footer.HeightRequest = Height - _footer.TranslationY;
			_footer.IsVisible = true;
		}

		private void LoadEarlier()
		{
			while (!_checkSize.ContainsKey(_firstView))
			{
				if (_firstRow == 0)
					return;
				var newView = _getViewForRow(_firstRow - 1);
				_checkSize.Add(newView, newView.Scale == 0 ? newView.HeightRequest : newView.HeightRequest / newView.Scale);
				_body.Children.Insert(0, newView);
				_header.HeightRequest -= _checkSize[newView];
				--_firstRow;
			}
			if (_firstRow == 0)
				_header.IsVisible = false;
		}

		private void LoadLater()
		{
			// Appends while the last row's bottom lies above ScrollY plus two viewport heights
			// plus the header height; with Height 500, ScrollY 1000 and no header, rows load until
			// that bottom reaches 2000.
			while (!_checkSize.ContainsKey(_firstView) || _body.Children.Last().Y + _body.Children.Last().HeightRequest < ScrollY + Height * 2 + _header.HeightRequest)
			{
				// A null view means there are no more rows, as in StartLoad.
				var newView = _getViewForRow(_lastRow + 1);
				if (newView == null)
					break;
				// Add throws if the callback returns a view already recorded, so each call must
				// yield a new instance.
				_checkSize.Add(newView, newView.Scale == 0 ? newView.HeightRequest : newView.HeightRequest / newView.Scale);
				_body.Children.Add(newView);
				// The footer shrinks by the new row's height and _lastRow moves to its index.
				_footer.HeightRequest -= _checkSize[newView];
				++_lastRow;
			}
		}

		#endregion // Private Methods

		#region			** Call to Load **

		/// <summary>
		/// Each size allocation retries StartLoad: the first one with a real height does the
		/// initial fill, and later ones top up rows as scrolling does.
		/// </summary>
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			StartLoad();
		}

		private void StartLoad()
		{
			// Without a finite positive height the fill target can't be computed, and without the
			// callback there is nothing to load.
			if (Height <= 0 || double.IsInfinity(Height) || _getViewForRow == null)
				return;
			// Empty header, footer and body mark a first fill; otherwise only a top-up runs.
			if (_header.HeightRequest == 0 && _footer.HeightRequest == 0 && _body.Children.Count == 0)
			{
				_firstRow = 0;
				// Starting at -1 makes the first request row 0.
				_lastRow = -1;
				var loadedHeight = 0.0;
				// Fills to twice the viewport height: with Height 400 and rows of 100, eight rows
				// load.
				while (loadedHeight < Height * 2)
				{
					var newView = _getViewForRow(_lastRow + 1);
					if (newView == null)
						break;
					_body.Children.Add(newView);
					if (!_checkSize.ContainsKey(newView))
						_checkSize.Add(newView, newView.Scale == 0 ? newView.HeightRequest : newView.HeightRequest / newView.Scale);
					++_lastRow;
					// A row whose recorded height is not positive ends the fill after being added,
					// as it would never raise loadedHeight and the loop could run on.
					if (_checkSize[newView] <= 0)
						break;
					loadedHeight += _checkSize[newView];
				}
				// The first loaded row becomes the anchor that scroll handling waits for.
				if (_firstView == null && _body.Children.Count > 0)
					FirstVisibleView = _firstView = _body.Children[0];
			}
			else
			{
				LoadLater();
				RemoveEarlierChildren();
			}
		}

		#endregion			// Call to Load
	}
}
