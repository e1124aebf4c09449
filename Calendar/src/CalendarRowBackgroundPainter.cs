/*
 * Paints the per-date backgrounds of one EventCalendarRow in the year grid, and YearBody calls it
 * once per row while drawing. Draw walks the row's dates and passes each one to DrawDateColor and
 * DrawDateImage. DrawDateColor fills the date's column and, for dates with a stored colour, writes
 * the colour text and the day number. DrawDateImage draws the bundle images for dates that have a
 * background image. The row's monthBarColorSet flag is shared state: Draw sets it and the first
 * date drawn clears it.
 */
using System;
using System.Collections.Generic;
using CoreGraphics;
using System.Linq;
using LordeZo;
using Calendar.Standard.Helper;
using Calendar.Standard.Repositories;
using Foundation;
using UIKit;

namespace Calendar
{
	public class CalendarRowBackgroundPainter : ICalendarRowBackgroundPainter
	{
		public void Draw (CGContext ctx, EventCalendarRow row, IViewColorHelper helper, DateTime viewDate)
		{
			row.monthBarColorSet = true;
			row.today            = DateTime.Today;


			float columnWidth   = row.FillerWidth;
			float left          = (float) (row.Superview.Frame.X - 1f);
			// ColWidths is keyed by month from 1, so with key 1 first, count starts at 0 and the
			// first date drawn is DateSet[0].
			int count = row.ColWidths.Keys.First() - 1;
			DateTime date = row.DateSet[count];
			columnWidth = row.ColWidths.Values.First();
			DrawDateColor(ctx, row, left, date, columnWidth, row.dates.ElementAt(0), helper.ActiveMonthColor);
			foreach (var dateImg in row.dateImages.Where(x => x.Key == date).ToList())
				DrawDateImage(row, dateImg, left, columnWidth);

			count = row.ColWidths.Keys.First() - 1;
			for(int i = count + 1; i < row.DateSet.Length && i < count + 31; i++)
			{
				// Column i is looked up under key i + 1, so for i = 1 this reads the key-2 width.
				columnWidth = row.ColWidths[i + 1];
				left         = (float) (row.Superview.Frame.X - 1f);
				foreach (var x in row.ColWidths)
				{
					// The left edge is the sum of widths of the columns before the current index.
					if (x.Key > i)
						continue;
					left += x.Value;
				}

				DrawDateColor(ctx, row, left, row.DateSet[i], columnWidth, row.dates.ElementAt(0), helper.ActiveMonthColor);
				
				foreach (var dateImg in row.dateImages.Where(x => x.Key == row.DateSet[i]).ToList())
					DrawDateImage(row, dateImg, left, columnWidth);
				// Adds the DateSet length minus one to i, so the loop ends after its first pass.
				i += row.DateSet.Length - 1;
			}

			foreach (var pair in row.dates)
			{
				RGBA col;
				if (count >= 0)
				{
					// Colours alternate by position: count 0 takes the work colour, 1 the rest
					// colour, 2 the work colour again.
					col = count % 2 == 0 ? helper.WorkMonthColor : helper.RestMonthColor;
					
					DrawDateColor(ctx, row, left, pair.Key, columnWidth, pair, col);
				}

				foreach (var dateImg in row.dateImages.Where(x => x.Key == pair.Key).ToList())
					DrawDateImage(row, dateImg, left, columnWidth);
				// In this pass each date sits columnWidth further right than the one before,
				// starting from the left edge the loop above left behind.
				left += columnWidth;
				++count;
			}
		}

		private static void DrawDateColor(CGContext ctx, EventCalendarRow row, float left, DateTime date, float width, KeyValuePair<DateTime, RGBA> current, RGBA helperColor)
		{
			// Fill colour and alpha start as the colour passed in, and the branches below only
			// override them.
			ctx.SetFillColor(helperColor.CGColor);
			ctx.SetAlpha(helperColor.A);
			bool hasColor = row.colors.Any(x => x.Key.Date == date);
			if (hasColor)
			{
				if ((date.DayOfWeek == DayOfWeek.Sunday || date.DayOfWeek == DayOfWeek.Saturday) && date.Date == new DateTime(80, 1, 1).Date)
				{
					ctx.SetFillColor(Settings.SaturdayColor.CGColor);
					ctx.FillRect(new CGRect(left - 1, row.DayNamesHeight, width + 2, (float)(row.RowHeight - row.DayNamesHeight - 1.0)));
				}
				else
				{
					// GetTypeColor yields #RRGGBB text, for example #FF8800 for a stored orange.
					var text = row.GetTypeColor(row.colors.First(x => x.Key.Date == date));

					CGRect rect = new CGRect(left - 1, row.DayNamesHeight, width + 2, (float)(row.RowHeight - row.DayNamesHeight - 1.0));

					// The column is filled with the current fill colour at quarter strength, then
					// alpha is set back to 1 so the text that follows draws opaque.
					ctx.SetAlpha(0.25f);
					ctx.FillRect(rect);
					ctx.SetAlpha(1f);


					// Inserts the day number into the type colour text at its length.
					row.bg = text.Insert(text.Length, date.Day.ToString());
					if (row.monthBarColorSet)
					{
						row.monthBarColorSet = false;
					}

					var bgText = new NSString(row.bg);
					var attributes = new UIStringAttributes { ForegroundColor = Settings.SaturdayColor };
					width = (float) bgText.GetSizeUsingAttributes(attributes).Width;
					// Worked: left 100, measured width 60 and text length 7 give 100 + 60 / 7 -
					// 90, about 18.6.
					nfloat offset = (float)((left + (double)width / text.Length) - width * 1.5);
					CGRect drawRect =
						new CGRect(offset , row.DayNamesHeight, left + width, row.DayNamesHeight * 2);
					bgText.DrawString(drawRect, attributes);
				}
			}
			else
			{
				if (date.Date == new DateTime(80, 1, 1).Date)
				{
					ctx.FillRect(new CGRect(left - 0.5f,
						row.DayNamesHeight, width + 0.5f,
						(float) (row.RowHeight - row.DayNamesHeight - 1.0)));
				}
				else
				{
					if (row.monthBarColorSet)
					{
						row.monthBarColorSet = false;
					}
				}
			}
		}

		private static void DrawDateImage(EventCalendarRow row, KeyValuePair<DateTime, string> dateImg, float left, float width)
		{
			// Images the bundle lacks are null; nothing is drawn for them.
			row.forkInHandDayColorImage?.DrawInRect(new CGRect(left, 0, width, row.DayNamesHeight));
			
			row.forkInHandArrowImage?.DrawInRect(new CGRect(left, (float)(row.DayNamesHeight - 8.0), width,
				(float) (row.RowHeight - row.DayNamesHeight - 1.0)));
		}
	}
}
