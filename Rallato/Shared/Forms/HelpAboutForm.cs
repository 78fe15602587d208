/*
 * Builds a modal About box that names the program, the entry assembly's version, this library's
 * version and the practice title. Launch chooses the program name, and ShowAbout shows the form
 * and disposes it afterwards.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The About box: the program, its version and that of Rallato.dll, and the practice.
	/// </summary>
	public class HelpAboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_infoLabel;
		private System.Windows.Forms.Button m_okButton;

		#region Constructor
		private HelpAboutForm(string program)
		{
			InitializeComponent();
			Assembly entry = Assembly.GetEntryAssembly();
			Text = "About " + program;
			// With no entry assembly, the version line is left out and the text starts with the
			// program name alone.
			m_infoLabel.Text = program
				+ (entry == null ? "" : "\nVersion " + entry.GetName().Version)
				+ "\nRallato.dll " + typeof(HelpAboutForm).Assembly.GetName().Version
				+ "\n\nPractice: " + RallatoSysCache.Practice.Title;
		}
		#endregion

		#region Launch
		/// <summary>
		/// The About box of the running program.
		/// </summary>
		public static void Launch(Form owner)
		{
			Assembly entry = Assembly.GetEntryAssembly();
			ShowAbout(owner, new HelpAboutForm(entry == null ? Application.ProductName : entry.GetName().Name));
		}

		/// <summary>
		/// The About box of the named module.
		/// </summary>
		public static void Launch(Form owner, EHelpAboutModule module)
		{
			ShowAbout(owner, new HelpAboutForm(module.ToString()));
		}

		private static void ShowAbout(Form owner, HelpAboutForm frm)
		{
			// ShowDialog does not dispose the form, so it is disposed here once the dialog is
			// closed.
			frm.ShowDialog(owner);
			frm.Dispose();
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_infoLabel = new System.Windows.Forms.Label();
			this.m_okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_infoLabel
			// 
			this.m_infoLabel.Location = new System.Drawing.Point(16, 16);
			this.m_infoLabel.Size = new System.Drawing.Size(288, 96);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(232, 120);
			this.m_okButton.Size = new System.Drawing.Size(72, 23);
			this.m_okButton.TabIndex = 0;
			this.m_okButton.Text = "OK";
			// 
			// HelpAboutForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_okButton;
			this.ClientSize = new System.Drawing.Size(320, 152);
			this.Controls.Add(this.m_infoLabel);
			this.Controls.Add(this.m_okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpAboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
