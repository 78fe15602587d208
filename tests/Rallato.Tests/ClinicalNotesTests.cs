/*
 * The clinical notes pane as the chart hosts it, on Ben's sample progress (patient 2, whose notes
 * no other test counts; Print on a patient of its own), with its dialogs answered as a user would
 * when they show.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Chart.Engine2D;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Progress;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own shown host form, notes
	/// control and patient 2, with HY1 as the provider. Dialogs are answered from WinForms timers,
	/// which keep ticking while a dialog is modal.
	/// </summary>
	public class ClinicalNotesTests
	{
		private Form m_host = new Form();
		private ClinicalNotesControl m_notes = new ClinicalNotesControl();
		private Patient m_patient = new Patient(2);

		public ClinicalNotesTests()
		{
			m_notes.Dock = DockStyle.Fill;
			m_host.Controls.Add(m_notes);
			m_host.Show();
			m_notes.PatientProgressItems = m_patient.Progress.Items;
			m_notes.UseProvider = RallatoSysCache.Users.FindById("HY1");
		}

		[Fact]
		public void NoteIsCreatedSavedAndDeleted()
		{
			Assert.True((bool)Call("CreateNewClinicalNote"));
			ClinicalNoteContainer note = m_notes.SelectedNote;
			// The note is stored when it is created: its record already has provider HY1 before
			// any save.
			Assert.Equal("HY1", new ClinicalNoteRecord(note.Key).ProviderId);
			Editor().Text = "Seen for a check.";
			Assert.True(m_notes.SaveCurrentNote());
			Assert.Equal("Seen for a check.", new ClinicalNoteRecord(note.Key).Text);
			// The delete asks for confirmation; Yes is queued before the call that shows the box.
			WhenShown(DialogResult.Yes);
			Assert.True((bool)Call("DeleteNote", note));
			// A key of 0 read back is how a deleted note shows here.
			Assert.Equal(0, new ClinicalNoteRecord(note.Key).Key);
		}

		[Fact]
		public void TemplateTextTakesThePromptAnswers()
		{
			CNTemplate exam = RallatoSysCache.ClinicalNoteTemplates.Templates[0];
			Timer timer = new Timer();
			timer.Tick += new EventHandler(AnswerToothPrompt);
			timer.Start();
			// RunTemplate blocks while the tooth prompt is open; the timer answers it with tooth
			// 3, which the template text then names.
			string text = new CNTemplateListControl().RunTemplate(exam, m_patient);
			timer.Dispose();
			Assert.Equal("Periodic exam, see tooth 3.", text);
		}

		[Fact]
		public void SignedNoteRefusesEdits()
		{
			Call("CreateNewClinicalNote");
			ClinicalNoteContainer note = m_notes.SelectedNote;
			Editor().Text = "Signed work.";
			Timer timer = new Timer();
			timer.Tick += new EventHandler(SignByHand);
			timer.Start();
			// The timer signs with the mouse in the signing dialog while the Signature click waits
			// on it.
			ToolClick("Signature");
			timer.Dispose();
			ClinicalNoteRecord stored = new ClinicalNoteRecord(note.Key);
			Assert.NotEqual(0, stored.SignatureId);
			Assert.Contains("Signed on", stored.Text);
			Assert.True(note.NoteIsLocked);
			Assert.True(Editor().ReadOnly);
			// A locked note can't be deleted: DeleteNote answers false and the record stays.
			Assert.False((bool)Call("DeleteNote", note));
			Assert.Equal(note.Key, new ClinicalNoteRecord(note.Key).Key);
		}

		[Fact]
		public void SecondNoteOfAProviderInTheSameSecondIsAskedAbout()
		{
			Call("CreateNewClinicalNote");
			DateTime noteTime = m_notes.SelectedNote.Date;
			// A different provider passes without a question.
			Assert.True((bool)Call("ValidateProviderAndTimestamp", "DR1", noteTime));
			WhenShown(DialogResult.No);
			// "hy1" matches HY1 despite its case and raises the question; No refuses the note, Yes
			// accepts it.
			Assert.False((bool)Call("ValidateProviderAndTimestamp", "hy1", noteTime));
			WhenShown(DialogResult.Yes);
			Assert.True((bool)Call("ValidateProviderAndTimestamp", "HY1", noteTime));
			// The note is deleted so patient 2 keeps only its sample notes.
			Assert.True((bool)Call("DeleteNote", m_notes.SelectedNote));
		}

		[Fact]
		public void PrintShowsTheNotesOnThePreviewsPage()
		{
			PatientRecord record = new PatientRecord();
			record.FirstName = "Print";
			record.LastName = "Test";
			Assert.True(record.Save());
			m_notes.PatientProgressItems = new Patient(record.PatientId).Progress.Items;
			// The baseline counts the lines printed with no notes, so only the three note lines
			// make the difference.
			int noNotes = InkLines(PrintedPage());
			Call("CreateNewClinicalNote");
			Editor().Text = "Seen for a check.\nTeeth cleaned.\nNext visit in six months.";
			Assert.True(m_notes.SaveCurrentNote());
			Assert.Equal(noNotes + 3, InkLines(PrintedPage()));
		}

		[Fact]
		public void AddendumStaysOpenWhenItsSaveIsDeclinedOnCancel()
		{
			// The constructor isn't public, so Activator is called with nonPublic true.
			Form addendum = (Form)Activator.CreateInstance(typeof(AddendumForm), true);
			bool openAfterCancel = false;
			Timer timer = new Timer();
			// This tick runs inside ShowDialog's message loop.
			timer.Tick += delegate(object sender, EventArgs e)
			{
				timer.Dispose();
				Find<RichEditor>(addendum).Text = "Seen again.";
				// Yes to saving the addendum, then No to appending it.
				WhenShown(DialogResult.Yes, DialogResult.No);
				((Button)typeof(AddendumForm).GetField("cancelButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addendum)).PerformClick();
				// A DialogResult still None after Cancel means the form stayed open; the test then
				// closes it itself.
				openAfterCancel = addendum.DialogResult == DialogResult.None;
				addendum.Close();
			};
			timer.Start();
			addendum.ShowDialog();
			Assert.True(openAfterCancel);
			Assert.Equal("Seen again.", Find<RichEditor>(addendum).Text);
		}

		#region Helpers
		private object Call(string name, params object[] args)
		{
			// Matching the parameter count as well as the name picks one overload; the first match
			// is invoked.
			foreach (MethodInfo method in typeof(ClinicalNotesControl).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
				if (method.Name == name && method.GetParameters().Length == args.Length)
					return method.Invoke(m_notes, args);
			throw new MissingMethodException(name);
		}

		private void ToolClick(string key)
		{
			// A new ButtonTool with the key, and a null sender, stand in for the toolbar's own
			// tool, so the handler has to act on the key alone.
			m_notes.GetType().GetMethod("theToolbarsManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_notes,
				new object[] { null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(new Infragistics.Win.UltraWinToolbars.ButtonTool(key)) });
		}

		/// <summary>
		/// Clicks Print and gives the first page of the preview it shows.
		/// </summary>
		private Bitmap PrintedPage()
		{
			Bitmap page = null;
			// The timer starts before Print because the preview is modal and ToolClick returns
			// only after it closes. The page stays null if no window titled exactly Clinical Notes
			// shows.
			Timer timer = new Timer();
			timer.Tick += delegate(object sender, EventArgs e)
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.Visible && open.Text == "Clinical Notes")
					{
						timer.Dispose();
						page = new Bitmap(((PictureBox)open.Controls[0]).Image);
						open.Close();
						return;
					}
				}
			};
			timer.Start();
			ToolClick("Print");
			return page;
		}

		/// <summary>
		/// How many lines of text the page holds: runs of pixel rows with ink.
		/// </summary>
		private static int InkLines(Bitmap page)
		{
			int lines = 0;
			bool inLine = false;
			// A row is ink when any pixel's brightness is under 0.5, and a line is counted at each
			// change from a blank row to an ink row. With rows 10 to 20 and 31 to 40 inked, the
			// result is 2.
			for (int y = 0; y < page.Height; y++)
			{
				bool ink = false;
				for (int x = 0; x < page.Width && !ink; x++)
					ink = page.GetPixel(x, y).GetBrightness() < 0.5f;
				if (ink && !inLine)
					lines++;
				inLine = ink;
			}
			return lines;
		}

		private RichEditor Editor()
		{
			return (RichEditor)typeof(ClinicalNotesControl).GetField("richEditor1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_notes);
		}

		/// <summary>
		/// Answers the next message boxes, in turn, with the given buttons.
		/// </summary>
		private static void WhenShown(params DialogResult[] answers)
		{
			Timer timer = new Timer();
			int answered = 0;
			// For answers Yes, No: the first box seen gets Yes and the second gets No. The timer
			// is disposed before the last click, so no third box is answered.
			timer.Tick += delegate(object sender, EventArgs e)
			{
				Form box = Shown("MessageBoxForm");
				if (box != null)
				{
					if (++answered == answers.Length)
						timer.Dispose();
					FindButton(box, answers[answered - 1]).PerformClick();
				}
			};
			timer.Start();
		}

		private static Button FindButton(Control parent, DialogResult result)
		{
			foreach (Control child in parent.Controls)
			{
				Button button = child as Button;
				// Ampersands of access keys are dropped, so "&Yes" matches DialogResult.Yes; the
				// search is depth-first.
				if (button != null && button.Text.Replace("&", "") == result.ToString())
					return button;
				button = FindButton(child, result);
				if (button != null)
					return button;
			}
			return null;
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// Each child is tested before its own children.
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		private static Form Shown(string typeName)
		{
			foreach (Form form in Application.OpenForms)
				if (form.Visible && form.GetType().Name == typeName)
					return form;
			return null;
		}

		private void AnswerToothPrompt(object sender, EventArgs e)
		{
			Form prompt = Shown("PromptForm");
			// Ticks before the prompt shows do nothing; once it is found, the timer is stopped so
			// the prompt is answered only once.
			if (prompt == null)
				return;
			((Timer)sender).Stop();
			Find<Rallato2DTeethControl>(prompt).SelectedToothPositions = new short[] { 3 };
			((Button)prompt.GetType().GetField("okayButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prompt)).PerformClick();
		}

		private void SignByHand(object sender, EventArgs e)
		{
			Form sign = Shown("SignClinicalNotesForm");
			if (sign == null)
				return;
			((Timer)sender).Stop();
			// A stroke drawn with the mouse button held down.
			Control pad = Find<Rallato.ESignControl.ESignControl>(sign);
			// A press, a move and a release at the same point (10,10), raised through Control's
			// protected handlers by reflection.
			foreach (string name in new string[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
				typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
			Button ok = (Button)sign.GetType().GetField("okButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sign);
			// Where the signature left OK disabled, the user can only cancel.
			if (ok.Enabled)
				ok.PerformClick();
			else
				sign.Close();
		}
		#endregion
	}
}
