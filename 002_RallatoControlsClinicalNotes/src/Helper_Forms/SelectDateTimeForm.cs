/*
 * Shows a small modal date-and-time picker that is preset to a caller's value and returns the
 * chosen DateTime. The Cancel button ends the dialog through its designer-set DialogResult. The OK
 * handler sets OK explicitly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class SelectDateTimeForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton CancelButton1;
		private Infragistics.Win.Misc.UltraButton OkButton;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor DatePicker;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor
		private SelectDateTimeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Launch
		/// <summary>
		/// Returns defaultValue unless the dialog ends with OK and the editor holds a value other
		/// than DBNull. The picked value is copied out before the form is disposed.
		/// </summary>
		internal static DateTime Launch(DateTime defaultValue)
		{
			SelectDateTimeForm frmDateTime = new SelectDateTimeForm();
			DateTime dtResult = defaultValue;

			// Setup Callers Default
			frmDateTime.DatePicker.Value = defaultValue;

			// Determine the result to return
			DialogResult dlgResult  = frmDateTime.ShowDialog();
			if(dlgResult == DialogResult.OK)
			{
				// Get the Date
				if(frmDateTime.DatePicker.Value != System.DBNull.Value)
					dtResult  = (DateTime)frmDateTime.DatePicker.Value;
			}
			frmDateTime.Dispose();
			return dtResult;
		}
		#endregion

		#region Dispose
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CancelButton1 = new Infragistics.Win.Misc.UltraButton();
			this.OkButton = new Infragistics.Win.Misc.UltraButton();
			this.DatePicker = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			((System.ComponentModel.ISupportInitialize)(this.DatePicker)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelButton1
			// 
			this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton1.Location = new System.Drawing.Point(104, 32);
			this.CancelButton1.Name = "CancelButton1";
			this.CancelButton1.Size = new System.Drawing.Size(72, 23);
			this.CancelButton1.TabIndex = 4;
			this.CancelButton1.Text = "Cancel";
            // 
            // OkButton
            // 
			this.OkButton.Location = new System.Drawing.Point(8, 32);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(72, 23);
			this.OkButton.TabIndex = 5;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new EventHandler(OkButton_Click);
			// 
			// DatePicker
			// 
			this.DatePicker.FormatString = "{date} h:mm:ss tt";
			this.DatePicker.Location = new System.Drawing.Point(8, 8);
			this.DatePicker.MaskInput = "{date}  hh:mm:ss tt";
			this.DatePicker.Name = "DatePicker";
			this.DatePicker.Size = new System.Drawing.Size(168, 21);
			this.DatePicker.TabIndex = 0;
            // 
            // SelectDateTimeForm
            // 
			this.AcceptButton = this.OkButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(186, 64);
			this.ControlBox = false;
			this.Controls.Add(this.DatePicker);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CancelButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDateTimeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Date and Time";
			((System.ComponentModel.ISupportInitialize)(this.DatePicker)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// The OK button has no designer DialogResult, so this handler sets OK and closes the form.
		/// Launch then reads the picker's value.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion
    }
}
