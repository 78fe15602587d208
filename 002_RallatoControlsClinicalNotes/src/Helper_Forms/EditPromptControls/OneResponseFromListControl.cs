/*
 * A labelled multi-line text box that edits one of two things, chosen by the prompt type given to
 * the constructor. For Text it holds a single default string. For list types it holds a list with
 * one entry per line. The Values setter writes the entries one per line, and the getter splits the
 * text back into entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
	/// <summary>
	/// Summary description for OneResponseFromListControl.
	/// </summary>
	internal class OneResponseFromListControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fixed at construction; it decides whether Values treats the box as one string or as a
		/// list.
		/// </summary>
		private EPromptControlTypes m_eType;
		private System.Windows.Forms.TextBox valuesTextBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the label changes with the type; any type not named below gets an empty label.
		/// </summary>
		internal OneResponseFromListControl(EPromptControlTypes eType)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_eType = eType;
			switch (eType)
			{
				case EPromptControlTypes.Text:
					ultraLabel4.Text = "&Enter the default text (optional):";
					break;

				case EPromptControlTypes.MultipleSelect:
					ultraLabel4.Text = "&Enter the list of checkbox items (one per line):";
					break;
				case EPromptControlTypes.OneFromList:
					ultraLabel4.Text = "&Enter the list of possible responses (one per line):";
					break;
				default:
					ultraLabel4.Text = "";
					break;
			}
		}

		public string[] Values
		{
			get
			{
				// Text mode returns the box exactly as typed, embedded newlines included, as a
				// one-element array.
				if (m_eType == EPromptControlTypes.Text)
				{
					// just a text value
					return new string[] { valuesTextBox.Text };
				}
				else
				{
					// we must parse the text
					ArrayList	aryValues = new ArrayList();
					// parse every line
					int				line_break;
					// Trimming first drops leading and trailing blank lines, so an empty or
					// all-whitespace box yields an empty array.
					string str = valuesTextBox.Text.Trim();
					if (str.Length > 0)
					{
						do
						{
							// Lines end in "\n" alone under Mono and in "\r\n" on Windows.
							line_break = str.IndexOf("\n");

							if (line_break == -1)
							{
								aryValues.Add(str);
								str = "";
							}
							else
							{
								// Cutting at "\n" and removing a trailing "\r" handles both line
								// endings; trailing spaces before the break stay.
								aryValues.Add(str.Substring(0, line_break).TrimEnd('\r'));
								str = str.Substring(line_break + 1);
								// Trimming the rest skips blank lines and leading spaces of the
								// next line, so "a\r\n\r\nb\r\n" yields ["a","b"].
								str = str.Trim();
							}
						}
						while (str.Length > 0);
					}
					//
					return (string[])aryValues.ToArray(typeof(string));
				}
			}
			set
			{
				valuesTextBox.Text = "";
				foreach (string val in value)
				{
					// Each entry gets a trailing "\r\n", which the getter's trim removes, so
					// ["a","b"] reads back as ["a","b"].
					valuesTextBox.Text += val + "\r\n";
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.valuesTextBox = new System.Windows.Forms.TextBox();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.SuspendLayout();
			// 
			// valuesTextBox
			// 
			this.valuesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.valuesTextBox.Location = new System.Drawing.Point(0, 24);
			this.valuesTextBox.MaxLength = 2500;
			this.valuesTextBox.Multiline = true;
			this.valuesTextBox.Name = "valuesTextBox";
			this.valuesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.valuesTextBox.Size = new System.Drawing.Size(256, 120);
			this.valuesTextBox.TabIndex = 9;
			this.valuesTextBox.Text = "";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraLabel4.Location = new System.Drawing.Point(0, 0);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(256, 23);
			this.ultraLabel4.TabIndex = 8;
			this.ultraLabel4.Text = "Enter the list of possible responses (one per line):";
			// 
			// OneResponseFromListControl
			// 
			this.Controls.Add(this.valuesTextBox);
			this.Controls.Add(this.ultraLabel4);
			this.Name = "OneResponseFromListControl";
			this.Size = new System.Drawing.Size(256, 144);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
