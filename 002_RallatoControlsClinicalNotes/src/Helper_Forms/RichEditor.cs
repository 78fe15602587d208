using System;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	/// <summary>
	/// The note editor: a rich text box that inserts text or a date and time stamp at the caret.
	/// </summary>
	public class RichEditor : System.Windows.Forms.RichTextBox
	{
		#region Constructor
		public RichEditor()
		{
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The text with its formatting. An RTF document ends at its last closing brace; what
		/// follows it (the forms' RTF ends in a NUL) is not read into the text.
		/// </summary>
		public new string Rtf
		{
			get
			{
				return base.Rtf;
			}
			set
			{
				int end = value.LastIndexOf('}');
				base.Rtf = end >= 0 ? value.Substring(0, end + 1) : value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Puts text in place of the selection, or at the caret when nothing is selected, and
		/// leaves the caret after it.
		/// </summary>
		public void InsertString(string text)
		{
			this.SelectedText = text;
		}

		/// <summary>
		/// Inserts the current date and time at the caret.
		/// </summary>
		public void InsertTimeStamp()
		{
			DateTime now = DateTime.Now;
			InsertString(String.Format("{0} {1} ", now.ToShortDateString(), now.ToShortTimeString()));
		}
		#endregion
	}
}
