namespace kakeibo.Tests
{
	using System;
	using System.Collections;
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
			foreach (string amount in new[] { "3000", "5000" })
			{
				Ui.Enter(main, "textBox1", amount);
				Ui.Click(main, "button1");
			}
			himoku.SelectedIndex = 1;
			Ui.Enter(main, "textBox1", "2000");
			Ui.Click(main, "button1");
			Ui.Enter(main, "textBox2", "10000");
			Ui.Click(main, "button2");

			Ui.Menu(main, "menuItem2");
			Hashtable month = Ui.Get<Hashtable>(Ui.Open<WinForm2>(), "hashtable1");
			Assert.Equal(2, month.Count);
			Assert.Equal("8000", month["食費"]);
			Assert.Equal("2000", month["光熱費"]);

			// WinForm3 keeps its six months oldest first, the chosen one at index 5.
			Ui.Menu(main, "menuItem3");
			WinForm3 year = Ui.Open<WinForm3>();
			Hashtable[] months = Ui.Get<Hashtable[]>(year, "hashtable");
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 10000 }, Ui.Get<int[]>(year, "shunyu"));
			Assert.Equal("8000", months[5]["食費"]);
			Assert.Equal("2000", months[5]["光熱費"]);
			Assert.Equal("0", months[0]["食費"]);
			Assert.Equal("0", months[4]["光熱費"]);
			Ui.Pump();
		}

		[Fact]
		public void WrongInputShowsAMessageAndRecordsNothing()
		{
			WinForm main = new WinForm();
			main.Show();
			Ui.AddCategories(main, "食費");
			Ui.Enter(main, "textBox1", "1000");
			Ui.Modal(() => Ui.Click(main, "button1"), message => { });

			Ui.Get<ComboBox>(main, "comboBox1").SelectedIndex = 0;
			Ui.Enter(main, "textBox1", "abc");
			Ui.Modal(() => Ui.Click(main, "button1"), message => { });
			Ui.Enter(main, "textBox2", "1.5");
			Ui.Modal(() => Ui.Click(main, "button2"), message => { });

			Ui.Menu(main, "menuItem2");
			Assert.Equal("0", Ui.Get<Hashtable>(Ui.Open<WinForm2>(), "hashtable1")["食費"]);
			Ui.Menu(main, "menuItem3");
			Assert.Equal(new int[6], Ui.Get<int[]>(Ui.Open<WinForm3>(), "shunyu"));
		}
	}
}
