using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// Keeps its rows matched to the shared clinical note template cache, and reports prompt
	/// changes through PromptChanged.
	/// </summary>
	public class PromptListControl : System.Windows.Forms.UserControl
	{
		public event System.EventHandler SelectedItemChanged;
		public delegate void PromptChangedHandler(CNPrompt prompt, EPOAEventSpecifics reason);
		public event PromptChangedHandler PromptChanged;

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Panel PromptListControl_Fill_Panel;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		private bool m_viewingAll = false;

		/// <summary>
		/// Are we viewing items for an individual person, or are we looking at all the available prompts?
		/// </summary>
		public bool ListingAllPrompts
		{
			get
			{
				return m_viewingAll;
			}
			set
			{
				m_viewingAll = value;
				// Ascending sorting is used only when listing all prompts. A person's list keeps
				// its insertion order, and MoveSelectedItem depends on that order.
				if (value) 
				{
					listView1.Sorting = SortOrder.Ascending;
				} 
				else 
				{
					listView1.Sorting = SortOrder.None;
				}
			}
		}

		public PromptListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The handler is attached here and detached in Dispose, so the cache holds a
			// reference to this control until it is disposed.
			RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent += new Rallato.POAssist.InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
		}

		/// <summary>
		/// Returns a list of CNPrompt objects ( all of the prompts ) in this list.
		/// </summary>
		public CNPrompt[] Prompts 
		{
			get 
			{
				ArrayList lBucket = new ArrayList();
				int i;
				int iItemCount = this.listView1.Items.Count;

				for (i = 0; i < iItemCount; i++) 
				{
					lBucket.Add(this.listView1.Items[i].Tag);
				}
			
				return (CNPrompt[])lBucket.ToArray(typeof(CNPrompt));
			}
			set 
			{
				Populate(value);
			}
		}

		public void AddPrompt(CNPrompt insertMe) 
		{
			bool bAlreadyIn = false;
			// Duplicates are detected by Id, not by reference, so a second instance of the same
			// prompt is ignored.
			foreach (CNPrompt currPrompt in this.Prompts)
			{
				if (currPrompt.Id == insertMe.Id) 
				{
					bAlreadyIn = true;
					break;
				}
			}

			if ( !bAlreadyIn ) 
			{
				AddItem(insertMe);
			}
		}


		#region Internal Staff
		private void Populate(CNPrompt[] items) 
		{
			// Clear also removes the column, so it has to be added again before any rows go in.
			listView1.Clear();

			listView1.Columns.Add("Prompt Name", Width - 5, HorizontalAlignment.Left);

			if (items != null) 
			{
				foreach (CNPrompt cnp in items) 
				{
					AddItem(cnp);
				}
			}
		}

		private void AddItem(CNPrompt item) 
		{
			ListViewItem lvi = new ListViewItem();
			PopulateListViewItem(lvi, item);
			listView1.Items.Add(lvi);
		}

		private void RemoveItem(CNPrompt item) 
		{
			ListViewItem toRemove = FindPrompt(item);

			if (toRemove != null) 
			{
				listView1.Items.Remove(toRemove);
			}
		}

		private void UpdateItem(CNPrompt item) 
		{
			ListViewItem lvi = FindPrompt(item);

			if (lvi != null) 
			{
				PopulateListViewItem(lvi, item);
			}
		}


		private void PopulateListViewItem(ListViewItem lvi, CNPrompt source) 
		{
			// Each call adds another subitem, so an updated row accumulates subitems. Only Text
			// and Tag hold the current values.
			lvi.SubItems.Add(source.Description);
			lvi.Text = source.Description;
			lvi.Tag = source;
		}

		private ListViewItem FindPrompt(CNPrompt searchForMe) 
		{
			ListViewItem retVal = null;
			foreach (ListViewItem lvi in this.listView1.Items) 
			{
				// Every row's Tag must be a CNPrompt. A row with another Tag would throw here.
				if ((lvi.Tag as CNPrompt).Id == searchForMe.Id) 
				{
					retVal = lvi;
					break;
				}
			}

			return retVal;
		}
		#endregion

		#region Support for "Moving" Items and removing them
		public void MoveSelectedItem(bool moveUp) 
		{
			// if there is a selected item, and we're not viewing all prompts...
			if (ItemIsSelected() && !this.ListingAllPrompts) 
			{
				// Works on a copy of the prompts and rebuilds the list with it, because the
				// ListView has no in-place move.
				CNPrompt[] tempList = Prompts;
				int iSourceArrayLen = tempList.Length;
				CNPrompt selectedItem = SelectedItem;
				int selectedItemIndex = SelectedItemIndex;

				// If the selected item is already in the topmost position and they said move up, we don't have
				// to do anything.
				if (selectedItemIndex == 0)
					if(moveUp)
						return;

				// if we're moving down, and this item is already in the last position, don't do anything.
				if (((selectedItemIndex == iSourceArrayLen - 1) && (!moveUp)))
					return;

				ArrayList reorderedPrompts = new ArrayList(tempList);
				// After the removal, index - 1 or index + 1 is the neighbour's slot in the
				// shortened list. For example, moving index 2 of 5 down inserts at 3, which puts
				// the prompt after its old neighbour.
				reorderedPrompts.Remove(selectedItem);

				if (moveUp) 
				{
					reorderedPrompts.Insert(selectedItemIndex - 1, selectedItem);
				} 
				else 
				{
					reorderedPrompts.Insert(selectedItemIndex + 1, selectedItem);
				}

				// Populate clears the ListView, which drops the selection, so the prompt is
				// selected again by Id afterwards.
				this.Prompts = (CNPrompt[])reorderedPrompts.ToArray(typeof(CNPrompt));

				this.SelectedItem = selectedItem;

				InsureSelectionVisible();
			}
		}
		#endregion

		/// <summary>
		/// This gets the index of the selected item in this list (via means of the ListView.SelectedIndices array).  This number will
		/// be -1 if there is no selected item.
		/// </summary>
		public int SelectedItemIndex 
		{
			get 
			{
				if (listView1.SelectedIndices.Count > 0) 
				{
					return listView1.SelectedIndices[0];
				} 
				else 
				{
					return -1;
				}
			}
		}

		public void RemoveSelectedItem()
		{
			if (ItemIsSelected()) 
			{
				ListViewItem selected = listView1.SelectedItems[0];
				listView1.Items.Remove(selected);
				
				// The row is removed from the list before PromptChanged is raised, so handlers
				// already see the list without it.
				OnPromptChanged((Rallato.POAssist.CNSupport.CNPrompt)selected.Tag, EPOAEventSpecifics.Removed);
			}
		}

		public bool ItemIsSelected() 
		{
			return listView1.SelectedItems.Count > 0;
		}

		public CNPrompt SelectedItem 
		{
			get 
			{
				if (ItemIsSelected()) 
				{
					return (CNPrompt)listView1.SelectedItems[0].Tag;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				// Clearing first means a null value, or an Id not in the list, leaves nothing
				// selected.
				listView1.SelectedItems.Clear();
				if (value != null) 
				{
					foreach(ListViewItem lvi in listView1.Items) 
					{
						if (((CNPrompt)lvi.Tag).Id == value.Id) 
						{
							lvi.Selected = true;
							listView1.EnsureVisible(lvi.Index);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// When an item is selected, this will ensure that it will be visible in the control (talking to the ListView control 
		/// and telling it EnsureVisible, and all that.
		/// </summary>
		public void InsureSelectionVisible() 
		{
			// MultiSelect is off, so only the first selected row matters.
			foreach (ListViewItem lvi in listView1.SelectedItems) 
			{
				this.listView1.EnsureVisible(lvi.Index);
				break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PromptListControl));
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.PromptListControl_Fill_Panel = new System.Windows.Forms.Panel();
			this.PromptListControl_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.listView1.AutoArrange = false;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.HideSelection = false;
			this.listView1.LabelWrap = false;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(168, 224);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PromptListControl_Fill_Panel
			// 
			this.PromptListControl_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																										this.listView1});
			this.PromptListControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.PromptListControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PromptListControl_Fill_Panel.Location = new System.Drawing.Point(0, 0);
			this.PromptListControl_Fill_Panel.Name = "PromptListControl_Fill_Panel";
			this.PromptListControl_Fill_Panel.Size = new System.Drawing.Size(168, 224);
			this.PromptListControl_Fill_Panel.TabIndex = 0;
			// 
			// PromptListControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.PromptListControl_Fill_Panel});
			this.Name = "PromptListControl";
			this.Size = new System.Drawing.Size(168, 224);
			this.PromptListControl_Fill_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelectedItemChanged != null) 
			{
				SelectedItemChanged(sender,e);
			}
		}

		private void ClinicalNoteTemplates_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			// a reason of record means a record changed
			if ( e.Reason == EInfoChangedReason.record && (e.ModifiedObjects != null) ) 
			{
				// and we are listing all prompts too!
				if ((e.Specifics == EPOAEventSpecifics.Create) && (m_viewingAll)) 
				{
					// get all the new objects....they better be prompts...
					foreach (object o in e.ModifiedObjects) 
					{
						if (o is CNPrompt ) 
						{
							// add it
							AddItem(o as CNPrompt);
							OnPromptChanged(o as CNPrompt, e.Specifics);
							
						}
						
					}
				}

				if (e.Specifics == EPOAEventSpecifics.Removed) 
				{
					foreach (object o in e.ModifiedObjects) 
					{
						// Removals and updates are raised only for prompts already shown in this
						// list.
						if ((o is CNPrompt) && (FindPrompt(((CNPrompt)(o))) != null))
						{
							// remove the item
							RemoveItem((CNPrompt)o);
							OnPromptChanged(((CNPrompt)(o)),e.Specifics);
							
						}
					}
				}

				if (e.Specifics == EPOAEventSpecifics.Updated)
				{
					foreach (object o in e.ModifiedObjects) 
					{
						if ((o is CNPrompt) && (FindPrompt(((CNPrompt)(o))) != null))
						{
							// update the item
							UpdateItem((CNPrompt)o);
							OnPromptChanged(((CNPrompt)(o)),e.Specifics);
							
						}
					}
				}
			}
		}

		private void OnPromptChanged(CNPrompt prompt, EPOAEventSpecifics reason)
		{
			if (PromptChanged != null)
			{
				PromptChanged(prompt,reason);
			}
		}

	}
}
