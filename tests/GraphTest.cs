/*
 * Checks what the graph windows paint by reading pixels from a screen capture of their client
 * area. Each test reads single pixel columns at x = column * 50 + 25, the middle of each 50-wide
 * column, and counts or finds green bars and red or blue lines. Expected heights come from a
 * 200-pixel scale set by the largest value shown.
 */
namespace kakeibo.Tests
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	public class GraphTest : UiTest
	{
		[Fact]
		public void MonthBarsStandOnTheBaselineScaledToTheLargest()
		{
			Hashtable table = new Hashtable();
			table["食費"] = "8000";
			table["光熱費"] = "2000";
			WinForm2 form = new WinForm2(table);
			form.Show();
			Assert.Equal(new Size(110, 220), form.ClientSize);

			Bitmap screen = Ui.Screen(form);
			int column = 0;
			// A Hashtable's key order is not insertion order, so the expected height is chosen by
			// name while the column follows key order.
			foreach (string himoku in table.Keys)
			{
				bool largest = himoku == "食費";
				// 食費 (8,000) is the largest and fills all 200 pixels from y = 0. 光熱費 (2,000) is a
				// quarter of that, 50 pixels, so its top is at 200 − 50 = 150.
				Assert.Equal(largest ? 0 : 150, Ui.Top(screen, column * 50 + 25, Color.Green));
				Assert.Equal(largest ? 200 : 50, Ui.Count(screen, column * 50 + 25, Color.Green));
				column++;
			}
		}

		/// <summary>
		/// Six months as the main window hands them on, the chosen month first.
		/// </summary>
		static Hashtable[] Months(params int[][] amounts)
		{
			Hashtable[] months = new Hashtable[6];
			for (int n = 0; n < 6; n++)
			{
				months[n] = new Hashtable();
				// Concatenating with "" gives the string form that the main window stores.
				months[n]["食費"] = "" + amounts[n][0];
				months[n]["光熱費"] = "" + amounts[n][1];
			}
			return months;
		}

		[Fact]
		public void IncomeAndSpendingShareOneScaleWithTheChosenMonthLast()
		{
			// Index 0, the chosen month, is drawn in the last column (x = 275), and index 1 at x =
			// 225.
			Hashtable[] months = Months(new[] { 3000, 1000 }, new[] { 1000, 0 }, new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 0 });
			WinForm3 form = new WinForm3(months, new[] { 8000, 4000, 0, 0, 0, 0 }, new DateTime(2026, 6, 1));
			form.Show();
			Bitmap screen = Ui.Screen(form);

			// The largest value is the chosen month's income of 8,000: its 4,000 of spending stands
			// 100 high in the last column, the month before's 1,000 stands 25 high.
			Assert.Equal(100, Ui.Top(screen, 275, Color.Green));
			// 4,000 / 8,000 × 200 = 100 pixels.
			Assert.Equal(100, Ui.Count(screen, 275, Color.Green));
			// 1,000 / 8,000 × 200 = 25 pixels, so the top is at 200 − 25 = 175.
			Assert.Equal(175, Ui.Top(screen, 225, Color.Green));
			Assert.Equal(25, Ui.Count(screen, 225, Color.Green));
			// The red mark for the month before's income of 4,000 lies near 200 − 100 = 100.
			Assert.InRange(Ui.Top(screen, 225, Color.Red), 98, 101);
			for (int n = 0; n < 4; n++)
			{
				// Columns 0 to 3 hold months with no spending.
				Assert.Equal(0, Ui.Count(screen, n * 50 + 25, Color.Green));
			}
		}

		[Fact]
		public void EachCategoryIsALineInItsColour()
		{
			int[] sameEachMonth = { 2000, 1000 };
			// The largest value is 4,000, so 2,000 maps to y = 200 − 100 = 100 and 1,000 to y =
			// 150 in the column at x = 100.
			Hashtable[] months = Months(new[] { 4000, 1000 }, sameEachMonth, sameEachMonth, sameEachMonth, sameEachMonth, sameEachMonth);
			WinForm3 form = new WinForm3(months, new int[6], new DateTime(2026, 6, 1));
			form.Show();
			Ui.Get<ComboBox>(form, "comboBox1").SelectedIndex = 1;
			Bitmap screen = Ui.Screen(form);

			// Colours go by the oldest month's key order: red, then blue.
			Color[] colours = { Color.Red, Color.Blue };
			int j = 0;
			foreach (string himoku in months[5].Keys)
			{
				int y = himoku == "食費" ? 100 : 150;
				// Allows one pixel either way around the expected y.
				Assert.InRange(Ui.Top(screen, 100, colours[j]), y - 1, y + 1);
				j++;
			}
		}

		[Fact]
		public void AllZeroDrawsNoBarAndThrowsNothing()
		{
			int[] zero = { 0, 0 };
			// With every value zero there is no nonzero largest value to scale by.
			WinForm3 form = new WinForm3(Months(zero, zero, zero, zero, zero, zero), new int[6], new DateTime(2026, 6, 1));
			form.Show();
			Bitmap screen = Ui.Screen(form);
			for (int n = 0; n < 6; n++)
			{
				Assert.Equal(0, Ui.Count(screen, n * 50 + 25, Color.Green));
			}
			Ui.Get<ComboBox>(form, "comboBox1").SelectedIndex = 1;
			// Pump rethrows anything a handler threw, so the repaint after the selection change
			// must not throw.
			Ui.Pump();
		}
	}
}
