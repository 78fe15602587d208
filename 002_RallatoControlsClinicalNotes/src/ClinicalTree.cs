/*
 * Shows a patient's clinical notes as a two-level tree: one root node per calendar day, tagged
 * with that day's date, and under it one node per note, tagged with its ClinicalNoteContainer.
 * Assigning PatientProgressItems subscribes to the progress object's InfoChangedEvent and fills
 * the tree. Later change notifications either patch single nodes (add, edit, delete) or rebuild
 * the whole tree while keeping its expansion and selection. Tree selection changes become
 * AfterNoteSelectionChangedEvent, and edits to the selected note become
 * AfterSelectedNoteRefreshedEvent, with m_lastSelectedNote holding the note last reported. The
 * control is its own sort comparer, and it can copy notes to the clipboard as plain text for one
 * day or for all days.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// Tree of a patient's clinical notes, grouped by date.
	/// </summary>
	public class ClinicalTree : System.Windows.Forms.UserControl, IComparer
	{
		#region Class Fields
		Rallato.POAssist.Progress.Items.ProgressItems m_patientProgress = null;
		/// <summary>
		/// Set only while RePopulate rebuilds the tree, so ultraTree1_AfterSelect raises no
		/// selection events for the nodes it removes and reselects.
		/// </summary>
		private bool m_rePopulating = false;
		private AfterNoteSelectionChangedHandler    afterSelectionChangedHandler    = null;
		/// <summary>
		/// The note last reported as selected through AfterNoteSelectionChangedEvent; it is passed
		/// as the previous note in the next event and compared by UniqueIdentifier to skip repeats.
		/// </summary>
		private ClinicalNoteContainer       m_lastSelectedNote = null;
		private AfterSelectedNoteRefreshedHandler   afterSelectedNoteRefreshedHandler       = null;
		#endregion

		#region Class Properties

		public event AfterNoteSelectionChangedHandler AfterNoteSelectionChangedEvent
		{
			// The first subscriber is wrapped in a new delegate and later ones are combined into
			// it, so every handler added is called in order of subscription.
			add { if (afterSelectionChangedHandler == null) afterSelectionChangedHandler = new AfterNoteSelectionChangedHandler(value); else afterSelectionChangedHandler += value; }
			remove { afterSelectionChangedHandler -= value; }
		}
		public event AfterSelectedNoteRefreshedHandler AfterSelectedNoteRefreshedEvent
		{
			add { if (afterSelectedNoteRefreshedHandler == null) afterSelectedNoteRefreshedHandler = new AfterSelectedNoteRefreshedHandler(value); else afterSelectedNoteRefreshedHandler += value; }
			remove { afterSelectedNoteRefreshedHandler -= value; }
		}
		public Rallato.POAssist.Progress.Items.ProgressItems PatientProgressItems
		{
			get { return m_patientProgress; }
			set
			{
				// Reassigning the same object does nothing, so the tree is not rebuilt and the
				// handler is not subscribed twice.
				if (m_patientProgress != value)
				{
					if (m_patientProgress != null)
						m_patientProgress.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(PatientProgress_InfoChangedEvent);
					if (value != null)
						value.InfoChangedEvent += new Rallato.POAssist.InfoChanged(PatientProgress_InfoChangedEvent);
					m_patientProgress = value;

					// Only a non-zero patient id fills the tree and enables the control; a zero id
					// or null disables the control and leaves the existing nodes in place.
					if (null != m_patientProgress && 0 != m_patientProgress.PatientProgress.Patient.PatientId )
					{
						Populate();
						Enabled = true;
					}
					else
						Enabled = false;
				}
			}
		}

        /// <summary>
        /// Creates a "print friendly" version of the selected notes to the clipboard.
        /// </summary>
        public void CopySelectedDateNotesToClipboard()
        {
            // With no valid patient or no selection, the empty string is still placed on the
            // clipboard and replaces what was there.
            string strReport = "";

            // Report Header
            if (this.m_patientProgress.PatientProgress.Patient.IsValidPatient &&
                this.ultraTree1.SelectedNodes.Count > 0)
            {
                // Print ANY node.
                Infragistics.Win.UltraWinTree.UltraTreeNode noteNode = this.ultraTree1.SelectedNodes[0] as Infragistics.Win.UltraWinTree.UltraTreeNode;

                // A selected note is replaced by its day node, so the copy holds every note of the
                // selected day, not just the one note.
                if (noteNode.Parent != null)
                {
                    noteNode = noteNode.Parent;
                }

                strReport = String.Format("Clinical Notes for {0}\r\n",  this.m_patientProgress.PatientProgress.Patient.Name_LFMP);

                strReport += GetClinicalNoteTextForNode(noteNode) + "\r\n";
            }

            // Passing true keeps the text on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(strReport, true);
        }

        /// <summary>
        /// Creates a "print friendly" version of all notes to the clipboard.
        /// </summary>
        public void CopyAllNotesToClipboard()
        {
            try
            {
                string strReport = "";

                // Report Header
                if (this.m_patientProgress.PatientProgress.Patient.IsValidPatient)
                {
                    strReport = String.Format("Clinical Notes for {0}\r\n",  this.m_patientProgress.PatientProgress.Patient.Name_LFMP);

                    // Print ANY node.
                    foreach( Infragistics.Win.UltraWinTree.UltraTreeNode dateNode in this.ultraTree1.Nodes)
                    {

                        // Each day adds its own block of lines followed by one extra line break,
                        // and days come out in the tree's display order.
                        strReport += GetClinicalNoteTextForNode(dateNode) + "\r\n";
                    }
                }

                System.Windows.Forms.Clipboard.SetDataObject(strReport, true);
            }
            catch(Exception ex)
            {
                // Failures are only written to the console, and the caller sees no exception.
                System.Console.WriteLine("Error in CopyAllNotesToClipboard:" + ex.Message);
            }
       }

        /// <summary>
        /// Builds one entry per note under the given day node: the day text and the note node's
        /// text on one line, then the note text, each ending in CRLF. A day with two notes gives
        /// four lines in the children's sorted order, and a day node with no children gives an
        /// empty string.
        /// </summary>
        private string GetClinicalNoteTextForNode(Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy)
        {
            string retVal = "";

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode noteNode in rootLevelGuy.Nodes)
            {
                retVal += String.Format("{0} {1}\r\n{2}\r\n", rootLevelGuy.Text, noteNode.Text, ( noteNode.Tag as ClinicalNoteContainer ).Note);
            }
            return retVal;
        }

		public ClinicalNoteContainer SelectedNote
		{
			get
			{
				// Only child nodes carry a note, so a selected day node, or no selection, gives
				// null.
				if (ultraTree1.SelectedNodes.Count > 0 && ultraTree1.SelectedNodes[0].Parent != null)
				{
					return (ClinicalNoteContainer)ultraTree1.SelectedNodes[0].Tag;
				}
				else
					return null;
			}
			// Setting null clears the selection; a note whose key is not in the tree leaves the
			// selection unchanged.
			set	{ SelectClinicalNote(value);	}
		}
		internal ClinicalNoteContainer[] ClinicalNotes
		{
			get
			{
				ArrayList notes = new ArrayList();
				// Flattens the tree day by day in display order; the tags are cast back to
				// ClinicalNoteContainer when the list becomes an array.
				foreach (Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy in ultraTree1.Nodes)
					foreach (Infragistics.Win.UltraWinTree.UltraTreeNode note in rootLevelGuy.Nodes)
						notes.Add(note.Tag);
				return (ClinicalNoteContainer[])notes.ToArray(typeof(ClinicalNoteContainer));
			}
		}

		#endregion

		#region Component Designer generated code
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private System.ComponentModel.IContainer components;
		public ClinicalTree()
		{
			InitializeComponent();
			ultraTree1.FullRowSelect = true;
			ultraTree1.HideSelection = false;
			// Both tree levels are sorted through Compare under this one descending setting.
			// Compare returns the opposite sense for notes than for days, so notes and days run in
			// opposite directions.
			ultraTree1.Override.SortComparer = this;
			ultraTree1.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			ultraTree1.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Descending;
		}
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
		/// <summary>
		/// The button keys "ExpandAll" and "CollapseAll" created here must match the cases in
		/// ultraToolbarsManager1_ToolClick.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("treeToolbar");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Notes:");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Notes:");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClinicalTree));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ClinicalTree_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ClinicalTree_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ClinicalTree_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ClinicalTree_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
			ultraToolbar1.Text = "treeToolbar";
			labelTool1.InstanceProps.Width = 62;
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  labelTool1,
																							  buttonTool1,
																							  buttonTool2});
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												  ultraToolbar1});
			labelTool2.SharedProps.Caption = "Notes:";
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonTool3.SharedProps.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool3.SharedProps.Caption = "Expand All";
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool4.SharedProps.Caption = "Collapse All"; 
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										   labelTool2,
																										   buttonTool3,
																										   buttonTool4});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _ClinicalTree_Toolbars_Dock_Area_Left
			// 
			this._ClinicalTree_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ClinicalTree_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ClinicalTree_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ClinicalTree_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ClinicalTree_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 56);
			this._ClinicalTree_Toolbars_Dock_Area_Left.Name = "_ClinicalTree_Toolbars_Dock_Area_Left";
			this._ClinicalTree_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 94);
			this._ClinicalTree_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ClinicalTree_Toolbars_Dock_Area_Right
			// 
			this._ClinicalTree_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ClinicalTree_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ClinicalTree_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ClinicalTree_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ClinicalTree_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(224, 56);
			this._ClinicalTree_Toolbars_Dock_Area_Right.Name = "_ClinicalTree_Toolbars_Dock_Area_Right";
			this._ClinicalTree_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 94);
			this._ClinicalTree_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ClinicalTree_Toolbars_Dock_Area_Top
			// 
			this._ClinicalTree_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ClinicalTree_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ClinicalTree_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ClinicalTree_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ClinicalTree_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ClinicalTree_Toolbars_Dock_Area_Top.Name = "_ClinicalTree_Toolbars_Dock_Area_Top";
			this._ClinicalTree_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(224, 56);
			this._ClinicalTree_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ClinicalTree_Toolbars_Dock_Area_Bottom
			// 
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 150);
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.Name = "_ClinicalTree_Toolbars_Dock_Area_Bottom";
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(224, 0);
			this._ClinicalTree_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraTree1
			// 
			this.ultraTree1.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
			this.ultraTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTree1.Location = new System.Drawing.Point(0, 56);
			this.ultraTree1.Name = "ultraTree1";
			this.ultraTree1.Size = new System.Drawing.Size(224, 94);
			this.ultraTree1.TabIndex = 10;
			this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
			// 
			// ClinicalTree
			// 
			this.Controls.Add(this.ultraTree1);
			this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Bottom);
			this.Name = "ClinicalTree";
			this.Size = new System.Drawing.Size(224, 150);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Class Methods
		/// <summary>
		/// Returns true only when a node with the note's key is found; that node is selected and
		/// its day node expanded so it is visible. Passing null clears the selection and returns
		/// false.
		/// </summary>
		internal bool SelectClinicalNote(ClinicalNoteContainer cnc)
		{
			bool selected = false;
			if (cnc == null)
			{
                ultraTree1.SelectedNodes.Clear();
			}
			else
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode utn = FindNodeByClinicalNoteKey(cnc.Key);
				if (utn != null)
				{
					selected = true;
					utn.Selected = true;
					utn.Parent.Expanded = true;
				}
			}
			return selected;
		}
		/// <summary>
		/// Deselects the node before removing it, and removes its day node once that node is empty,
		/// so no day is left without notes. An unknown key returns false and changes nothing.
		/// </summary>
		private bool RemoveClinicalNote(int Key)
		{
			bool removed = false;
			Infragistics.Win.UltraWinTree.UltraTreeNode Child = FindNodeByClinicalNoteKey(Key);
			if (Child != null)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode Parent = Child.Parent;
				Child.Selected = false;
				Parent.Nodes.Remove(Child);
				if (Parent.Nodes.Count == 0)
					ultraTree1.Nodes.Remove(Parent);
				removed = true;
			}
			return removed;
		}
		private Infragistics.Win.UltraWinTree.UltraTreeNode FindNodeByClinicalNoteKey(int keyId)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode ResultNode = null;
			// The break leaves only the inner loop, so if the same key appears under more than one
			// day, the match under the last day scanned is returned.
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy in ultraTree1.Nodes)
			{
				foreach (Infragistics.Win.UltraWinTree.UltraTreeNode noteNode in rootLevelGuy.Nodes)
				{
					if ((noteNode.Tag as ClinicalNoteContainer).Key == keyId)
					{
						ResultNode = noteNode;
						break;
					}
				}
			}
			return ResultNode;
		}
		private Infragistics.Win.UltraWinTree.UltraTreeNode FindRootNodeByDate(DateTime date)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode ResultNode = null;
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy in ultraTree1.Nodes)
			{
				// Compares against the date part only, so a note at any time of day maps to the
				// same day node.
				if ((rootLevelGuy.Parent == null) && (((DateTime)(rootLevelGuy.Tag)) == date.Date))
				{
					ResultNode = rootLevelGuy;
					break;
				}
			}
			return ResultNode;
		}
		/// <summary>
		/// Puts the note under the existing node for its calendar day, or creates that day node,
		/// and returns the new note node.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode AddNode(ClinicalNoteContainer cnc)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy = FindRootNodeByDate(cnc.Date);
			Infragistics.Win.UltraWinTree.UltraTreeNode childNode = null;
			if (rootLevelGuy != null)
			{
				childNode = InsertChildNode(rootLevelGuy, cnc);
			}
			else
			{
				childNode = AddAsRoot(cnc);
			}
			return childNode;
		}
		private void UpdateNode(ClinicalNoteContainer cnc)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode child = FindNodeByClinicalNoteKey(cnc.Key);
			if (child != null)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode Parent = child.Parent;
				// A changed calendar day means the node must move. The old node is removed, its
				// day is dropped if empty, and a new node is built from cnc under the right day
				// with the old selected state.
				if (((DateTime)(Parent.Tag)) != cnc.Date.Date)
				{
					bool selected = child.Selected;
					Parent.Nodes.Remove(child);
					if (Parent.Nodes.Count == 0)
						ultraTree1.Nodes.Remove(Parent);
					child.Tag = null;
					// This re-adds the note as the incoming cnc, so it lands under its new date.
					Infragistics.Win.UltraWinTree.UltraTreeNode clinicalNoteNode = AddNode(cnc);
					clinicalNoteNode.Selected = selected;
					if (clinicalNoteNode.Selected == true)
					{
						clinicalNoteNode.Parent.Expanded    = true;
					}
				}
				else
				{
					// On the same day, only the text and tag are refreshed. A note at exactly hour
					// 0 minute 0 shows only the provider id, as in InsertChildNode.
					if( cnc.Date.Hour == 0 && cnc.Date.Minute == 0 )
						child.Text = "["+cnc.ProviderId+"]";
					else
						child.Text = cnc.Date.ToLongTimeString()+ " [" + cnc.ProviderId + "]";
					child.Tag = cnc;
					// Raises the refreshed event only when the edited note is the selected one,
					// matched by UniqueIdentifier.
					if (SelectedNote != null && SelectedNote.UniqueIdentifier == cnc.UniqueIdentifier)
					{
						// this is the node that is currently selected (and was changed)
						OnSelectedNodeRefreshed(cnc);
					}
				}
			}
		}
		private Infragistics.Win.UltraWinTree.UltraTreeNode InsertChildNode(Infragistics.Win.UltraWinTree.UltraTreeNode utn, ClinicalNoteContainer cnc)
		{
			string strTime;
			if( cnc.Date.Hour == 0 && cnc.Date.Minute == 0 )
				strTime = "["+cnc.ProviderId+"]";
			else
				strTime = cnc.Date.ToLongTimeString()+ " [" + cnc.ProviderId + "]";

			// The node key is the note key as text, but FindNodeByClinicalNoteKey searches the
			// tags, not this key.
			Infragistics.Win.UltraWinTree.UltraTreeNode newNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(cnc.Key.ToString(), strTime);
			newNode.Tag = cnc;
			utn.Nodes.Add(newNode);
			// Re-sorts only the siblings of the new node, so it lands in order within its day.
			ultraTree1.RefreshSort( newNode.Parent.Nodes );
			return newNode;
		}
		private Infragistics.Win.UltraWinTree.UltraTreeNode AddAsRoot(ClinicalNoteContainer cnc)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode childNode = null;
			// Key and text are the short date string, and the tag holds the date at midnight,
			// which FindRootNodeByDate and Compare read.
			Infragistics.Win.UltraWinTree.UltraTreeNode rootLevelGuy = new Infragistics.Win.UltraWinTree.UltraTreeNode(cnc.Date.ToShortDateString(), cnc.Date.ToShortDateString());
			rootLevelGuy.Tag = cnc.Date.Date;
			// The day node must be in the tree before InsertChildNode runs, because that method
			// re-sorts through newNode.Parent.
			ultraTree1.Nodes.Add(rootLevelGuy);
			childNode = InsertChildNode(rootLevelGuy, cnc);
			ultraTree1.RefreshSort(0);
			return childNode;
		}
		private void Populate()
		{
			// Clearing first loses all expansion and selection; RePopulate wraps this call and
			// restores them.
			ultraTree1.Nodes.Clear();
			foreach (IProgressItemContainer item in m_patientProgress.ClinicalNotes)
			{
				AddNode((ClinicalNoteContainer)item);
			}
		}
		private void RePopulate()
		{
			m_rePopulating = true;
			// The old day nodes are kept in a list because Populate clears the tree. Their
			// Expanded and Selected flags are copied onto the new day node of the same date, and
			// each old node is then disposed.
			ArrayList selectedRoots = new ArrayList();
			object selectedObject = null;
			if (ultraTree1.SelectedNodes.Count > 0)
				selectedObject = ultraTree1.SelectedNodes[0].Tag;
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utn in ultraTree1.Nodes)
				selectedRoots.Add(utn);
			Populate();
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode root in selectedRoots)
			{
				if (root.Expanded || root.Selected)
				{
					Infragistics.Win.UltraWinTree.UltraTreeNode rootToReselect = FindRootNodeByDate((DateTime)(root.Tag));
					if (rootToReselect != null)
					{
						rootToReselect.Expanded = root.Expanded;
						rootToReselect.Selected = root.Selected;
					}
				}
				root.Dispose();
			}
			// The previous note is reselected by its key after the day states are restored. A
			// previously selected day node is restored only through the loop above.
			if (selectedObject != null && selectedObject is ClinicalNoteContainer)
				SelectClinicalNote((ClinicalNoteContainer)selectedObject);
			m_rePopulating = false;
		}
		private void ReloadAllNotes()
		{
			// If nothing was selected before, uniqueId stays 0. If nothing is selected after the
			// rebuild either, the selection-changed event is raised with null for both notes.
			ClinicalNoteContainer cnc = SelectedNote;
			long uniqueId = 0;
			if (cnc != null)
				uniqueId = cnc.UniqueIdentifier;
			RePopulate();
			// If the same note is selected again, the refreshed event fires with the note from
			// before the rebuild. Otherwise the selection is reported as changed here, since
			// RePopulate suppressed AfterSelect.
			if (SelectedNote != null && SelectedNote.UniqueIdentifier == uniqueId)
			{
				// this is the node that is currently selected (and was changed)
				OnSelectedNodeRefreshed(cnc);
			}
			else if (afterSelectionChangedHandler != null)
			{
				afterSelectionChangedHandler(this, SelectedNote, cnc);
			}
		}
		#endregion

		#region Event Handlers
		private void PatientProgress_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			switch (e.Reason)
			{
				// Cleared empties the tree. Reasons with no case of their own rebuild it through
				// Populate, which keeps no expansion or selection.
				case EInfoChangedReason.Cleared:
					ultraTree1.Nodes.Clear();
					break;
				default:
					Populate();
					break;
				case EInfoChangedReason.UpdateSingleProgress:
				{
					// A change with no listed objects is treated as a change to everything.
					bool reloadAll = (e.ModifiedObjects == null || e.ModifiedObjects.Length == 0);
					if (!reloadAll)
					{
						foreach (object e_obj in e.ModifiedObjects)
						{
							// Objects of other types are skipped. Notes handled before an unknown
							// specifics stay applied, then the loop stops and everything is
							// reloaded.
							if (e_obj is ClinicalNoteContainer)
							{
								switch (e.Specifics)
								{
									case (EPOAEventSpecifics.DeleteCommand):
										RemoveClinicalNote((e_obj as ClinicalNoteContainer).Key);
										break;
									case (EPOAEventSpecifics.AddCommand):
										AddNode((ClinicalNoteContainer)e_obj);
										break;
									case (EPOAEventSpecifics.EditCommand):
										UpdateNode((ClinicalNoteContainer)e_obj);
										break;
									default:
										reloadAll = true;
										break;
								}
								if (reloadAll)
									break;
							}
						}
					}
					if (reloadAll)
						ReloadAllNotes();
					break;
				}
				case EInfoChangedReason.LoadedAllInfo:
					ReloadAllNotes();
					break;
			}
			// Runs after every reason, so the enabled state follows the patient's validity.
			Enabled = PatientProgressItems.PatientProgress.Patient.IsValidPatient;
		}

		private void OnSelectedNodeRefreshed( ClinicalNoteContainer previouslySelectedNote )
		{
			// Replaces the stored last-selected note with the current container of the same key,
			// so the next AfterSelect compares against the fresh object.
			if( null != m_lastSelectedNote && m_lastSelectedNote.Key == this.SelectedNote.Key )
				m_lastSelectedNote = SelectedNote;
			if (afterSelectedNoteRefreshedHandler != null)
			{
				afterSelectedNoteRefreshedHandler(this, SelectedNote, previouslySelectedNote);
			}
		}

		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            switch (e.Tool.Key)
			{
				// These keys are the ButtonTool keys created in InitializeComponent.
				case "ExpandAll":
                    ultraTree1.ExpandAll();
					break;
				case "CollapseAll":
                    ultraTree1.CollapseAll();
					break;
			}
		}

        /// <summary>
        /// Unlike SelectedNote, this can return a day node.
        /// </summary>
        public Infragistics.Win.UltraWinTree.UltraTreeNode GetSelectedNode()
        {

            if (ultraTree1.SelectedNodes.Count > 0)
            {
                return ultraTree1.SelectedNodes[0];
            }

            return null;
        }
        
        private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// Handlers are not called during RePopulate; ReloadAllNotes reports the outcome itself
			// afterwards.
			if (afterSelectionChangedHandler != null && m_rePopulating == false)
			{
                if (e.NewSelections.Count > 0 && e.NewSelections[0].Tag is ClinicalNoteContainer)
				{
                    ClinicalNoteContainer newlySelectedNote = (ClinicalNoteContainer)e.NewSelections[0].Tag;
					// Reselecting the note already reported raises nothing, but m_lastSelectedNote
					// is still set to the new container.
					if (m_lastSelectedNote == null || newlySelectedNote.UniqueIdentifier != m_lastSelectedNote.UniqueIdentifier)
					{
                        afterSelectionChangedHandler(sender, newlySelectedNote, m_lastSelectedNote);
					}
                    m_lastSelectedNote = newlySelectedNote;
				}
				else
				{
                    // Selecting a day node, or clearing the selection, raises the event with null
                    // as the new note, even when the last note was already null.
                    afterSelectionChangedHandler(sender, null, m_lastSelectedNote);
					m_lastSelectedNote = null;
				}
			}
		}
		#endregion

		#region IComparer Members

		public int Compare(object x, object y)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode a = (Infragistics.Win.UltraWinTree.UltraTreeNode)x;
			Infragistics.Win.UltraWinTree.UltraTreeNode b = (Infragistics.Win.UltraWinTree.UltraTreeNode)y;
			// Only a's tag decides the case, so both nodes are taken to be siblings of the same
			// kind: both day nodes or both note nodes.
			DateTime dateTimeA = DateTime.MinValue;
			DateTime dateTimeB = DateTime.MinValue;
			// compare the date tags
			if (a.Tag is DateTime)
			{
				dateTimeA = (DateTime)(a.Tag);
				dateTimeB = (DateTime)(b.Tag);
			}
			else
				if (a.Tag is ClinicalNoteContainer)
			{
				// For notes the dates are read crosswise, b's into A and a's into B, so the result
				// is the reverse of the day case. A note at exactly hour 0 minute 0 counts as
				// DateTime.MaxValue, so a 00:00 note compares as later than a 09:30 note, and two
				// such notes compare equal.
				dateTimeA = ((ClinicalNoteContainer)(b.Tag)).Date;
                dateTimeB = ((ClinicalNoteContainer)(a.Tag)).Date;
                if( dateTimeB.Hour == 0 && dateTimeB.Minute == 0 )
                    dateTimeB = DateTime.MaxValue;

                if( dateTimeA.Hour == 0 && dateTimeA.Minute == 0 )
                    dateTimeA = DateTime.MaxValue;
			}
			return dateTimeA.CompareTo(dateTimeB);
		}

		#endregion
	}
}
