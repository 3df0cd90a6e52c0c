/*
 * Draws a bar chart of one month's spending per category onto the form. It takes a Hashtable whose
 * keys are category names and whose values are amounts stored as numeric strings. The load handler
 * sizes the client area to the number of categories. createBarBmp redraws the whole chart directly
 * through CreateGraphics each time the form paints.
 */
namespace kakeibo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// WinForm2 の概要の説明です。
	/// </summary>
	public class WinForm2 : System.Windows.Forms.Form
	{
		private System.Collections.Hashtable hashtable1;
		private System.Drawing.Bitmap bmp;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WinForm2(System.Collections.Hashtable hashtable)
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();
			hashtable1 = hashtable;
			createBarBmp();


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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WinForm2));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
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
			// WinForm2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 226);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "WinForm2";
			this.Text = "月のグラフ";
			this.Load += new System.EventHandler(this.WinForm2_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintGraph);

		}
		#endregion

		private void WinForm2_Load(object sender, System.EventArgs e)
		{
			// Each category takes a 50-pixel column plus a 10-pixel margin, so 4 categories give a
			// client area 210 wide and 220 high.
			int i = hashtable1.Count * 50 + 10;
			bmp = new Bitmap(i,220);
			ClientSize = bmp.Size;

			createBarBmp();
		}


		public void createBarBmp()
		{
			Font font = new Font("FixedSys",8);
			int i = hashtable1.Count * 50 + 10;
			bmp = new Bitmap(i,240);
			System.Drawing.Graphics g = CreateGraphics();
			// With one or two categories the columns are narrow, so the white background and the
			// baseline are drawn 70 or 20 pixels wider; one category gives 60 + 70 = 130.
			if(hashtable1.Count == 1)
			{
				g.FillRectangle(new SolidBrush(Color.White),0,0,i + 70,240);
				g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,i+70,200);
			}
			else if(hashtable1.Count == 2)
			{
				g.FillRectangle(new SolidBrush(Color.White),0,0,i + 20,240);
				g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,i+20,200);
			}
			else
			{
				g.FillRectangle(new SolidBrush(Color.White),0,0,i,240);
				g.DrawLine(new Pen(new SolidBrush(Color.Black),2),0,200,i,200);
			}
			

			int maxvalue = 0;
			// The largest amount sets the scale for every bar; a value that is not a number makes
			// Convert.ToInt32 throw.
			foreach (string s in hashtable1.Keys) 
			{
				if(maxvalue < Convert.ToInt32((string)hashtable1[s]))
				{
					maxvalue = Convert.ToInt32((string)hashtable1[s]);
				}

			}
			// Columns follow the Hashtable's enumeration order, which is not the order in which
			// keys were added.
			int j = 0;
			foreach (string s in hashtable1.Keys) 
			{
				// The baseline is y 200 and a bar's height is amount / max × 200, so 2,000 of
				// 8,000 gives height 50 with its top at 150. When every amount is zero no bar is
				// scaled, which avoids dividing by zero; labels are still drawn.
				if(maxvalue != 0)
				{
					g.FillRectangle(new SolidBrush(Color.Green),j * 50 + 15, (float)(maxvalue - Convert.ToInt32((string)hashtable1[s]))/(float)maxvalue * 200,20,(float)Convert.ToInt32((string)hashtable1[s])/(float)maxvalue * 200);
				}
				g.DrawString(s, font, new SolidBrush(Color.Black),j * 50 + 5, 205);
				// The amount label is moved left by half its character count in pixels, so
				// "12,345" shifts 3 pixels.
				g.DrawString(formatAmount(Convert.ToInt32(hashtable1[s])), font, new SolidBrush(Color.Black),j * 50 + 5 - (formatAmount(Convert.ToInt32(hashtable1[s]))).Length / 2, 205 + font.Height);
				j++;
			}
			g.Dispose();
			font.Dispose();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			createBarBmp();
		}

		private string formatAmount(int amount)
		{
			return string.Format("{0:#,##0}", amount);
		}

		private void PaintGraph(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			createBarBmp();
		}
	}
}
