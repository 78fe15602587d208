/*
 * Lets the user pick a prompt's response type from a combo box and shows a matching sub-panel
 * inside panel1. It converts between that panel's state and the string array on a CNPromptControl.
 * A type change, from the ControlType setter or from the combo box, goes through
 * LoadCorrectSubControl, which disposes the old panel and docks a new one. The Values getter first
 * reads the live panel into the model, and the setter pushes a list into the panel. ControlType
 * should be set before Values, since a type change replaces the panel without reapplying the
 * stored values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist.CNSupport;

using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;


namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
	public class PromptSetupControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox controlTypeComboBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;

		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Keeps the last list or text entries across switches to other types, so they can be
		/// restored later.
		/// </summary>
		private string[] m_savedValueList = null;

		// controler/model of the pair
		private CNPromptControl			m_control = new CNPromptControl();
		/// <summary>
		/// The single sub-panel now inside panel1, or null for types that need no extra input.
		/// </summary>
		private UserControl				m_myKid = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Used to encapsulate the type and the description shown in the combo box
		/// </summary>
		private class PromptComboBoxTuple
		{
			private EPromptControlTypes		m_eType;
			private string					m_description;

			public PromptComboBoxTuple(EPromptControlTypes et, string descript)
			{
				m_eType = et;
				m_description = descript;
			}

			/// <summary>
			/// The combo box shows each item's ToString, so the description is the visible text.
			/// </summary>
			public override string ToString()
			{
				return m_description;
			}
			public EPromptControlTypes Type
			{
				get
				{
					return m_eType;
				}
			}
		}

		private class PromptComboBoxTupleArray
		{
			/// <summary>
			/// The array order is the order shown in the drop-down; ten types are offered.
			/// </summary>
			private PromptComboBoxTuple[] m_tuples	=	new PromptComboBoxTuple[]
															{	
																new PromptComboBoxTuple( EPromptControlTypes.Confirmation	,	"Confirmation Only"	),
																new PromptComboBoxTuple( EPromptControlTypes.OneFromList	,	"One Response from List"	),
																
																new PromptComboBoxTuple( EPromptControlTypes.MultipleSelect	,	"Checkbox Responses"	),
																
																new PromptComboBoxTuple( EPromptControlTypes.Date			,	"Date"	),
																new PromptComboBoxTuple( EPromptControlTypes.NumberAmount	,	"Number / Amount"	),
																new PromptComboBoxTuple( EPromptControlTypes.Text			,	"Text"	),
																
																new PromptComboBoxTuple( EPromptControlTypes.Tooth			,	"Select Tooth"	),
																new PromptComboBoxTuple( EPromptControlTypes.Surface		,	"Select Surfaces"	),
																new PromptComboBoxTuple( EPromptControlTypes.Sextant		,	"Select Sextant"	),
																new PromptComboBoxTuple( EPromptControlTypes.Quadrant		,	"Select Quadrant"	),
															};
			public	PromptComboBoxTuple[]	Items
			{
				get
				{
					return m_tuples;
				}
			}
		}

		public PromptSetupControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The combo box must be filled before ControlType can look up an index in it.
			PopulateComboBox();
		}

		private void PopulateComboBox()
		{
			controlTypeComboBox.Items.AddRange(new PromptComboBoxTupleArray().Items);
			ControlType = EPromptControlTypes.OneFromList;
			LoadCorrectSubControl(EPromptControlTypes.OneFromList);
		}

		/// <summary>
		/// The model's Type is the current type; the combo selection is kept in step with it.
		/// </summary>
		public EPromptControlTypes ControlType
		{
			get
			{
				return m_control.Type;
			}
			set
			{
				// must check to prevent a loop of reloads
				if (value != m_control.Type && value != EPromptControlTypes.Unknown)
				{
					// The handler is detached so that setting SelectedIndex does not run the
					// user-change path, which would save and reload values.
					controlTypeComboBox.SelectedIndexChanged -= new System.EventHandler(this.controlTypeComboBox_SelectedIndexChanged);
					int		numTypes = controlTypeComboBox.Items.Count;
					// Searches from the last item backwards; if no item matches, the selection
					// stays as it was but the panel and model still change.
					while (numTypes-- > 0)
					{
						EPromptControlTypes et = (controlTypeComboBox.Items[numTypes] as PromptComboBoxTuple).Type;
						if (et == value)
						{
							controlTypeComboBox.SelectedIndex = numTypes;
							break;
						}
					}
					// change sub-control
					LoadCorrectSubControl(value);
					// Assigned after loading, because LoadCorrectSubControl compares against the
					// old type and does nothing when they are equal.
					m_control.Type = value;
					//
					controlTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.controlTypeComboBox_SelectedIndexChanged);
				}
			}
		}

		public string[] Values
		{
			get
			{
				// Refreshes the model from the panel first, so unsaved edits in the sub-panel are
				// returned.
				UpdateValues();
				return m_control.Values;
			}
			set
			{
				// The model keeps the given list even when ApplyValues ignored it, for example a
				// null list.
				ApplyValues(value);
				//
				m_control.Values = value;
			}
		}

		/// <summary>
		/// A null list, or an empty one except for the multi-select box, leaves the sub-panel as
		/// it is. An empty list unchecks that box. Except for list and text panels,
		/// only the first value is used.
		/// </summary>
		private void ApplyValues(string[] values)
		{
			//
			// apply values to any controls that deal with them
			//
			if (m_myKid != null && values != null && (values.Length > 0 || m_myKid is AllowMultipleSelectionControl))
			{
				// An empty list reaches this branch and unchecks the box, so clearing values also
				// clears multi-select.
				if (m_myKid is AllowMultipleSelectionControl)
				{
					// first item must be ~~MulitSel~~
					if (values.Length > 0 && values[0] == "~~MulitSel~~")
					{
						(m_myKid as AllowMultipleSelectionControl).Checked = true;
					}
					else
					{
						(m_myKid as AllowMultipleSelectionControl).Checked = false;
					}
				}
				else if (m_myKid is DefaultDateControl)
				{
					// The marker string means "default to today"; any other first value is parsed
					// as a date.
					if (values[0] == "~~Def2Today~~")
					{
						(m_myKid as DefaultDateControl).TodayIsChecked = true;
					}
					else
					{
						(m_myKid as DefaultDateControl).TodayIsChecked = false;
						try 
						{
							(m_myKid as DefaultDateControl).DefaultDate = DateTime.Parse( values[0] );
						}
						catch
						{
							// On a parse failure the failure is logged to the console and the date
							// control keeps its previous date, with the today box unchecked.
							Console.WriteLine("Error couldn't parse default date string in PromptSetupControl.ApplyValues()");
						}
					}
				}
				else if (m_myKid is DefaultNumberAmountControl)
				{
					(m_myKid as DefaultNumberAmountControl).Text = values[0];
				}
				else if (m_myKid is OneResponseFromListControl)
				{
					(m_myKid as OneResponseFromListControl).Values = values;
				}
			}
		}

		/// <summary>
		/// Starting from an empty array means Confirmation and Surface, which have no panel, and an
		/// unchecked multi-select box all produce no values.
		/// </summary>
		private void UpdateValues()
		{
			//
			// apply values to any controls that deal with them
			//
			m_control.Values = new string[]{};
			if (m_myKid != null)
			{
				if (m_myKid is AllowMultipleSelectionControl)
				{
					if ((m_myKid as AllowMultipleSelectionControl).Checked)
					{
						m_control.Values = new string[]{"~~MulitSel~~"};
					}
				}
				else if (m_myKid is DefaultDateControl)
				{
					if ((m_myKid as DefaultDateControl).TodayIsChecked)
					{
						m_control.Values = new string[]{"~~Def2Today~~"};
					}
					else if ((m_myKid as DefaultDateControl).DefaultDate != null)
					{
						// A chosen date is stored as text, and ApplyValues parses such text back
						// with DateTime.Parse.
						m_control.Values = new string[] {(m_myKid as DefaultDateControl).DefaultDate.ToString()};
					}
				}
				else if (m_myKid is DefaultNumberAmountControl)
				{
					m_control.Values = new string[] {(m_myKid as DefaultNumberAmountControl).Text};
				}
				else if (m_myKid is OneResponseFromListControl)
				{
					m_control.Values = (m_myKid as OneResponseFromListControl).Values;
				}
			}
		}

		/// <summary>
		/// Maps each type to its panel, but leaves the model's Type for the caller to assign
		/// afterwards.
		/// </summary>
		private void LoadCorrectSubControl(EPromptControlTypes etype)
		{
			if (etype != m_control.Type)
			{
				switch (etype)
				{
					case EPromptControlTypes.Confirmation:
						UnlinkControl();
						break;

					// OneFromList shares the list panel with MultipleSelect; the panel still
					// receives its own type and shows its own label.
					case EPromptControlTypes.OneFromList:
						goto case EPromptControlTypes.MultipleSelect;
					case EPromptControlTypes.MultipleSelect:
						LinkControl(new OneResponseFromListControl(etype));
						break;

					case EPromptControlTypes.Date:
						LinkControl(new DefaultDateControl());
						break;

					case EPromptControlTypes.NumberAmount:
						LinkControl(new DefaultNumberAmountControl());
						break;

					case EPromptControlTypes.Text:
						LinkControl(new OneResponseFromListControl(EPromptControlTypes.Text));
						break;

					// Quadrant and Sextant start from the model's multi-select flag, while Tooth
					// always starts checked.
					case EPromptControlTypes.Quadrant:
						LinkControl(new AllowMultipleSelectionControl(m_control.IsMultiSelect));
						break;

					case EPromptControlTypes.Tooth:
						LinkControl(new AllowMultipleSelectionControl(true));
						break;

					case EPromptControlTypes.Sextant:
						LinkControl(new AllowMultipleSelectionControl(m_control.IsMultiSelect));
						break;

					case EPromptControlTypes.Surface:
						UnlinkControl();
						break;

					// Unrecognised types, including Unknown, are logged and end up with no panel,
					// like Confirmation.
					default:
						Console.WriteLine("Unable to load sub control, defaulting to confirmation");
						goto case EPromptControlTypes.Confirmation;
				}
				this.Refresh();
			}
		}

		/// <summary>
		/// The old panel is disposed, so its values are lost unless they were read out before this
		/// call.
		/// </summary>
		public void UnlinkControl()
		{
			if (m_myKid != null)
			{
				m_myKid.Hide();
				panel1.Controls.Remove(m_myKid);
				m_myKid.Dispose();
				m_myKid = null;
			}
		}

		/// <summary>
		/// Unlinking first keeps panel1 holding at most one sub-panel.
		/// </summary>
		public void LinkControl(UserControl newKid)
		{
			UnlinkControl();
			panel1.Controls.Add(newKid);
			// Docking fills panel1, so the sub-panel resizes with this control.
			newKid.Dock = System.Windows.Forms.DockStyle.Fill;
			newKid.Visible = true;
			m_myKid = newKid;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.controlTypeComboBox = new System.Windows.Forms.ComboBox();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// controlTypeComboBox
			// 
			this.controlTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.controlTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controlTypeComboBox.Location = new System.Drawing.Point(96, 0);
			this.controlTypeComboBox.MaxDropDownItems = 12;
			this.controlTypeComboBox.Name = "controlTypeComboBox";
			this.controlTypeComboBox.Size = new System.Drawing.Size(168, 21);
			this.controlTypeComboBox.TabIndex = 7;
			this.controlTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.controlTypeComboBox_SelectedIndexChanged);
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(0, 0);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(88, 23);
			this.ultraLabel3.TabIndex = 6;
			this.ultraLabel3.Text = "&Response Type:";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Location = new System.Drawing.Point(0, 29);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(264, 128);
			this.panel1.TabIndex = 8;
			// 
			// PromptSetupControl
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.controlTypeComboBox);
			this.Controls.Add(this.ultraLabel3);
			this.Name = "PromptSetupControl";
			this.Size = new System.Drawing.Size(264, 160);
			this.ResumeLayout(false);

		}
		#endregion

		private void controlTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reselecting the current type does nothing. The saved list is read back from the
			// current sub-panel, so edits in the box are captured.
			if (controlTypeComboBox.SelectedItem != null 
				&& (controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type != m_control.Type)
			{
				// remember the values in some cases so we cant load them back later.
				if ( m_control.Type == EPromptControlTypes.OneFromList 
					|| m_control.Type == EPromptControlTypes.MultipleSelect
					|| m_control.Type == EPromptControlTypes.Text)
				{
					// Reads the current list or text before the panel is disposed by the switch
					// below.
					UpdateValues();
					m_savedValueList = m_control.Values;
				}

				// change sub-control
				LoadCorrectSubControl((controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type);
				// Set after loading for the same reason as in the ControlType setter.
				m_control.Type = (controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type;

				// load the values back into the sub-controls
				if ((m_control.Type == EPromptControlTypes.OneFromList 
					|| m_control.Type == EPromptControlTypes.MultipleSelect
					|| m_control.Type == EPromptControlTypes.Text)
					&& m_savedValueList != null)
				{
					// Example: lines "a" and "b" under OneFromList, then Date, then Text: the
					// saved ["a","b"] fills the text box as "a\r\nb\r\n", and reading Text gives
					// that whole string as one value.
					ApplyValues( m_savedValueList );
					m_control.Values = m_savedValueList;
				}
				else
				{
					// Other types start empty rather than inheriting values in another format.
					m_control.Values = new string[]{};
				}
			}
		}
	}
}
