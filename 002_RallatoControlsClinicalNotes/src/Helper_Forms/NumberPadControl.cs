/*
 * A compact keypad for entering numbers: a text box that accepts only digits, arithmetic signs,
 * the point and backspace, plus fifteen buttons. Each button is wired to ButtonClick, which
 * inserts the button's caption at the caret and replaces any selected text. Text reads and writes
 * the inner box rather than the control's own text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class NumberPadControl : System.Windows.Forms.UserControl
	{
		// class to override the text box to allow numeric only entry
		internal class NumbericTB : System.Windows.Forms.TextBox
		{
			protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
			{
				// Backspace is char 8. Every other character, including other control keys, is
				// marked handled so the box drops it.
				if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) ||
					(e.KeyChar == '-') || (e.KeyChar == '+') || (e.KeyChar == '*') || (e.KeyChar == '/') ||
					(e.KeyChar == '.') || (e.KeyChar == '.') || (e.KeyChar == '-') || (e.KeyChar == 8) )
					base.OnKeyPress (e); 
				else
					e.Handled = true;
			}
		}

		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private Infragistics.Win.Misc.UltraButton ultraButton2;
		private Infragistics.Win.Misc.UltraButton ultraButton3;
		private Infragistics.Win.Misc.UltraButton ultraButton4;
		private Infragistics.Win.Misc.UltraButton ultraButton5;
		private Infragistics.Win.Misc.UltraButton ultraButton6;
		private Infragistics.Win.Misc.UltraButton ultraButton7;
		private Infragistics.Win.Misc.UltraButton ultraButton8;
		private Infragistics.Win.Misc.UltraButton ultraButton9;
		private Infragistics.Win.Misc.UltraButton ultraButton10;
		private NumbericTB textBox1;
		private Infragistics.Win.Misc.UltraButton ultraButton11;
		private Infragistics.Win.Misc.UltraButton ultraButton12;
		private Infragistics.Win.Misc.UltraButton ultraButton13;
		private Infragistics.Win.Misc.UltraButton ultraButton14;
		private Infragistics.Win.Misc.UltraButton ultraButton15;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NumberPadControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton4 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton5 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton6 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton7 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton8 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton9 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton10 = new Infragistics.Win.Misc.UltraButton();
			this.textBox1 = new NumbericTB();
			this.ultraButton11 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton12 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton13 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton14 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton15 = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// ultraButton1
			// 
			this.ultraButton1.Location = new System.Drawing.Point(0, 24);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.Size = new System.Drawing.Size(24, 23);
			this.ultraButton1.TabIndex = 1;
			this.ultraButton1.Text = "0";
			this.ultraButton1.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton2
			// 
			this.ultraButton2.Location = new System.Drawing.Point(72, 48);
			this.ultraButton2.Name = "ultraButton2";
			this.ultraButton2.Size = new System.Drawing.Size(24, 23);
			this.ultraButton2.TabIndex = 9;
			this.ultraButton2.Text = "8";
			this.ultraButton2.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton3
			// 
			this.ultraButton3.Location = new System.Drawing.Point(48, 48);
			this.ultraButton3.Name = "ultraButton3";
			this.ultraButton3.Size = new System.Drawing.Size(24, 23);
			this.ultraButton3.TabIndex = 8;
			this.ultraButton3.Text = "7";
			this.ultraButton3.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton4
			// 
			this.ultraButton4.Location = new System.Drawing.Point(24, 48);
			this.ultraButton4.Name = "ultraButton4";
			this.ultraButton4.Size = new System.Drawing.Size(24, 23);
			this.ultraButton4.TabIndex = 7;
			this.ultraButton4.Text = "6";
			this.ultraButton4.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton5
			// 
			this.ultraButton5.Location = new System.Drawing.Point(0, 48);
			this.ultraButton5.Name = "ultraButton5";
			this.ultraButton5.Size = new System.Drawing.Size(24, 23);
			this.ultraButton5.TabIndex = 6;
			this.ultraButton5.Text = "5";
			this.ultraButton5.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton6
			// 
			this.ultraButton6.Location = new System.Drawing.Point(96, 24);
			this.ultraButton6.Name = "ultraButton6";
			this.ultraButton6.Size = new System.Drawing.Size(24, 23);
			this.ultraButton6.TabIndex = 5;
			this.ultraButton6.Text = "4";
			this.ultraButton6.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton7
			// 
			this.ultraButton7.Location = new System.Drawing.Point(72, 24);
			this.ultraButton7.Name = "ultraButton7";
			this.ultraButton7.Size = new System.Drawing.Size(24, 23);
			this.ultraButton7.TabIndex = 4;
			this.ultraButton7.Text = "3";
			this.ultraButton7.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton8
			// 
			this.ultraButton8.Location = new System.Drawing.Point(48, 24);
			this.ultraButton8.Name = "ultraButton8";
			this.ultraButton8.Size = new System.Drawing.Size(24, 23);
			this.ultraButton8.TabIndex = 3;
			this.ultraButton8.Text = "2";
			this.ultraButton8.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton9
			// 
			this.ultraButton9.Location = new System.Drawing.Point(24, 24);
			this.ultraButton9.Name = "ultraButton9";
			this.ultraButton9.Size = new System.Drawing.Size(24, 23);
			this.ultraButton9.TabIndex = 2;
			this.ultraButton9.Text = "1";
			this.ultraButton9.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton10
			// 
			this.ultraButton10.Location = new System.Drawing.Point(96, 48);
			this.ultraButton10.Name = "ultraButton10";
			this.ultraButton10.Size = new System.Drawing.Size(24, 23);
			this.ultraButton10.TabIndex = 10;
			this.ultraButton10.Text = "9";
			this.ultraButton10.Click += new System.EventHandler(this.ButtonClick);
			// 
			// textBox1
			// 
			this.textBox1.HideSelection = false;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.MaxLength = 20;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// ultraButton11
			// 
			this.ultraButton11.Location = new System.Drawing.Point(24, 72);
			this.ultraButton11.Name = "ultraButton11";
			this.ultraButton11.Size = new System.Drawing.Size(24, 23);
			this.ultraButton11.TabIndex = 12;
			this.ultraButton11.Text = "-";
			this.ultraButton11.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton12
			// 
			this.ultraButton12.Location = new System.Drawing.Point(0, 72);
			this.ultraButton12.Name = "ultraButton12";
			this.ultraButton12.Size = new System.Drawing.Size(24, 23);
			this.ultraButton12.TabIndex = 11;
			this.ultraButton12.Text = ".";
			this.ultraButton12.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton13
			// 
			this.ultraButton13.Location = new System.Drawing.Point(72, 72);
			this.ultraButton13.Name = "ultraButton13";
			this.ultraButton13.Size = new System.Drawing.Size(24, 23);
			this.ultraButton13.TabIndex = 14;
			this.ultraButton13.Text = "/";
			this.ultraButton13.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton14
			// 
			this.ultraButton14.Location = new System.Drawing.Point(48, 72);
			this.ultraButton14.Name = "ultraButton14";
			this.ultraButton14.Size = new System.Drawing.Size(24, 23);
			this.ultraButton14.TabIndex = 13;
			this.ultraButton14.Text = "+";
			this.ultraButton14.Click += new System.EventHandler(this.ButtonClick);
			// 
			// ultraButton15
			// 
			this.ultraButton15.Location = new System.Drawing.Point(96, 72);
			this.ultraButton15.Name = "ultraButton15";
			this.ultraButton15.Size = new System.Drawing.Size(24, 23);
			this.ultraButton15.TabIndex = 15;
			this.ultraButton15.Text = "*";
			this.ultraButton15.Click += new System.EventHandler(this.ButtonClick);
			// 
			// NumberPadControl
			// 
			this.Controls.Add(this.ultraButton15);
			this.Controls.Add(this.ultraButton14);
			this.Controls.Add(this.ultraButton13);
			this.Controls.Add(this.ultraButton12);
			this.Controls.Add(this.ultraButton11);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.ultraButton10);
			this.Controls.Add(this.ultraButton9);
			this.Controls.Add(this.ultraButton8);
			this.Controls.Add(this.ultraButton7);
			this.Controls.Add(this.ultraButton6);
			this.Controls.Add(this.ultraButton5);
			this.Controls.Add(this.ultraButton4);
			this.Controls.Add(this.ultraButton3);
			this.Controls.Add(this.ultraButton2);
			this.Controls.Add(this.ultraButton1);
			this.Name = "NumberPadControl";
			this.Size = new System.Drawing.Size(120, 96);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The new modifier hides the control's own Text, so callers get and set the box contents.
		/// </summary>
		public new string Text
		{
			get { return textBox1.Text; } 
			set { textBox1.Text = value; }
		}

		private void ButtonClick(object sender, System.EventArgs e)
		{
			// if the sender is in fact a button click event
			if (sender is Infragistics.Win.Misc.UltraButton)
			{
				// get the text of the button
				string sValue = (sender as Infragistics.Win.Misc.UltraButton).Text;
				string sLeft = "";
				string sRight = "";
				// Example: text "12345", selection start 1, length 2, button "9" gives left "1",
				// right "45", new text "1945" and the caret at 2.
				int nPos = textBox1.SelectionStart;
				if (nPos != -1)
				{
					sLeft = textBox1.Text.Substring(0, textBox1.SelectionStart);
					// This bound check keeps Substring within the text's length.
					if (textBox1.SelectionStart + textBox1.SelectionLength <= textBox1.Text.Length)
						sRight = textBox1.Text.Substring(textBox1.SelectionStart + textBox1.SelectionLength);
				}
				textBox1.Text = sLeft + sValue + sRight;
				// The caret moves one past the old start, which is right after the insertion
				// because every button caption is a single character.
				textBox1.SelectionStart = nPos + 1;
			}
		}
	}
}
