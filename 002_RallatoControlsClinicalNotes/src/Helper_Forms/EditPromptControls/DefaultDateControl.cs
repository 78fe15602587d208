using System;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
	/// <summary>
	/// Sets the default answer of a date prompt: today, or a fixed date.
	/// </summary>
	internal class DefaultDateControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox todayCheckBox;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.DateTimePicker datePicker;

		internal DefaultDateControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when the prompt defaults to the day it is answered. The fixed date is then not used.
		/// </summary>
		internal bool TodayIsChecked
		{
			get
			{
				return todayCheckBox.Checked;
			}
			set
			{
				todayCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// The fixed default date.
		/// </summary>
		internal DateTime DefaultDate
		{
			get
			{
				return datePicker.Value.Date;
			}
			set
			{
				datePicker.Value = value;
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.todayCheckBox = new System.Windows.Forms.CheckBox();
			this.dateLabel = new System.Windows.Forms.Label();
			this.datePicker = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// todayCheckBox
			// 
			this.todayCheckBox.Checked = true;
			this.todayCheckBox.Location = new System.Drawing.Point(12, 0);
			this.todayCheckBox.Name = "todayCheckBox";
			this.todayCheckBox.Size = new System.Drawing.Size(144, 20);
			this.todayCheckBox.TabIndex = 0;
			this.todayCheckBox.Text = "Default to &today";
			this.todayCheckBox.CheckedChanged += new System.EventHandler(this.todayCheckBox_CheckedChanged);
			// 
			// dateLabel
			// 
			this.dateLabel.Enabled = false;
			this.dateLabel.Location = new System.Drawing.Point(12, 28);
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.Size = new System.Drawing.Size(72, 20);
			this.dateLabel.TabIndex = 1;
			this.dateLabel.Text = "&Default date:";
			// 
			// datePicker
			// 
			this.datePicker.Enabled = false;
			this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePicker.Location = new System.Drawing.Point(88, 26);
			this.datePicker.Name = "datePicker";
			this.datePicker.Size = new System.Drawing.Size(104, 20);
			this.datePicker.TabIndex = 2;
			// 
			// DefaultDateControl
			// 
			this.Controls.Add(this.datePicker);
			this.Controls.Add(this.dateLabel);
			this.Controls.Add(this.todayCheckBox);
			this.Name = "DefaultDateControl";
			this.Size = new System.Drawing.Size(200, 52);
			this.ResumeLayout(false);

		}
		#endregion

		private void todayCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The fixed date can be picked only when the prompt does not default to today.
			dateLabel.Enabled = !todayCheckBox.Checked;
			datePicker.Enabled = !todayCheckBox.Checked;
		}
	}
}
