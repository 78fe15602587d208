/*
 * Declares delegate signatures for note selection changes, selected-note refreshes and template
 * double-clicks.
 */
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes {
	/// <summary>
	/// The new selection comes before the previously selected note, the same parameter order the
	/// refresh delegate uses.
	/// </summary>
	public delegate void AfterNoteSelectionChangedHandler(object sender, ClinicalNoteContainer selectedObject,ClinicalNoteContainer previouslySelectedNote);
	public delegate void AfterSelectedNoteRefreshedHandler(object sender,ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote);
	public delegate void TemplateItemDoubleClickEvent(object sender, CNTemplate clinicalTemp);
}
