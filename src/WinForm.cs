/*
 * Records household spending per category and income per month, and opens the category dialog and
 * the graph windows. Both records are in-memory hashtables keyed by the month's "yyyyMM" string.
 * The category menu passes the shared category list to WinForm1 as a modal dialog and then
 * rebuilds the drop-down from that list. The graph menus turn the records into tables through
 * monthTable, which covers exactly the current categories. They pass these to WinForm2 for the
 * chosen month, or to WinForm3 for that month and the five before it.
 */
namespace kakeibo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// WinForm の概要の説明です。家計簿のメイン ウィンドウです。
	/// </summary>
	public class WinForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The category list, handed to WinForm1, which adds to and deletes from it itself.
		/// </summary>
		private System.Collections.ArrayList arraylist = new ArrayList();
		/// <summary>
		/// Month key → Hashtable of category name → amount as a string.
		/// </summary>
		private System.Collections.Hashtable shishutsu = new Hashtable();
		/// <summary>
		/// Month key → the month's income (int).
		/// </summary>
		private System.Collections.Hashtable shunyu = new Hashtable();

		public WinForm()
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Application.Run blocks until this window closes, and closing it ends the
			// application.
			Application.Run(new WinForm());
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "費目設定";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "月のグラフ";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "年のグラフ";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "月";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.CustomFormat = "yyyy年MM月";
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(64, 12);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ShowUpDown = true;
			this.dateTimePicker1.Size = new System.Drawing.Size(120, 19);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "費目";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(64, 44);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 20);
			this.comboBox1.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "支出額";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(64, 76);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 19);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(192, 74);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "支出";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "収入額";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(64, 108);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(120, 19);
			this.textBox2.TabIndex = 8;
			this.textBox2.Text = "";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(192, 106);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(56, 23);
			this.button2.TabIndex = 9;
			this.button2.Text = "収入";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// WinForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(264, 144);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "WinForm";
			this.Text = "家計簿";
			this.ResumeLayout(false);

		}
		#endregion

		//費目設定
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the dialog closes, so the rebuild below sees every add and
			// delete made in it. The drop-down is cleared first so that deleted names vanish and
			// kept ones are not listed twice.
			new WinForm1(this.arraylist).ShowDialog();
			this.comboBox1.Items.Clear();
			for(int i = 0; i < this.arraylist.Count; i++)
			{
				this.comboBox1.Items.Add(this.arraylist[i]);
			}
		}

		//月のグラフ
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// monthTable builds a new table at click time. Spending entered later goes into the
			// inner table in shishutsu, not into this copy, so an open graph does not change.
			new WinForm2(monthTable(this.dateTimePicker1.Value)).Show();
		}

		//年のグラフ: index 0 is the chosen month, 1 to 5 the months before it.
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// For a chosen month of June 2026, index 0 is June and index 5 is January. A month
			// with no income keeps the array's default of 0.
			Hashtable[] tables = new Hashtable[6];
			int[] incomes = new int[6];
			for(int i = 0; i < 6; i++)
			{
				DateTime month = this.dateTimePicker1.Value.AddMonths(-i);
				tables[i] = monthTable(month);
				if(this.shunyu[monthKey(month)] != null)
				{
					incomes[i] = (int)this.shunyu[monthKey(month)];
				}
			}
			new WinForm3(tables, incomes, this.dateTimePicker1.Value).Show();
		}

		//支出
		private void button1_Click(object sender, System.EventArgs e)
		{
			int amount;
			// The category is checked before the amount, so a missing selection shows its message
			// even when the amount is invalid too.
			if(this.comboBox1.SelectedItem == null)
			{
				MessageBox.Show("費目を選択してください。");
				return;
			}
			// int.TryParse rejects "abc", "1.5" and an empty box, while a leading minus sign
			// parses.
			if(!int.TryParse(this.textBox1.Text, out amount))
			{
				MessageBox.Show("金額は整数で\n入力してください。");
				return;
			}
			string key = monthKey(this.dateTimePicker1.Value);
			if(this.shishutsu[key] == null)
			{
				// A month's inner table is created on its first spending entry.
				this.shishutsu[key] = new Hashtable();
			}
			Hashtable table = (Hashtable)this.shishutsu[key];
			string himoku = (string)this.comboBox1.SelectedItem;
			if(table[himoku] != null)
			{
				// Amounts add up within a category and month, and are stored as strings. For
				// example, 3,000 and then 5,000 under the same category leave "8000".
				amount = amount + Convert.ToInt32((string)table[himoku]);
			}
			table[himoku] = amount.ToString();
		}

		//収入
		private void button2_Click(object sender, System.EventArgs e)
		{
			int amount;
			if(!int.TryParse(this.textBox2.Text, out amount))
			{
				MessageBox.Show("金額は整数で\n入力してください。");
				return;
			}
			string key = monthKey(this.dateTimePicker1.Value);
			if(this.shunyu[key] != null)
			{
				// Income is kept as a boxed int rather than a string. For example, 20,000 and then
				// 5,000 in one month leave 25000.
				amount = amount + (int)this.shunyu[key];
			}
			this.shunyu[key] = amount;
		}

		private string monthKey(DateTime month)
		{
			// Any day of a month maps to the same key, for example 15 June 2026 to "202606".
			return month.ToString("yyyyMM");
		}

		/// <summary>
		/// Every category of the list with its amount in the month, "0" where nothing was entered.
		/// </summary>
		private Hashtable monthTable(DateTime month)
		{
			// entered is null when the month has no spending. Spending under a category no longer
			// in arraylist is left out of the result.
			Hashtable entered = (Hashtable)this.shishutsu[monthKey(month)];
			Hashtable table = new Hashtable();
			for(int i = 0; i < this.arraylist.Count; i++)
			{
				string himoku = (string)this.arraylist[i];
				if(entered != null && entered[himoku] != null)
				{
					table[himoku] = entered[himoku];
				}
				else
				{
					table[himoku] = "0";
				}
			}
			return table;
		}
	}
}
