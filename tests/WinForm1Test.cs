/*
 * Opens the category dialog from the main window and checks that it edits the main window's own
 * list in place. It also checks that the main drop-down is rebuilt from that list when the dialog
 * closes.
 */
namespace kakeibo.Tests
{
	using System.Collections;
	using System.Linq;
	using System.Windows.Forms;
	using Xunit;

	public class WinForm1Test : UiTest
	{
		[Fact]
		public void CategoriesAreAddedToAndClearedFromTheCallersList()
		{
			WinForm main = new WinForm();
			main.Show();
			ArrayList list = Ui.Get<ArrayList>(main, "arraylist");
			Ui.Modal(() => Ui.Menu(main, "menuItem1"), dialog =>
			{
				ListBox listBox = Ui.Get<ListBox>(dialog, "listBox1");
				// The empty name is not added, as the next assertion shows.
				foreach (string name in new[] { "食費", "光熱費", "" })
				{
					Ui.Enter(dialog, "textBox1", name);
					Ui.Click(dialog, "button1");
				}
				Ui.Enter(dialog, "textBox1", "食費");
				// A duplicate name opens a message box, and the list stays unchanged.
				Ui.Modal(() => Ui.Click(dialog, "button1"), message => { });
				Assert.Equal(new object[] { "食費", "光熱費" }, list.ToArray());
				Assert.Equal(list.ToArray(), listBox.Items.Cast<object>().ToArray());

				listBox.SelectedIndex = 0;
				// Deletes the selected first entry from both the list box and the shared list.
				Ui.Click(dialog, "button2");
				Assert.Equal(new object[] { "光熱費" }, list.ToArray());
				Assert.Equal(list.ToArray(), listBox.Items.Cast<object>().ToArray());
			});
			Assert.Equal(list.ToArray(), Ui.Get<ComboBox>(main, "comboBox1").Items.Cast<object>().ToArray());

			// Opened again, the dialog lists what the caller's list holds.
			Ui.Modal(() => Ui.Menu(main, "menuItem1"), dialog =>
				Assert.Equal(new object[] { "光熱費" }, Ui.Get<ListBox>(dialog, "listBox1").Items.Cast<object>().ToArray()));
		}
	}
}
