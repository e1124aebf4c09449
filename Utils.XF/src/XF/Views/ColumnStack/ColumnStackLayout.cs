/*
 * Lays out the visible children in columns and nudges the tapped column and its neighbours
 * sideways toward or away from the page centre. A TouchEffect stores the last touch point, and
 * LayoutChildren combines it with TappedColumn and the widths and heights cached per size in
 * LayoutData. Changing the column count, the tapped column or a spacing, or a child's measure
 * changing, clears that cache and asks for a new layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Utils.XF.Effects;
using Xamarin.Forms;

namespace Utils.XF.Views.ColumnStack
{
	public class ColumnStackLayout : Layout<View>
	{
		/// <summary>
		/// Both spacings default to 6 and trigger a new layout when changed; here RowSpacing is the
		/// horizontal gap between columns and ColumnSpacing the vertical gap between stacked
		/// children.
		/// </summary>
		public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(ColumnStackLayout), 6d, propertyChanged: (bindable, oldvalue, newvalue) =>
			((ColumnStackLayout)bindable).InvalidateLayout());
		public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(ColumnStackLayout), 6d, propertyChanged: (bindable, oldvalue, newvalue) =>
			((ColumnStackLayout)bindable).InvalidateLayout());

		int _columns;
		int _tappedColumn;

		public int Columns
		{
			get => _columns;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The equality check runs before clamping, so zero or a negative value is stored
				// as 1.
				if (_columns == value) return;

				if (value <= 0)
					value = 1;

				_columns = value;
				InvalidateLayout();
			}
		}

		public int TappedColumn
		{
			get => _tappedColumn;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_tappedColumn == value) return;

				// Clamped to the columns there are; with none yet, or a negative value, it is 0.
				if (value >= Columns)
					value = Columns - 1;
				if (value < 0)
					value = 0;

				_tappedColumn = value;
				InvalidateLayout();
			}
		}

		public double ColumnSpacing
		{
			get => (double)GetValue(ColumnSpacingProperty);
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => SetValue(ColumnSpacingProperty, Math.Max(0, value));
		}

		public double RowSpacing
		{
			get => (double)GetValue(RowSpacingProperty);
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => SetValue(RowSpacingProperty, Math.Max(0, value));
		}

		Point _tappedLocation;
		Dictionary<Size, LayoutData> _layoutCache;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColumnStackLayout()
		{
			// Reuses a TouchEffect already attached if there is one, and turns on RecordLocation
			// so touch events carry a location.
			var effect = (TouchEffect)Effects.FirstOrDefault(e => e is TouchEffect);
			if (effect == null)
				effect = new TouchEffect { RecordLocation = true };
			else
				effect.RecordLocation = true;
			Effects.Add(effect);
			// Every touch event, of any type, overwrites the stored touch point.
			effect.TouchAction += TouchLocation;

			_layoutCache = new Dictionary<Size, LayoutData>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void TouchLocation(object sender, TouchActionEventArgs args)
		{
			_tappedLocation = args.Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void Effect_TouchAction(object sender, TouchActionEventArgs args)
		{
			if (args.Type == TouchActionType.Pressed)
				_tappedLocation = args.Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			// Looks up the cached column data by this exact width and height.
			var data = _layoutCache[new Size(width, height)];
			var colWidths = data.ColumnWidths;
			var colHeights = data.ColumnHeights;
			var tappedCol = TappedColumn;

			// Example: widths 100,100,100 and tapped column 1 give offset 100 - 50 = 50; a touch
			// at X 120 with RowSpacing 6 gives tappedX 76.
			var offset = colWidths.Take(tappedCol).Sum() - colWidths[tappedCol] / 2;
			var tappedX = _tappedLocation.X + RowSpacing * tappedCol - offset;
			// With width 300, (300 - 100) / 2 = 100 is greater than 76, so sign is +1 and adjust
			// is 15: the tapped column moves right 15 and each neighbour moves left 7.5.
			var sign = Math.Sign((width - data.ColumnWidths[tappedCol]) / 2 - tappedX);
			var adjust = sign == 0 ? 0 : data.ColumnWidths[tappedCol] * .15 * sign;


			var ySpacingOffset = 0d;
			for (var col = 0; col < Columns; col++)
			{
				var xPos = 0d;
				for (var j = 0; j < col; j++)
				{
					xPos += colWidths[j];
				}

				// Each column starts after the widths of all earlier columns plus one gap per
				// earlier column.
				xPos += col * RowSpacing;

				var xAdjust = 0d;
				if (col == tappedCol)
				{
					xAdjust = adjust;
					// Stays set for the columns that follow, so the tapped column and every later
					// column are shifted vertically by col times this value; earlier columns use
					// 0.
					ySpacingOffset = colHeights[col] - height;
				}

				else if (Math.Abs(tappedCol - col) == 1)
				{
					xAdjust = -.5 * adjust;
				}

				var yPos = 0.0;

				// True only for the tapped column and the one right after it; the column after it
				// moves left once.
				if ((tappedCol - col) * (tappedCol - col + 1) == 0)
					xPos += Math.Sign(tappedCol - col) * data.ColumnWidths[tappedCol] * .15;

				foreach (var child in Children)
				{
					if (!child.IsVisible)
						continue;
					// Widens the child to the column width; its height is whatever the child last
					// measured.
					child.WidthRequest = data.ColumnWidths[col];
					child.Layout(new Rectangle(x + xPos + xAdjust, y + yPos + col * ySpacingOffset, colWidths[col], child.Height));
					yPos += child.Height + ColumnSpacing;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InvalidateLayout()
		{
			base.InvalidateLayout();
			// Dropping cached sizes means the next layout cannot reuse widths from before the
			// change.
			_layoutCache.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnChildMeasureInvalidated()
		{
			base.OnChildMeasureInvalidated();
			_layoutCache.Clear();
		}
	}
}
