/*
 * A user control with one check editor whose state the caller sets at construction and then reads
 * or writes through Checked. The label's ampersand gives Alt+A as the keyboard shortcut, because
 * UseMnemonics is on.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist.CNSupport;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;



namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
	/// <summary>
	/// Summary description for AllowMultipleSelectionControl.
	/// </summary>
	internal class AllowMultipleSelectionControl : System.Windows.Forms.UserControl
	{
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The initial state is assigned only after InitializeComponent, because the editor is
		/// created there.
		/// </summary>
		internal AllowMultipleSelectionControl(bool defaultCheckState)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			ultraCheckEditor1.Checked = defaultCheckState;
		}

		/// <summary>
		/// Reads and writes the editor itself, so no separate copy can drift from what the user
		/// sees.
		/// </summary>
		internal bool Checked
		{
			get
			{
				return ultraCheckEditor1.Checked;
			}
			set
			{
				ultraCheckEditor1.Checked = value;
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
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.SuspendLayout();
			// 
			// ultraCheckEditor1
			// 
			this.ultraCheckEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
			this.ultraCheckEditor1.Appearance = appearance1;
			this.ultraCheckEditor1.Location = new System.Drawing.Point(12, 0);
			this.ultraCheckEditor1.Name = "ultraCheckEditor1";
			this.ultraCheckEditor1.Size = new System.Drawing.Size(144, 20);
			this.ultraCheckEditor1.TabIndex = 0;
			this.ultraCheckEditor1.Text = "&Allow multiple selections";
			this.ultraCheckEditor1.UseMnemonics = true;
			// 
			// AllowMultipleSelectionControl
			// 
			this.Controls.Add(this.ultraCheckEditor1);
			this.Name = "AllowMultipleSelectionControl";
			this.Size = new System.Drawing.Size(168, 24);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
