/*
 * Shows a six-month chart chosen with a combo box: either expense totals as bars with income as a
 * red line, or one coloured line per spending category. The constructor takes six category tables
 * and six incomes. In those inputs index 0 is the selected month and index 5 is five months
 * earlier. It stores them reversed, so index 0 is the oldest month and plots leftmost. Every paint
 * checks the combo box's selected item and redraws the whole chart through CreateGraphics, and the
 * combo box's change handler redraws as well.
 */
namespace kakeibo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// WinForm3 の概要の説明です。
	/// </summary>
	public class WinForm3 : System.Windows.Forms.Form
	{
		private System.Collections.Hashtable[] hashtable;
		/// <summary>
		/// Category line colours are used in turn, so the ninth category takes red again.
		/// </summary>
		private Color[] carray = {Color.Red, Color.Blue, Color.Green,Color.Purple,Color.Brown,Color.Gold,Color.Silver,Color.Orange};
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private int[] shunyu;
		private System.Windows.Forms.ComboBox comboBox1;
		private DateTime theTime;
		private System.ComponentModel.Container components = null;

		public WinForm3(System.Collections.Hashtable[] hashtable1, int[] shunyu1,System.DateTime selectedTime)
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();
			theTime = selectedTime;

			// Both input arrays must hold at least six entries; only the first six are used.
			this.shunyu = new int[6];
			shunyu[5] = shunyu1[0];
			shunyu[4] = shunyu1[1];
			shunyu[3] = shunyu1[2];
			shunyu[2] = shunyu1[3];
			shunyu[1] = shunyu1[4];
			shunyu[0] = shunyu1[5];


			this.hashtable = new Hashtable[6];
			hashtable[5] = hashtable1[0];
			hashtable[4] = hashtable1[1];
			hashtable[3] = hashtable1[2];
			hashtable[2] = hashtable1[3];
			hashtable[1] = hashtable1[4];
			hashtable[0] = hashtable1[5];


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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WinForm3));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "表示";
			this.menuItem1.Visible = false;
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
														   "収入と支出",
														   "費目ごとの支出"});
			this.comboBox1.Location = new System.Drawing.Point(312, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 20);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.Text = "収入と支出";
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboValueChange);
			// 
			// WinForm3
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(440, 234);
			this.Controls.Add(this.comboBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "WinForm3";
			this.Text = "年のグラフ";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintGraph);
			this.ResumeLayout(false);

		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//収入と支出
			if((string)this.comboBox1.SelectedItem == "収入と支出")
			{
				makeGraph();
				return ;
			}

			
			//費目毎の支出
			if((string)this.comboBox1.SelectedItem == "費目ごとの支出")
			{
				himokuGraph();
				return ;
			}
			MessageBox.Show("選択してください。");
			return ;
		}

		private void comboValueChange(object sender, System.EventArgs e)
		{
			if((string)this.comboBox1.SelectedItem == "収入と支出")
			{
				makeGraph();
				
			}

			
			//費目毎の支出
			if((string)this.comboBox1.SelectedItem == "費目ごとの支出")
			{
				himokuGraph();
				
			}
		}
	

		private void makeGraph()
		{
			Font font = new Font("FixedSys",8);
			int sizew = 440;
			System.Drawing.Graphics g = CreateGraphics();
			g.FillRectangle(new SolidBrush(Color.White),0,0,sizew,730);
			g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,sizew-130,200);
			


			// Income values are folded into the same maximum as the monthly expense totals, so the
			// bars and the income line share one vertical scale.
			int maxvalue = 0;
			int total = 0;
			for(int n = 0; n < hashtable.Length; n++)
			{
				total = 0;
				foreach (string s in hashtable[n].Keys) 
				{
					total = total + Convert.ToInt32((string)hashtable[n][s]);
				}
				if(maxvalue < total)
				{
					maxvalue = total;
				}
			}

			//収入
			for(int n = 0; n < this.shunyu.Length; n++)
			{
				if(maxvalue < this.shunyu[n])
				{
					maxvalue = this.shunyu[n];
				}
			}
			total = 0;
			for(int n = 0; n < hashtable.Length; n++)
			{
				total = 0;
				foreach (string s in hashtable[n].Keys) 
				{
					total = total + Convert.ToInt32((string)hashtable[n][s]);
					
				}
				if(maxvalue != 0)
				{
					// Bar height is total / max × 200 and its top is at (max − total) / max × 200.
					// With max 300,000 and total 150,000, the bar is 100 pixels tall and rises
					// from y 200 to y 100.
					g.FillRectangle(new SolidBrush(Color.Green),n * 50 + 15, (float)(maxvalue - total)/(float)maxvalue * 200,20,(float)total/(float)maxvalue * 200);
				}
				g.DrawString(formatAmount(total), font, new SolidBrush(Color.Black),n * 50 + 5-(formatAmount(total)).Length / 2+7, 205 + font.Height+3);
				// Column n is labelled with the month n − 5 months from the selected time, so
				// column 5 shows the selected month.
				g.DrawString(this.theTime.AddMonths(-(6 - n) + 1).Month+" 月", font, new SolidBrush(Color.Black),n * 50 + 5+7, 205 + font.Height+16);

			}
			float pointa =0;
			float pointb = 0;
			int c = 0;
			for(int n = 0; n < shunyu.Length - 1; n++)
			{
				c = n;
				if(maxvalue != 0)
				{
					pointa = (float)(maxvalue - this.shunyu[n])/(float)maxvalue * 200;
					pointb = (float)(maxvalue - this.shunyu[n+1])/(float)maxvalue * 200;
					// Income points sit at x n*50+25, the centre of each 20-pixel bar.
					g.DrawLine(new Pen(new SolidBrush(Color.Red),2), n * 50 + 25, pointa,(n+1) * 50 + 25, pointb);
				}
				g.DrawString(this.formatAmount(this.shunyu[n]), font, new SolidBrush(Color.Black),n * 50 + 5-(this.formatAmount(this.shunyu[n])).Length / 2+7, 205 + font.Height -10);
			}
			// The loop stops one short so it can pair points, so the last month's income label is
			// drawn here; c ends at 4.
			g.DrawString(this.formatAmount(this.shunyu[c+1]), font, new SolidBrush(Color.Black),(c+1) * 50 + 5-(this.formatAmount(this.shunyu[c+1])).Length / 2+7, 205 + font.Height -10);
			g.DrawString("(収入)",font, new SolidBrush(Color.Red), 310,208);
			g.DrawString("(支出)",font, new SolidBrush(Color.Green), 310,220);
			g.Dispose();
			font.Dispose();

		}

		private void himokuGraph()
		{
			Font font = new Font("FixedSys",8);
			int sizew = 440;
			System.Drawing.Graphics g = CreateGraphics();
			g.FillRectangle(new SolidBrush(Color.White),0,0,sizew,730);
			g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,sizew-130,200);

			


			// This scale uses the largest single category amount in any month, not monthly totals.
			int maxvalue = 0;
			for(int n = 0; n < hashtable.Length; n++)
			{
				foreach (string s in hashtable[n].Keys) 
				{
					if(maxvalue < Convert.ToInt32((string)hashtable[n][s]))
					{
						maxvalue = Convert.ToInt32((string)hashtable[n][s]);
					}
				}
				
			}
			float pointa =0;
			float pointb = 0;
			string himoku = "";
			int j = 0;
			int k = 0;
			// Categories come from the oldest month's table, and each one also needs a numeric
			// value in every later month's table.
			foreach (string s in hashtable[0].Keys) 
			{
				pointa = 0;
				pointb = 0;
				himoku = s;
				Pen pen1 = new Pen(new SolidBrush(carray[j % carray.Length]), 2);
				for(int n = 0; n < hashtable.Length - 1; n++)
				{
					if(maxvalue != 0)
					{
					pointa = ((float)(maxvalue - Convert.ToInt32(""+hashtable[n][himoku]))/(float)maxvalue) * 200;
					pointb = ((float)(maxvalue - Convert.ToInt32(""+hashtable[n+1][himoku]))/(float)maxvalue) * 200;
					g.DrawLine(pen1, n * 50 + 25, pointa,(n+1) * 50 + 25, pointb);
					}
				}

			k++;
			// k is incremented first, so the legend begins at y 33 and moves down 13 pixels per
			// category.
			g.DrawString(himoku, font, new SolidBrush(carray[j % carray.Length]),330,20 +k * 13);
			j = j + 1;
			pen1.Dispose();
			}

			for(int n = 0; n < 6; n++)
			{
			
				g.DrawString(this.theTime.AddMonths(-(6 - n) + 1).Month+" 月", font, new SolidBrush(Color.Black),n * 50 + 5+7, 205 + font.Height);
			
			}
			// The axis is drawn again so the category lines do not cover it.
			g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,sizew-130,200);
			g.Dispose();
			font.Dispose();
		}


		private string formatAmount(int amount)
		{
			return string.Format("{0:#,##0}", amount);
		}

		private void PaintGraph(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if((string)this.comboBox1.SelectedItem == "収入と支出")
			{
				makeGraph();
				return;
			}
			//費目毎の支出
			if((string)this.comboBox1.SelectedItem == "費目ごとの支出")
			{
				himokuGraph();
				return ;
			}
			// With nothing selected yet, the income and expense chart is drawn and its name is put
			// into the combo box text.
			makeGraph();
			this.comboBox1.Text = "収入と支出";

			
			

		}
	}
}
