/*
 * Lets the user maintain a list of category names held in an ArrayList supplied by the caller. An
 * entry typed in the text box is appended unless it is empty or already present. The selected list
 * box entry can be removed. After each change the list box is cleared and refilled from the
 * ArrayList, so the two stay in the same order.
 */
namespace kakeibo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// WinForm1 の概要の説明です。
	/// </summary>
	public class WinForm1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This is the caller's list itself, not a copy, so additions and removals made here are
		/// seen by whoever passed it in.
		/// </summary>
		public System.Collections.ArrayList arraylist2;
		public WinForm1()
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();



		}

		public WinForm1(System.Collections.ArrayList arraylist)
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();

			arraylist2 = arraylist;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WinForm1));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 19);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "登録";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(16, 88);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(120, 88);
			this.listBox1.TabIndex = 2;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(80, 48);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(56, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "クリア";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// WinForm1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(152, 198);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WinForm1";
			this.Text = "費目設定";
			this.Load += new System.EventHandler(this.WinForm1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
				// Only an exactly empty entry is rejected; a string of spaces is still added.
				if("".Equals(this.textBox1.Text))
				{
					return;
				}

				for(int i = 0; i < this.arraylist2.Count; i++)
				{
					if(this.arraylist2[i].Equals(this.textBox1.Text))
					{
						MessageBox.Show("その費目は、既に\n登録されています。");
						return;
					}
					
				}
				this.arraylist2.Add(this.textBox1.Text);
				this.listBox1.Items.Clear();
				for(int i = 0; i < arraylist2.Count; i++)
				{
					this.listBox1.Items.Add(this.arraylist2[i]);
				}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
				if(this.listBox1.SelectedItem != null)
				{
					// The list box is always rebuilt from arraylist2 in order, so SelectedIndex is
					// also the item's index in the list.
					this.arraylist2.RemoveAt(this.listBox1.SelectedIndex);
					this.listBox1.Items.Clear();
					for(int i  = 0; i< this.arraylist2.Count; i++)
					{
						this.listBox1.Items.Add(this.arraylist2[i]);
					}
				}
		}

		private void WinForm1_Load(object sender, System.EventArgs e)
		{
			for(int i  = 0; i< this.arraylist2.Count; i++)
			{
				this.listBox1.Items.Add(this.arraylist2[i]);
			}
		}

	}
}
