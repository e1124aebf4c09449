/*
 * Draws one year as a grid, with months as columns and day numbers as rows, and hosts one
 * EventCalendarRow per month that draws that month's events. LayoutSubviews computes column
 * widths, then row heights, then places the rows and gives them their dates, each step reading
 * what the one before produced. Draw paints the background, grid lines, titles and each row's date
 * backgrounds through the background painter. _columnWidths is keyed by month 1 to 12 and _rows by
 * month tag, and the rows share the same width dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calendar.Repositories;
using Calendar.Standard.Helper;
using Calendar.Standard.Repositories;
using CoreGraphics;
using Foundation;
using LordeZo;
using UIKit;

namespace Calendar
{
	public class YearBody : UIView
	{
		private ICalendarRowHelper _calendarRowHelper;
		private ICalendarRowBackgroundPainter _backgroundPainter;
		private IViewColorHelper _colorHelper;
		private bool                            _printing;
		private Dictionary<int, EventCalendarRow> _rows;
		private List<nfloat>           _rowHeights;
		private Dictionary<int, float> _columnWidths;
		private nfloat                 _monthWidth;
		private nfloat                 _titleHeight;
		private int                    _columnCount;

		public DateTime Date { set; get; }

		public YearBody()
		{
			_rows          = new Dictionary<int, EventCalendarRow>();
			_rowHeights    = new List<nfloat>();
			_columnWidths  = new Dictionary<int, float>();
			_calendarRowHelper       = new CalendarRowHelper();
			_backgroundPainter       = new CalendarRowBackgroundPainter();
			_colorHelper             = new ViewColorHelper();
			// The month column fits the widest month title plus 5 points, and the title row is one
			// day-font line plus 8, the same as YearHeader's height.
			_monthWidth              = (nfloat) (new NSString(DateTimeHelper.MaxMonthTitle()).StringSize(Settings.YearViewMonthFont).Width + 5);
			_titleHeight             = Settings.YearViewDayFont.LineHeight + 8;
		}

		/// <summary>
		/// Rows are matched by month key, so this body must be laid out first: a key missing here
		/// throws.
		/// </summary>
		public void CopyRowEvents(YearBody source, CalendarRowModel model)
		{
			foreach (var pair in source._rows)
			{
				_rows[pair.Key].EventCalendarRow(pair.Value, model);
			}
		}

		/// <summary>
		/// Rows stay in _rows after being removed from the view.
		/// </summary>
		public void Unsubscribe()
		{
			foreach (var pair in _rows)
			{
				pair.Value.Unsubscribe();
				pair.Value.RemoveFromSuperview();
			}
		}

		/// <summary>
		/// Order matters: row heights read the column widths, and row layout reads both heights and
		/// widths.
		/// </summary>
		public override void LayoutSubviews()
		{
			CalcColWidths();
			CalcRowHeights();
			SetRowColumnWidths();
			SetRowModels();
			SetNeedsDisplay();
		}

		public override void Draw(CGRect rect)
		{
			base.Draw(rect);
			var ctx = UIGraphics.GetCurrentContext();
			// Draw order matters: each step paints over the last, and the fill colour one step
			// leaves is the one the next uses. For example, DrawColumnLines fills with the accent
			// colour that DrawMonthTitles leaves set.
			ctx.SetFillColor(Settings.BackgroundColor.CGColor);
			ctx.FillRect(rect);
			DrawColumnFillers(ctx, rect);
			ctx.SetFillColor(Settings.AccentBackgroundColor.CGColor);
			ctx.SetStrokeColor(Settings.GridLineColor.CGColor);
			DrawRowLines(ctx, rect);
			DrawMonthTitles(ctx);
			DrawColumnLines(ctx, rect);
			DrawColumnTitles(ctx);
			DrawRowBackgrounds(ctx);
			DrawDayTitles(ctx);
		}

		/// <summary>
		/// Each row's bottom edge gets a 1-point line, and the month initial for that row's index
		/// is drawn in the same frame.
		/// </summary>
		private void DrawRowLines(CGContext ctx, CGRect rect)
		{
			nfloat y      = _titleHeight;
			var    height = Frame.Height;

			CGRect frame;
			var    index = 0;
			foreach (var rowHeight in _rowHeights)
			{
				y += rowHeight;
				// Rows beyond the view's height are cut off unless printing.
				if (y > height && !_printing)
					break;
				frame = new CGRect(0, y - 0.5, Frame.Width, 1);
				ctx.FillRect(frame);
				UILabel label = new UILabel
				{
					Font          = Settings.YearViewMonthFont,
					Text          = CalendarAssist.GetMonthInitial(index),
					AttributedText = new NSAttributedString(CalendarAssist.GetMonthInitial(index),
						Settings.YearViewMonthFont),
					Frame = frame
				};
				label.DrawText(frame);
				++index;
			}
		}

		private void DrawMonthTitles(CGContext ctx)
		{
			ctx.SetFillColor(Settings.BackgroundColor.CGColor);
			ctx.FillRect(new CGRect(0, 0, Frame.Width, _titleHeight));
			ctx.SetFillColor(Settings.AccentBackgroundColor.CGColor);
			ctx.FillRect(new CGRect(0, 0, _monthWidth, _titleHeight));
			UILabel Gregorian = new UILabel
			{
				Font          = Settings.SourceRheinsbergFontFamilyMedium,
				Text          = NSBundle.MainBundle.GetLocalizedString("Gregorian", "Gregorian"),
				AttributedText = new NSAttributedString(NSBundle.MainBundle.GetLocalizedString("Gregorian", "Gregorian"),
					Settings.SourceRheinsbergFontFamilyMedium),
				Frame = new CGRect(0, 0, _monthWidth, _titleHeight)
			};
			Gregorian.DrawText(new CGRect(0, 0, _monthWidth, _titleHeight));
		}

		private void DrawColumnLines(CGContext ctx, CGRect rect)
		{
			nfloat x      = _monthWidth;
			var    height = Frame.Height;
			CGRect frame;
			var    sum = 0.0f;
			// Only the first _columnCount widths get a line, taken in the dictionary's enumeration
			// order, and the last rect covers everything from there to the right edge.
			for (var i = 0; i < _columnCount; i++)
			{
				frame         = new CGRect(x + sum - 0.5, 0, 1, height);
				sum           += _columnWidths.ElementAt(i).Value;
				ctx.FillRect(frame);
			}

			frame = new CGRect(x + sum - 0.5, 0, rect.Width - x - sum + 0.5, height);
			ctx.FillRect(frame);
		}

		private void DrawColumnFillers(CGContext ctx, CGRect rect)
		{
			nfloat y      = _titleHeight;
			var    height = Frame.Height;

			CGRect frame;

			if (y > height)
				return;

			// Fills the title band, the month column and everything below the title with the
			// current fill colour.
			frame = new CGRect(0, y, rect.Width, height);
			ctx.FillRect(new CGRect(0, 0, rect.Width, _titleHeight));
			ctx.FillRect(new CGRect(0, 0, _monthWidth, height));
			ctx.FillRect(frame);
		}

		private void DrawColumnTitles(CGContext ctx)
		{
			nfloat x = _monthWidth;

			foreach (var month in DateTimeHelper.ShortMonthNames)
			{
				const int codeOffset = 2;
				// Each title's width is looked up under the month's name code less codeOffset, and
				// the titles sit side by side starting at the month column.
				CGRect frame = new CGRect(x, 0, _columnWidths[CalendarAssist.GetMonthNameCode(month) - codeOffset], _titleHeight);
				UILabel label = new UILabel
				{
					Font = Settings.SourceRheinsbergFontFamilyMedium,
					Text = month,
					AttributedText = new NSAttributedString(month, Settings.SourceRheinsbergFontFamilyMedium),
					Frame = frame
				};
				label.DrawText(frame);
				x += frame.Width;
			}
		}

		private void DrawRowBackgrounds(CGContext ctx)
		{
			// The background painter draws each row with the same colour helper and this body's
			// year.
			foreach (var pair in _rows)
				_backgroundPainter.Draw(ctx, pair.Value, _colorHelper, Date);
		}

		private void DrawDayTitles(CGContext ctx)
		{
			nfloat yOffset = _titleHeight;

			nfloat xOffset = _monthWidth;
			const string textFormat = "{0}";
			int dayIndex = 0;
			foreach (var rowHeight in _rowHeights)
			{
				xOffset = _monthWidth;
				foreach (var columnWidth in _columnWidths)
				{
					// Months shorter than the row's day keep their space but get no title; for
					// example, row index 29 (day 30) is blank in February.
					if (dayIndex + 1 > DateTime.DaysInMonth(Date.Year, columnWidth.Key))
					{
						xOffset += columnWidth.Value;
						continue;
					}
					// The title is the weekday initial, a hyphen and the day number, for example
					// "-15" after the initial on the fifteenth.
					string str =
						$"{string.Format(textFormat, $"{_calendarRowHelper.GetDayOfWeekInitial(new DateTime(Date.Year, columnWidth.Key, dayIndex + 1).DayOfWeek)}-{dayIndex + 1}")}";
					CGRect frame = new CGRect(xOffset, yOffset, columnWidth.Value, rowHeight);
					UILabel label = new UILabel
					{
						Font = Settings.SourceRheinsbergFontFamilyMedium,
						Text = str,
						AttributedText = new NSAttributedString(str, Settings.YearViewDayFont),
						Frame = frame
					};
					label.DrawText(frame);
					if (columnWidth.Key == columnWidth.Value)
						break;
					xOffset += frame.Width;
				}

				yOffset += rowHeight;
				// Stops after row index 30, so at most 31 day rows are drawn.
				if (dayIndex == 30)
					break;
				++dayIndex;
			}
		}

		private void CalcRowHeights()
		{
			int dayIndex = 0;

			_rowHeights.Clear();

			while (true)
			{
				// Each row takes the tallest height any month needs for that day, and never less
				// than MinDayHeight.
				nfloat dayHeight = _calendarRowHelper.MinDayHeight;
				foreach (var key in _columnWidths.Keys)
				{
					int daysInMonth;
					try
					{
						daysInMonth = DateTime.DaysInMonth(new DateTime(Date.Year, key, 1).Year, key);
						// Past the end of a month, such as day index 30 in April, that month adds
						// no height.
						if (dayIndex >= daysInMonth)
						{
							continue;
						}
					}
					catch(Exception ex)
					{
						continue;
					}

					nfloat height = _calendarRowHelper.GetDayHeightByWidth(_columnWidths[key],
						new DateTime(Date.Year, key, dayIndex + 1));
					// On a small device, a zero height for any month but February ends the whole
					// calculation and leaves the rows found so far.
					if (height == 0 && Device.IsSmallDevice && key != 2)
						return;

					if (height > dayHeight && dayIndex < daysInMonth)
						dayHeight = height;
				}

				// Stops once the total height would pass 2.5 times the frame height, so the grid
				// may extend beyond the view, but not before each month's row has its height.
				if (_rowHeights.Count >= _rows.Count && ((_titleHeight + _rowHeights.Sum(h => (double) h) + dayHeight) / Frame.Height) > 2.5f)
					return;


				// For example, with a 600-point frame, rows are added until the title plus all
				// heights would pass 1500. Past day 31 every month is skipped, so each further row
				// is MinDayHeight.
				_rowHeights.Add(dayHeight);
				++dayIndex;
			}
		}

		/// <summary>
		/// The year is laid out as 12 columns when an even share is over 40 points or month names
		/// are off; otherwise it uses 6 in half-year mode, or 4. Each width is an even share of
		/// what is left over the months still to place, so later widths shift when a fixed one is
		/// taken. Off iPad, fixed widths of 32 and 37 points replace chosen months.
		/// </summary>
		private void CalcColWidths()
		{
			nfloat offset   = 6.5f;
			var remainingWidth = Frame.Width - (_monthWidth + offset);
			int columnCount     = 12;
			var columnWidth = remainingWidth / columnCount;
			float mayLength = 40;
			float marchLength = 32;
			float decemberLength = 37;
			// For example, with 600 points left, key 1 gets 600 / 12 = 50. Off iPad, key 2 gets
			// 32, leaving 518, and key 3 gets 518 / 10 = 51.8.
			if (columnWidth > mayLength || !_calendarRowHelper.UseMonthNames)
			{
				_columnCount     = columnCount;
				for (int index = 0; index < _columnCount; ++index)
				{
					if (index == 1)
					{
						if (DeviceHelper.IsIpad)
						{
							_columnWidths[index + 1] = (float) remainingWidth / columnCount;
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = marchLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else if (index == 11)
					{
						if (DeviceHelper.IsIpad)
						{
							// On iPad, the last month takes all the width still left.
							_columnWidths[index + 1] = (float) remainingWidth / (columnCount - index);
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = decemberLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else
					{
						_columnWidths[index + 1] = (float) remainingWidth / (columnCount - index);
						remainingWidth           -= _columnWidths[index + 1];
					}
				}
			}
			else if (CalendarAssist.IsHalfYear())
			{
				_columnCount = columnCount / 2;
				// All 12 widths are still set here, while _columnCount says 6 columns are drawn.
				for (int index = 0; index < columnCount; ++index)
				{
					if (index == 3)
					{
						if (DeviceHelper.IsIpad)
						{
							_columnWidths[index + 1] = (float) remainingWidth / columnCount;
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = marchLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else if (index == 9)
					{
						if (DeviceHelper.IsIpad)
						{
							_columnWidths[index + 1] = (float) remainingWidth / (columnCount / 2);
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = decemberLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else
					{
						_columnWidths[index + 1] = (float) remainingWidth / (columnCount - index);
						remainingWidth           -= _columnWidths[index + 1];
					}
				}
			}
			else
			{
				_columnCount = columnCount / 3;


				// All 12 widths are set here too, with _columnCount at 4.
				for (int index = 0; index < columnCount; ++index)
				{
					if ((index == 7) || (index == 1))
					{
						if (DeviceHelper.IsIpad)
						{
							_columnWidths[index + 1] = (float) remainingWidth / columnCount;
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = marchLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else if (index == 11)
					{
						if (DeviceHelper.IsIpad)
						{
							_columnWidths[index + 1] = (float) remainingWidth / (columnCount / 3);
							remainingWidth           -= _columnWidths[index + 1];
						}
						else
						{
							_columnWidths[index + 1] = decemberLength;
							remainingWidth           -= _columnWidths[index + 1];
						}
					}
					else
					{
						_columnWidths[index + 1] = (float) remainingWidth / (columnCount - index);
						remainingWidth           -= _columnWidths[index + 1];
					}
				}
			}
		}


		private void SetRowColumnWidths()
		{
			// columnLefts[i] holds the left edge of column i, starting after the month column.
			var    columnLefts = new nfloat[_columnWidths.Count];
			// Only columnLefts[0], the month column width, is read below.
			nfloat offset = _monthWidth;

			for (var i = 0; i < _columnWidths.Count; ++i)
			{
				columnLefts[i] =  offset;
				offset += _columnWidths[i + 1];
			}

			// With no rows yet, as on the first layout before SetRowModels, nothing is placed.
			if (_printing || _rows.Count == 0)
				return;

			// Every row ends with the filler width row 1 had before this pass, overriding what
			// SetColumnWidths just computed.
			var extra = _rows[1].FillerWidth;
			foreach (var pair in _rows)
			{
				pair.Value.ColWidths = _columnWidths;
				// Each row lies below the rows before it, as the row lines are drawn.
				pair.Value.Frame     = new CGRect(columnLefts[0] - 6.5,  (nfloat) 35.0 + _rowHeights.Take(pair.Key - 1).Sum(h => (double) h), Frame.Width - columnLefts[0] - (nfloat) 6.5, _rowHeights[pair.Key - 1]);
				// SetColumnWidths(false) derives the row's column edges from the new frame without
				// an immediate relayout.
				pair.Value.SetColumnWidths(false);
				pair.Value.FillerWidth = extra;
				pair.Value.LayoutIfNeeded();
			}
		}

		private void SetRowModels()
		{
			for (var i = 0; i < 12; ++i)
			{
				// Row i + 1 covers month i + 1 from its 1st to its last day, so a leap-year
				// February runs from 1 to 29.
				var date = new DateTime(Date.Year, i + 1, 1);
				var end  = new DateTime(Date.Year, i + 1, DateTime.DaysInMonth(date.Year, date.Month));
				if (!_rows.TryGetValue(i + 1, out var row))
				{
					// A new row starts hidden and shares this body's _columnWidths dictionary, and
					// its tag is both the month number and its _rows key.
					row = new EventCalendarRow {Hidden                  = true, Tag = i + 1, ColWidths = _columnWidths, ColumnCount = _columnCount,
						RowType        = RowType.DayOfMonth, ShowDayNames = this._calendarRowHelper.ShowDayNames};
					_rows[(int) row.Tag] = row;
					AddSubview(row);
					// A tap on an entry that has an editor of its own (a reminder list) opens it there;
					// on another event it shows the event's menu. A long press on an event offers to
					// cut, copy or duplicate it; elsewhere it shows the menu of the day pressed, the
					// row's days lying side by side across it.
					row.OnTap = ev =>
					{
						if (ev == null)
							return;
						if (EventEditorContainer.Get(ev.GetType()) is IEventEditor editor)
							editor.Edit(ev);
						else
							new EventMenu(ev).Show();
					};
					row.OnLongPress = ev =>
					{
						// An entry stored as an event is cut, copied or duplicated; on any other the
						// day's menu shows.
						if (ev?.native() != null)
						{
							new DuplicateMenu(ev, Utils.Dialogue.PresentingVC).Show();
							return;
						}
						var x = row.GestureRecognizers.OfType<UILongPressGestureRecognizer>().First().LocationInView(row).X;
						// Dividing the pressed x by DayWidth gives the day, clamped to the row: x
						// 47 with DayWidth 10 picks DateSet[4].
						new Day.DayMenu(row.DateSet[(int) Math.Min(row.DateSet.Length - 1, Math.Max(0, x / row.DayWidth))]).Show();
					};
				}
				else
				{
					row.RowType        = RowType.DayOfMonth;
					row.ColumnCount    = _columnCount;
					row.ShowDayNames   = this._calendarRowHelper.ShowDayNames;
				}
				// Every layout gives each row a fresh model and its month's dates, and subscribes
				// it to the event holder service.
				row.Model = new CalendarRowModel();
				row.SetFromTo(date, end);
				EventHolderService.Instance.SubscribeEvent(row);
			}

			LayoutIfNeeded();
		}
	}
}
