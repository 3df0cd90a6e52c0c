/*
 * Runs the main window end to end: it enters categories, spending and income, then reads both
 * graph windows. It also checks that invalid input shows a message and records nothing.
 */
namespace kakeibo.Tests
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	public class WinFormTest : UiTest
	{
		[Fact]
		public void SpendingAndIncomeOfAMonthReachBothGraphs()
		{
			WinForm main = new WinForm();
			main.Show();
			Ui.AddCategories(main, "食費", "光熱費");
			Ui.Get<DateTimePicker>(main, "dateTimePicker1").Value = new DateTime(2026, 6, 15);
			ComboBox himoku = Ui.Get<ComboBox>(main, "comboBox1");
			himoku.SelectedIndex = 0;
			// Both amounts fall in June 2026 under 食費 and add up to 8,000.
			foreach (string amount in new[] { "3000", "5000" })
			{
				Ui.Enter(main, "textBox1", amount);
				Ui.Click(main, "button1");
			}
			himoku.SelectedIndex = 1;
			Ui.Enter(main, "textBox1", "2000");
			Ui.Click(main, "button1");
			Ui.Enter(main, "textBox2", "20000");
			Ui.Click(main, "button2");

			// 8,000 of 食費 (3,000 + 5,000) stands full height, 2,000 of 光熱費 a quarter of it.
			Ui.Menu(main, "menuItem2");
			WinForm2 month = Ui.Open<WinForm2>();
			Bitmap bars = Ui.Screen(month);
			int column = 0;
			// The columns follow hashtable1's key order.
			foreach (string name in Ui.Get<Hashtable>(month, "hashtable1").Keys)
			{
				Assert.Equal(name == "食費" ? 200 : 50, Ui.Count(bars, column * 50 + 25, Color.Green));
				column++;
			}
			Assert.Equal(2, column);

			// The chosen month, last, spends 10,000 against an income of 20,000; the five months
			// before it have no spending.
			Ui.Menu(main, "menuItem3");
			Bitmap year = Ui.Screen(Ui.Open<WinForm3>());
			// The largest value is the income of 20,000, so 10,000 of spending is 100 pixels high.
			Assert.Equal(100, Ui.Count(year, 275, Color.Green));
			// The income is the largest value, so its red mark touches the top.
			Assert.InRange(Ui.Top(year, 275, Color.Red), 0, 1);
			for (int n = 0; n < 5; n++)
			{
				Assert.Equal(0, Ui.Count(year, n * 50 + 25, Color.Green));
			}
		}

		[Fact]
		public void WrongInputShowsAMessageAndRecordsNothing()
		{
			WinForm main = new WinForm();
			main.Show();
			Ui.AddCategories(main, "食費");
			Ui.Enter(main, "textBox1", "1000");
			// No category is selected yet, so Modal requires the message box to appear.
			Ui.Modal(() => Ui.Click(main, "button1"), message => { });

			Ui.Get<ComboBox>(main, "comboBox1").SelectedIndex = 0;
			Ui.Enter(main, "textBox1", "abc");
			Ui.Modal(() => Ui.Click(main, "button1"), message => { });
			// "1.5" is not an integer, so no income is recorded.
			Ui.Enter(main, "textBox2", "1.5");
			Ui.Modal(() => Ui.Click(main, "button2"), message => { });

			Ui.Menu(main, "menuItem2");
			Assert.Equal("0", Ui.Get<Hashtable>(Ui.Open<WinForm2>(), "hashtable1")["食費"]);
			Ui.Menu(main, "menuItem3");
			// All six incomes are still zero.
			Assert.Equal(new int[6], Ui.Get<int[]>(Ui.Open<WinForm3>(), "shunyu"));
		}
	}
}
