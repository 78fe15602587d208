/*
 * Shows a labeled text box whose typed value is the control's Text, so getting or setting Text
 * reads or writes the box rather than the control's own caption.
 */
using System;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
	/// <summary>
	/// Sets the default answer of a number / amount prompt.
	/// </summary>
	internal class DefaultNumberAmountControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label amountLabel;
		private System.Windows.Forms.TextBox amountTextBox;

		internal DefaultNumberAmountControl()
		{
			// InitializeComponent must run first, because Text reads and writes amountTextBox,
			// which stays null until that method creates it.
			InitializeComponent();
		}

		/// <summary>
		/// The default number or amount, as typed.
		/// </summary>
		public override string Text
		{
			get
			{
				return amountTextBox.Text;
			}
			set
			{
				amountTextBox.Text = value;
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.amountLabel = new System.Windows.Forms.Label();
			this.amountTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// amountLabel
			// 
			this.amountLabel.Location = new System.Drawing.Point(12, 3);
			this.amountLabel.Name = "amountLabel";
			this.amountLabel.Size = new System.Drawing.Size(84, 20);
			this.amountLabel.TabIndex = 0;
			this.amountLabel.Text = "&Default value:";
			// 
			// amountTextBox
			// 
			this.amountTextBox.Location = new System.Drawing.Point(96, 0);
			this.amountTextBox.Name = "amountTextBox";
			this.amountTextBox.Size = new System.Drawing.Size(96, 20);
			this.amountTextBox.TabIndex = 1;
			// 
			// DefaultNumberAmountControl
			// 
			this.Controls.Add(this.amountTextBox);
			this.Controls.Add(this.amountLabel);
			this.Name = "DefaultNumberAmountControl";
			this.Size = new System.Drawing.Size(200, 24);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
