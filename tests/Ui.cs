namespace kakeibo.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Drives the windows as a user would: controls by their field names, modal dialogs and the
	/// screen, which the forms draw on straight through CreateGraphics.
	/// </summary>
	static class Ui
	{
		static readonly List<Exception> errors = new List<Exception>();

		static Ui()
		{
			// An exception in a Paint or other event handler lands here instead of a dialog.
			Application.ThreadException += (sender, e) => errors.Add(e.Exception);
		}

		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		public static void Enter(object form, string textBox, string text)
		{
			Get<TextBox>(form, textBox).Text = text;
		}

		public static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		public static void Menu(object form, string menuItem)
		{
			Get<MenuItem>(form, menuItem).PerformClick();
		}

		public static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Single();
		}

		/// <summary>
		/// Lets the windows load and paint, and fails with what any event handler threw.
		/// </summary>
		public static void Pump()
		{
			DateTime end = DateTime.Now.AddMilliseconds(400);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			if (errors.Count > 0)
			{
				Exception error = errors[0];
				errors.Clear();
				throw new Exception("an event handler threw", error);
			}
		}

		/// <summary>
		/// Runs open, which must show a modal window (a dialog or a message box); inDialog works in
		/// that window, which is then closed.
		/// </summary>
		public static void Modal(Action open, Action<Form> inDialog)
		{
			Form[] before = Application.OpenForms.Cast<Form>().ToArray();
			Exception error = null;
			bool shown = false;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
				if (dialog == null)
				{
					return;
				}
				timer.Stop();
				shown = true;
				try
				{
					inDialog(dialog);
				}
				catch (Exception ex)
				{
					error = ex;
				}
				dialog.Close();
			};
			timer.Start();
			open();
			timer.Dispose();
			Assert.True(shown, "no modal window was shown");
			if (error != null)
			{
				throw new Exception("in the modal window", error);
			}
		}

		public static void AddCategories(WinForm main, params string[] names)
		{
			Modal(() => Menu(main, "menuItem1"), dialog =>
			{
				foreach (string name in names)
				{
					Enter(dialog, "textBox1", name);
					Click(dialog, "button1");
				}
			});
		}

		/// <summary>
		/// What the screen shows of the form's client area.
		/// </summary>
		public static Bitmap Screen(Form form)
		{
			Pump();
			Bitmap bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, bitmap.Size);
			}
			return bitmap;
		}

		/// <summary>
		/// The first y in column x that has the colour, or -1.
		/// </summary>
		public static int Top(Bitmap bitmap, int x, Color colour)
		{
			for (int y = 0; y < bitmap.Height; y++)
			{
				if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
				{
					return y;
				}
			}
			return -1;
		}

		public static int Count(Bitmap bitmap, int x, Color colour)
		{
			return Enumerable.Range(0, bitmap.Height).Count(y => bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb());
		}
	}

	/// <summary>
	/// Closes every window a test left open, so the next one reads a clean screen.
	/// </summary>
	public abstract class UiTest : IDisposable
	{
		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				form.Close();
			}
			Application.DoEvents();
		}
	}
}
