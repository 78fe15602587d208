/*
 * Modal dialog that shows or captures an electronic signature for a clinical note. Launch checks
 * the SignClinicalNotes right, builds the form and calls Populate, which loads the provider name,
 * the date, the current signing device and any signature record already linked to the note. If a
 * record was found, the form is locked so it can only be viewed. After OK, and only when no record
 * existed, ApplySettings copies ink or bitmap data from the signature control into the record,
 * saves it, links it to the note, appends a signed line to the note text and updates the note in
 * the database.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

using Rallato.POAssist;
using Rallato.ESignControl;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	/// <summary>
	/// Dialog used to sign a clinical note.
	/// </summary>
	public class SignClinicalNotesForm : System.Windows.Forms.Form
	{
		#region Member variables
		private Rallato.ESignControl.ESignControl eSignControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox3;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor providerEditBox;
		private Infragistics.Win.Misc.UltraButton providerButton;
		/// <summary>
		/// Filled from defaultProviderId in Populate and used only to show the default signer name.
		/// </summary>
		private Rallato.POAssist.Provider m_currentUser = null;
		private System.Windows.Forms.TextBox dateTextBox;
		/// <summary>
		/// Set by Populate; true locks the form and stops Launch from calling ApplySettings.
		/// </summary>
		private bool m_signatureExistsAtCreateTime = false;
		/// <summary>
		/// One record per form: Populate loads into it and ApplySettings fills and saves it.
		/// </summary>
		private Rallato.PORep.Signature.SignatureRecord m_signature = new Rallato.PORep.Signature.SignatureRecord();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors
		/// <summary>
		/// Private constructor. This form must be launched statically.
		/// </summary>
		private SignClinicalNotesForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// After this, OK is enabled or disabled each time the control reports whether it holds
			// a signature.
			eSignControl1.SignatureChanged +=new Rallato.ESignControl.SignatureChangedHandler(eSignControl1_SignatureChanged);
		}

		#endregion

		#region Public Properties
		#endregion

		#region Public Methods
		/// <summary>
		/// static launch, ensures it can't be used without going through the proper channels.
		/// </summary>
		/// <param name="signMe">ClinicalNote to sign.</param>
		/// <param name="defaultProviderId">Provider BAID to use for signature when it's not already signed.</param>
		public static void Launch(Rallato.POAssist.Progress.Items.ClinicalNoteContainer signMe, 
			Rallato.POAssist.Patient patient, string defaultProviderId)
		{
			// Without the right, the method returns without showing anything.
			if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.SignClinicalNotes))
			{
				using (SignClinicalNotesForm sForm = new SignClinicalNotesForm())
				{
					// Populate runs before ShowDialog so the controls and lock state are ready
					// when the form appears.
					sForm.Populate(signMe, defaultProviderId);
					if (sForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						//Save the signature only if it did not exist already
						if (!sForm.m_signatureExistsAtCreateTime)
							sForm.ApplySettings(signMe, patient, defaultProviderId);
					}
				}
			}
		}
		#endregion

		#region Private Methods


		private void Populate(Rallato.POAssist.Progress.Items.ClinicalNoteContainer signMe, string defaultProviderId)
		{
			//Set the default provider
			m_currentUser = RallatoSysCache.Users.FindById(defaultProviderId);
			// An id with no matching user leaves the name box empty.
			this.providerEditBox.Text = (m_currentUser != null) ? m_currentUser.Name_FMLT : String.Empty;

			//Now set the other settings
			m_signature.SignedDate = DateTime.Now;

			//If it is already signed, lets load the signed data from the DB
			if (m_signature.Load(signMe.SignatureId))
			{
				// An existing signature shows its stored signer name in place of the default
				// provider.
				m_signatureExistsAtCreateTime = true;
				this.providerEditBox.Text = m_signature.SignerName;
			}
			else
			{
				m_signatureExistsAtCreateTime = false;
			}
			// Lock must follow the load, because only then is it known whether the note is already
			// signed.
			Lock(m_signatureExistsAtCreateTime);

			// Shows the record's SignedDate after Load, which was set to now before loading.
			this.dateTextBox.Text = m_signature.SignedDate.ToShortDateString();

			//Select the current selected signature device
			GetSigningDevice();

			// With no stored data, the control stays empty; each branch returns once the control
			// is filled.
			if (m_signature.Data != null)
			{
				//Populate the eSign and other controls
				if (m_signature.DataType == Rallato.PORep.Signature.ESignatureDataType.Ink)
				{
					// Ink is rebuilt from the stored width and height together with the raw bytes.
					this.eSignControl1.SignatureData = new InkData(new System.Drawing.Size(m_signature.Width, m_signature.Height), m_signature.Data);
					return;
				}

				if (m_signature.DataType == Rallato.PORep.Signature.ESignatureDataType.Bitmap)
				{
					// These bytes are the BMP-encoded image written by ApplySettings.
					MemoryStream memoryStream = new MemoryStream(m_signature.Data);
					Bitmap bitmap = new Bitmap(memoryStream);
					this.eSignControl1.SignatureData = bitmap;
					return;
				}
			}
		}

		/// <summary>
		/// Writes the control's signature into the record, saves it and signs the note; Launch
		/// calls it only after OK on an unsigned note.
		/// </summary>
		private void ApplySettings(Rallato.POAssist.Progress.Items.ClinicalNoteContainer signMe, 
			Rallato.POAssist.Patient patient, string defaultProviderId)
		{
			//Get new signature if available and apply changes to db
			if (eSignControl1.SignatureData is InkData)
			{
				InkData ink = (InkData)eSignControl1.SignatureData;
				m_signature.Data = ink.Data;
				m_signature.Width = ink.Size.Width;
				m_signature.Height = ink.Size.Height;
				m_signature.DataType = Rallato.PORep.Signature.ESignatureDataType.Ink;
			}
			else if (eSignControl1.SignatureData is System.Drawing.Bitmap)
			{
				MemoryStream memoryStream = new MemoryStream();
				Bitmap bitmap = (Bitmap)eSignControl1.SignatureData;
				// Stored as BMP so Populate can decode it with the Bitmap constructor.
				bitmap.Save(memoryStream, ImageFormat.Bmp);
				m_signature.Data = memoryStream.ToArray();
				m_signature.Width = bitmap.Width;
				m_signature.Height = bitmap.Height;
				m_signature.DataType = Rallato.PORep.Signature.ESignatureDataType.Bitmap;
			}

			// The name box may hold typed text, a picked provider or the default provider's name.
			m_signature.SignerName = providerEditBox.Text;

			//Save signature
			if (m_signatureExistsAtCreateTime == false
				&& m_signature.Data != null
				&& m_signature.Data.Length > 0 
				&& m_signature.Save())
			{
				//Save link of Signature to Note in DB
				signMe.SignatureId = m_signature.SignatureId;

				//Take the note now, and append a comment signing the note on XX date
				//by YY.
				if (m_signature.SignerName.Trim().Length > 0)
				{
					// The signer name is preferred; if it is blank, the provider id is used; if
					// both are blank, only the date is written.
					signMe.Note += String.Format("\r\n---------------- Signed on {0} by {1} ----------------\r\n", 
							m_signature.SignedDate.ToLongDateString(), 
							m_signature.SignerName);
				}
				else if (defaultProviderId.Trim().Length > 0)
				{
					signMe.Note += string.Format("\r\n---------------- Signed on {0} by {1} ----------------\r\n",
							m_signature.SignedDate.ToLongDateString(),
							defaultProviderId);
				}
				else
				{
					signMe.Note += string.Format("\r\n---------------- Signed on {0} ----------------\r\n",
							m_signature.SignedDate.ToLongDateString());
				}
				//Truncate the note to the maximum length allowed.
				if (signMe.Note.Length > Rallato.POAssist.Progress.Items.ClinicalNoteContainer.MAX_NOTE_LENGTH)
					signMe.Note = signMe.Note.Substring(0, Rallato.POAssist.Progress.Items.ClinicalNoteContainer.MAX_NOTE_LENGTH);

				// Errors are reported but not undone: the signature record is already saved and
				// SignatureId is already set on the note object.
				if (signMe.DbUpdate(patient).Result != EDBResult.Success) 
				{
					System.Windows.Forms.MessageBox.Show("Error: Unable to save note", 
							"Practice Records",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);		
				}
			}
		}


		/// <summary>
		/// Turns the dialog into a viewer: the name, picker, signature pad and OK are disabled, so
		/// only the cancel button, now titled Close, remains.
		/// </summary>
		private void Lock(bool locked)
		{
			providerEditBox.Enabled = !locked;
			providerButton.Enabled = !locked;
			providerButton.Visible = !locked;
			eSignControl1.Enabled = !locked;
			okButton.Enabled = !locked;
			okButton.Visible = !locked;

			// There is no else branch, so the button keeps its designer text "Cancel" when the
			// form is not locked.
			if (locked)
				cancelButton.Text = "Close";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.eSignControl1 = new Rallato.ESignControl.ESignControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.providerEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.providerButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.providerEditBox)).BeginInit();
			this.SuspendLayout();
			// 
			// eSignControl1
			// 
			this.eSignControl1.Location = new System.Drawing.Point(8, 8);
			this.eSignControl1.Name = "eSignControl1";
			this.eSignControl1.SignatureDevice = null;
			this.eSignControl1.Size = new System.Drawing.Size(424, 80);
			this.eSignControl1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(320, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Date:";
			// 
			// dateTextBox
			// 
			this.dateTextBox.Location = new System.Drawing.Point(352, 96);
			this.dateTextBox.Name = "dateTextBox";
			this.dateTextBox.ReadOnly = true;
			this.dateTextBox.Size = new System.Drawing.Size(80, 20);
			this.dateTextBox.TabIndex = 5;
			this.dateTextBox.Text = "";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(248, 136);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(88, 24);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(344, 136);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(88, 24);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(8, 128);
			this.textBox3.Multiline = true;
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(232, 32);
			this.textBox3.TabIndex = 8;
			this.textBox3.Text = "WARNING: Adding a signature to Clinical Note will prohibit any editing of the Cli" +
				"nical Note.";
			// 
			// providerEditBox
			// 
			this.providerEditBox.Location = new System.Drawing.Point(48, 96);
			this.providerEditBox.MaxLength = 60;
			this.providerEditBox.Name = "providerEditBox";
			this.providerEditBox.Size = new System.Drawing.Size(256, 21);
			this.providerEditBox.TabIndex = 9;
			// 
			// providerButton
			// 
			this.providerButton.Location = new System.Drawing.Point(272, 98);
			this.providerButton.Name = "providerButton";
			this.providerButton.Size = new System.Drawing.Size(28, 18);
			this.providerButton.TabIndex = 10;
			this.providerButton.Text = ">...";
			this.providerButton.Click += new System.EventHandler(this.providerButton_Click);
			// 
			// SignClinicalNotesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 168);
			this.ControlBox = false;
			this.Controls.Add(this.providerButton);
			this.Controls.Add(this.providerEditBox);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.dateTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.eSignControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "SignClinicalNotesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sign Clinical Note";
			((System.ComponentModel.ISupportInitialize)(this.providerEditBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the name box changes here; m_currentUser keeps the default provider.
		/// </summary>
		private void providerButton_Click(object sender, System.EventArgs e)
		{
			Rallato.POAssist.Provider selectedProvider = null;
			// selectedProvider is read only when the picker returns OK.
			if (SelectProviderForm.Launch(ref selectedProvider) == SelectProviderForm.EProvSelectResult.OK)
				providerEditBox.Text = selectedProvider.Name_FMLT;
		}

		private void eSignControl1_SignatureChanged(bool HasSignature) 
		{
			okButton.Enabled = HasSignature;
		}

		/// <summary>
		/// Used to get the selected signature device from the DB
		/// </summary>
		private void GetSigningDevice()
		{
			// An empty id or "DEFAULT" leaves the control without an external device.
			string sigDevId = SignatureDevice.GetCurrentSigningDeviceId();
			eSignControl1.SignatureDevice = null;
			// A device id is used only when it maps to a DLL path that exists on disk.
			if (sigDevId != String.Empty && sigDevId != "DEFAULT")
			{
				string sigDll = SignatureDevice.GetSigningDeviceDllPath(sigDevId);
				if (sigDll != String.Empty && File.Exists(sigDll))
				{
					// The created instance is kept only if it reports Connected; otherwise the
					// control falls back to no device.
					eSignControl1.SignatureDevice = SignatureDevice.CreateDeviceInstance(sigDll);
					// remove signature device instance if not connected
					if (eSignControl1.SignatureDevice != null && !eSignControl1.SignatureDevice.Connected)
					{
						eSignControl1.SignatureDevice = null;
					}
				}
			}
		}
	}
}
