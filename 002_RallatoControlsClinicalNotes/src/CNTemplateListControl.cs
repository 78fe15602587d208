/*
 * Shows clinical note categories as explorer-bar groups and their templates as items inside them,
 * all read from RallatoSysCache.ClinicalNoteTemplates. Each group's Tag holds its CNCategory and
 * each item's Tag holds its CNTemplate, and the casts throughout rely on that. The cache's
 * InfoChangedEvent keeps the list current: inserts and removals are applied one by one, and any
 * other change rebuilds the whole list while keeping the expanded groups and the checked template.
 * Dragging items or groups writes the new order back to the cache. Explorer-bar events are passed
 * on to subscribers through private delegate fields, and the expanded group keys are the state
 * saved and restored through ICustomizable.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using Rallato.POAssist;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes
{
    /// <summary>
    /// Summary description for ClinicalCNTemplatesListControl.
    /// </summary>
    public class CNTemplateListControl : System.Windows.Forms.UserControl, Rallato.Customizer.ICustomizable
    {
        //<val name="Drag indicates if we are currently dragging one of the items in the Explorer Group list, or a Drag group"
        private System.ComponentModel.CancelEventHandler m_selectionDrag;
        //<val name="ActiveItemChanged indicates when the user has selected a new template in the browser"
        private Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler m_activeItemChanged;
        //<val name="ActiveGroupChanged indicates when the user has selected a new category level in the browser"
        private Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler m_activeGroupChanged;
        //<val name="TemplateItemDoubleClicked indicates when the user has double clicked a new template selection."
        private TemplateItemDoubleClickEvent m_templateItemDoubleClicked;
        /// <summary>
        /// Groups are keyed by category Id string and items by template Id string, so
        /// ExpandedGroupKeys holds category Ids as text.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar1;
        /// <summary>
        /// AddCategory and AddTemplate check image indexes against this list's Count, so an index
        /// past its end leaves the header or item without an image.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Bottom;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Some operations in the template list allow the user to cancel their action. They do this by setting the e.cancel = true.
        /// </summary>
        [Editor]
        public event System.ComponentModel.CancelEventHandler SelectionDrag
        {
            // Handlers stored here are called from ultraExplorerBar1_ItemDragging, and a handler
            // that sets Cancel stops the drag.
            add
            {
                m_selectionDrag += value;
            }
            remove
            {
                m_selectionDrag -= value;
            }
        }
        /// <summary>
        /// Subscribers get the explorer bar's own sender and ItemEventArgs unchanged.
        /// </summary>
        public event Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler ActiveItemChanged
        {
            add
            {
                m_activeItemChanged += value;
            }
            remove
            {
                m_activeItemChanged -= value;
            }
        }
        /// <summary>
        /// Subscribers get the explorer bar's own sender and GroupEventArgs unchanged.
        /// </summary>
        public event Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler ActiveGroupChanged
        {
            add
            {
                m_activeGroupChanged += value;
            }
            remove
            {
                m_activeGroupChanged -= value;
            }
        }
        /// <summary>
        /// Unlike the other events, this one passes the double-clicked item's CNTemplate instead of
        /// the explorer bar's event args.
        /// </summary>
        public event TemplateItemDoubleClickEvent TemplateItemDoubleClicked
        {
            add
            {
                m_templateItemDoubleClicked += value;
            }
            remove
            {
                m_templateItemDoubleClicked -= value;
            }
        }

        /// <summary>
        /// Populate runs before the explorer-bar handlers are attached, so building the initial
        /// list raises none of this control's events.
        /// </summary>
        public CNTemplateListControl()
        {
            InitializeComponent();

            // Populate the data
            this.Populate();

            // Set the event handlers
            ultraExplorerBar1.ItemDoubleClick += new ItemDoubleClickEventHandler(ultraExplorerBar1_ItemDoubleClick);
            ultraExplorerBar1.ActiveItemChanged += new ActiveItemChangedEventHandler(ultraExplorerBar1_ActiveItemChanged);
            ultraExplorerBar1.ActiveGroupChanged += new ActiveGroupChangedEventHandler(ultraExplorerBar1_ActiveGroupChanged);
            ultraExplorerBar1.GroupCollapsed +=new GroupCollapsedEventHandler(ultraExplorerBar1_GroupCollapsed);
			// The cache keeps a reference to this control through this handler until Dispose
			// removes it.
			RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent += new Rallato.POAssist.InfoChanged(ClinicalCNTemplates_InfoChangedEvent);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the subscription made in the constructor.
                RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(ClinicalCNTemplates_InfoChangedEvent);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CNTemplateListControl));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TemplateSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TemplateSetup");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTemplate");
            this.ultraExplorerBar1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._CNTemplate_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CNTemplate_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CNTemplate_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CNTemplate_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraExplorerBar1
            // 
            this.ultraExplorerBar1.AnimationSpeed = Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Faster;
            this.ultraExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlPanelFlat;
            this.ultraExplorerBar1.ImageListSmall = this.imageList1;
            this.ultraExplorerBar1.ImageSizeSmall = new System.Drawing.Size(8, 8);
            this.ultraExplorerBar1.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            this.ultraExplorerBar1.Location = new System.Drawing.Point(0, 31);
            this.ultraExplorerBar1.Name = "ultraExplorerBar1";
            this.ultraExplorerBar1.NavigationAllowGroupReorder = false;
            this.ultraExplorerBar1.ShowDefaultContextMenu = false;
            this.ultraExplorerBar1.Size = new System.Drawing.Size(304, 377);
            this.ultraExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBarWindowsXP;
            this.ultraExplorerBar1.TabIndex = 0;
            this.ultraExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.WindowsXPExplorer;
            this.ultraExplorerBar1.ItemDragging += new Infragistics.Win.UltraWinExplorerBar.ItemDraggingEventHandler(this.ultraExplorerBar1_ItemDragging);
            this.ultraExplorerBar1.GroupDropped += new Infragistics.Win.UltraWinExplorerBar.GroupDroppedEventHandler(this.ultraExplorerBar1_GroupDropped);
            this.ultraExplorerBar1.ItemDropped += new Infragistics.Win.UltraWinExplorerBar.ItemDroppedEventHandler(this.ultraExplorerBar1_ItemDropped);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.LockToolbars = true;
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
            ultraToolbar1.Text = "UltraToolbar1";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = resources.GetObject("appearance1.Image");
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool4.SharedProps.Caption = "Expand All";
            appearance3.Image = resources.GetObject("appearance3.Image");
            buttonTool5.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool5.SharedProps.Caption = "Collapse All";
            appearance5.Image = resources.GetObject("appearance5.Image");
            buttonTool6.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool6.SharedProps.Caption = "Setup Templates";
            buttonTool6.SharedProps.Category = "TemplateSetup";
            buttonTool7.SharedProps.Caption = "NewTemplate";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _CNTemplate_Toolbars_Dock_Area_Left
            // 
            this._CNTemplate_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CNTemplate_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CNTemplate_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CNTemplate_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CNTemplate_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 31);
            this._CNTemplate_Toolbars_Dock_Area_Left.Name = "_CNTemplate_Toolbars_Dock_Area_Left";
            this._CNTemplate_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 377);
            this._CNTemplate_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CNTemplate_Toolbars_Dock_Area_Right
            // 
            this._CNTemplate_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CNTemplate_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CNTemplate_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CNTemplate_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CNTemplate_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(304, 31);
            this._CNTemplate_Toolbars_Dock_Area_Right.Name = "_CNTemplate_Toolbars_Dock_Area_Right";
            this._CNTemplate_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 377);
            this._CNTemplate_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CNTemplate_Toolbars_Dock_Area_Top
            // 
            this._CNTemplate_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CNTemplate_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CNTemplate_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CNTemplate_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CNTemplate_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CNTemplate_Toolbars_Dock_Area_Top.Name = "_CNTemplate_Toolbars_Dock_Area_Top";
            this._CNTemplate_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(304, 31);
            this._CNTemplate_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CNTemplate_Toolbars_Dock_Area_Bottom
            // 
            this._CNTemplate_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CNTemplate_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CNTemplate_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CNTemplate_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CNTemplate_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 408);
            this._CNTemplate_Toolbars_Dock_Area_Bottom.Name = "_CNTemplate_Toolbars_Dock_Area_Bottom";
            this._CNTemplate_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(304, 0);
            this._CNTemplate_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // CNTemplateListControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.ultraExplorerBar1);
            this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Bottom);
            this.Name = "CNTemplateListControl";
            this.Size = new System.Drawing.Size(304, 408);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Design mode is detected by the current process being named "devenv", the Visual Studio
        /// process, and not by the component's site.
        /// </summary>
        public bool DesignMode
        {
            get
            {
                return System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv";
            }
        }
        /// <summary>
        /// This clears and then populates the template list with the categories and
        /// templates in the User Preferences
        /// </summary>
        private void Populate()
        {
            // Clear out any old tabbed category data
            ultraExplorerBar1.Groups.Clear();
            // In the designer the groups are cleared but nothing is read from the cache, so the
            // list stays empty there.
            if (!this.DesignMode)
            {
                foreach (Rallato.POAssist.CNSupport.CNCategory CAT in RallatoSysCache.ClinicalNoteTemplates.Categories)
                {
                    this.AddCategory(CAT);
                }
            }
        }


        /// <summary>
        /// The group's Tag must already hold its CNCategory, so this is called only after
        /// AddCategory has set Tag.
        /// </summary>
        private void PopulateGroup(UltraExplorerBarGroup populateMe)
        {
            // Loop through each template, add it to the appropriate group
            foreach (CNTemplate template in ((CNCategory)populateMe.Tag).Templates)
            {
                this.AddTemplate(populateMe, template);
            }
        }
        /// <summary>
        /// Builds a collapsed group for the category, places it by Position and then fills it with
        /// that category's templates.
        /// </summary>
        private void AddCategory(CNCategory cat)
        {
            UltraExplorerBarGroup Category = new UltraExplorerBarGroup(cat.Id.ToString());
            Category.Text = cat.Description;
            Category.Tag = cat;
            // An ImageIndex of -1, or one past the end of imageList1, leaves the header without an
            // image.
            if (cat.ImageIndex != -1 && cat.ImageIndex < imageList1.Images.Count)
            {
                Category.Settings.AppearancesSmall.HeaderAppearance.Image = cat.ImageIndex;
            }
            Category.Expanded = false;
            bool added = false;
            // Insert it into the tree in the appropriate position, rather then just dumping it on the end.
            foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
            {
                // The new group goes before the first group with a larger Position, so equal
                // positions land after the existing ones. For example, with positions 1, 3 and 5
                // present, a new category at 3 is inserted at index 2, before the 5.
                if (((CNCategory)group.Tag).Position > cat.Position)
                {
                    ultraExplorerBar1.Groups.Insert(group.Index, Category);
                    added = true;
                    // The loop stops right after the insert, so it never goes on enumerating the
                    // changed collection.
                    break;
                }
            }
            // Else just add it on the end.
            if (! added)
            {
                ultraExplorerBar1.Groups.Add(Category);
            }
            // Templates are added after the group is in the bar, so a category inserted through
            // InfoChanged arrives with its templates already in place.
            PopulateGroup(Category);
        }
        /// <summary>
        /// Uses the same placement rule as AddCategory: the item goes before the first item with a
        /// larger Position, otherwise at the end.
        /// </summary>
        private void AddTemplate(UltraExplorerBarGroup populateMe, CNTemplate template)
        {
            UltraExplorerBarItem Item = new UltraExplorerBarItem(template.Id.ToString());
            Item.Text = template.Description;
            Item.Tag = template;
            if (template.ImageIndex != -1 && template.ImageIndex < imageList1.Images.Count)
            {
                Item.Settings.AppearancesSmall.Appearance.Image = template.ImageIndex;
            }
            Item.ToolTipText = template.Description;
            bool added = false;
            // Loop through the existing templates to insert the new one in the appropriate place
            foreach (UltraExplorerBarItem item in populateMe.Items)
            {
                if (((CNTemplate)item.Tag).Position > template.Position)
                {
                    populateMe.Items.Insert(item.Index,Item);
                    added = true;
                    break;
                }
            }
            if (! added)
            {
                populateMe.Items.Add(Item);
            }
            

        }
        /// <summary>
        /// Puts the template into the first group whose category Id equals its CategoryId. If no
        /// group matches, the template is not shown.
        /// </summary>
        private void AddTemplate(CNTemplate template)
        {
            // Search for the appropriate category
            foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
            {
                if (((CNCategory)group.Tag).Id == template.CategoryId)
                {
                    this.AddTemplate(group, template);
                    break;
                }
            }
        }
        /// <summary>
        /// Matching is by Id, not by reference, so a different CNCategory object with the same Id
        /// still removes the group. Only the first match is removed.
        /// </summary>
        private void RemoveCategory(CNCategory cat)
        {
            foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
            {
                if (((CNCategory)group.Tag).Id == cat.Id)
                {
                    ultraExplorerBar1.Groups.Remove(group);
                    break;
                }
            }
        }
        /// <summary>
        /// The break leaves only the inner loop, so every group is searched and each can lose at
        /// most one item with a matching Id.
        /// </summary>
        private void RemoveTemplate(CNTemplate template)
        {
            foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
            {
                foreach(UltraExplorerBarItem item in group.Items)
                {
                    if (((CNTemplate)item.Tag).Id == template.Id)
                    {
                        group.Items.Remove(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Toolbars[0] is the one toolbar built in InitializeComponent, and "TemplateSetup" is the
        /// key of its setup button.
        /// </summary>
        public void HideSetupButton()
        {
            this.ultraToolbarsManager1.Toolbars[0].Tools["TemplateSetup"].SharedProps.Visible = false;
        }

        public void Setup()
        {
            Helper_Forms.EditTemplateForm.Launch();
        }

        /// <summary>
        /// Starts from the template's DisplayText and shows a prompt form for each prompt. Every
        /// occurrence of that prompt's generated label is replaced with the answer. Cancel or Abort
        /// on any prompt returns "", even if earlier answers were given. Any exception is swallowed
        /// and returns the text as filled so far.
        /// </summary>
        public string RunTemplate(CNTemplate runMe, Patient patient)
        {
            string rVal = "";

            try
            {
                rVal = runMe.DisplayText;


                // The cursor position is read once, so every prompt form for this template opens
                // at the same point even if the mouse moves between prompts.
                System.Drawing.Point curPos = Cursor.Position;
                foreach (CNPrompt PR in runMe.Prompts)
                {
                    string tmpVal;
                    DialogResult result = Helper_Forms.PromptForm.Launch(PR, patient, curPos, out tmpVal);

                    if (result == DialogResult.Cancel || result == DialogResult.Abort)
                        return "";

                    rVal = rVal.Replace(CNTemplate.GeneratePromptLabel(PR), tmpVal);
                }
            }
            catch { }

            return rVal;
        }
        // New style event methods for the CNTemplateList
        private void ultraExplorerBar1_ActiveItemChanged(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            if (m_activeItemChanged != null)
                m_activeItemChanged(sender, e);
        }
        private void ultraExplorerBar1_ActiveGroupChanged(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            if (m_activeGroupChanged != null)
                m_activeGroupChanged(sender, e);
        }
        /// <summary>
        /// The item's Tag is cast to CNTemplate, so every item in the bar must carry one.
        /// </summary>
        private void ultraExplorerBar1_ItemDoubleClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            if (m_templateItemDoubleClicked != null)
            {
                m_templateItemDoubleClicked(sender, (CNTemplate)e.Item.Tag);
            }
        }
        /// <summary>
        /// Reads CheckedItem, not ActiveItem, so collapsing a group (which clears only the active
        /// item) leaves the selection in place.
        /// </summary>
        public CNTemplate SelectedTemplate
        {
            get
            {
                UltraExplorerBarItem item = ultraExplorerBar1.CheckedItem;
                if (item != null)
                    return (CNTemplate)item.Tag;
                return null;
            }
            set
            {
                try
                {
                    // Matching uses reference inequality on object, so only the very instance held
                    // in an item's Tag is selected. An equal but separate object, or null, selects
                    // nothing and unchecks the items it passes.
                    foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
                    {
                        foreach (UltraExplorerBarItem item in group.Items)
                        {
                            if (item.Tag != value)
                            {
                                item.Checked = false;
                                item.Active = false;
                            }
                            else
                            {
                                item.Checked = true;
                                item.Active = true;
                                // The break ends only the current group. Items after the match in
                                // that group keep their state, while items in the later groups are
                                // still unchecked.
                                break;
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    System.Console.WriteLine("Error unable to set selection in CNTemplateListControl:" + x.Message);
                }
            }
        }
        /// <summary>
        /// Returns the category of the checked item's group, so it is null when no template is
        /// checked, even if a group is active.
        /// </summary>
        public CNCategory SelectedCategory
        {
            get
            {
                UltraExplorerBarItem item = ultraExplorerBar1.CheckedItem;
                if (item != null)
                    return (CNCategory)item.Group.Tag;
                return null;
            }
        }

        // These are used to reset the list of expanded items when the template list is repopulated after a template is added/editted/deleted
        private string[] ExpandedGroupKeys
        {
            // Returns the keys of the expanded groups in bar order, for example {"3", "7"} when
            // the groups with category Ids 3 and 7 are open.
            get
            {
                ArrayList AL = new ArrayList();
                foreach (UltraExplorerBarGroup grp in ultraExplorerBar1.Groups)
                {
                    if (grp.Expanded)
                        AL.Add(grp.Key);
                }
                return (string[])AL.ToArray(typeof(string));
            }
            set
            {
                // A null array changes nothing. Otherwise each group whose key is in the array is
                // expanded and every other group is collapsed: {"3"} over groups 1, 3 and 7 leaves
                // only 3 open. Keys with no matching group are ignored.
                if (value != null)
                {
                    foreach (UltraExplorerBarGroup grp in ultraExplorerBar1.Groups)
                    {
                        bool match = false;
                        foreach (string key in value)
                        {
                            if (grp.Key == key)
                            {
                                grp.Expanded = true;
                                match = true;
                                break;
                            }
                        }
                        if (!match)
                            grp.Expanded = false;
                    }
                }
            }
        }
        /// <summary>
        /// This allows the control to respond to the click event on the edit templates
        /// button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The keys are the tool keys set in InitializeComponent. "NewTemplate" and
            // "TemplateSetup" both open EditTemplateForm.
            switch (e.Tool.Key)
            {
                case "ExpandAll":
                    foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
                    {
                        group.Expanded = true;
                    }
                    break;
                case "CollapseAll":
                    foreach (UltraExplorerBarGroup group in ultraExplorerBar1.Groups)
                    {
                        group.Expanded = false;
                    }
                    break;
                case "TemplateSetup":
                    Setup();
                    break;
                case "NewTemplate":
                    Helper_Forms.EditTemplateForm.Launch();
                    break;
            }
        }

        /// <summary>
        /// This allows the list to update itself when a template is added/deleted.
        /// </summary>
        /// <param name="changedObject"></param>
        /// <param name="e"></param>
		private void ClinicalCNTemplates_InfoChangedEvent(object changedObject, Rallato.POAssist.POAEventArgs e)
		{
			// Insertions and removals are applied one object at a time. Any other change,
			// including other ItemsModified specifics reached through goto default, rebuilds the
			// list.
			switch (e.Reason)
			{
				case EInfoChangedReason.ItemsModified:
					switch (e.Specifics)
					{
						case EPOAEventSpecifics.ItemsInserted:
							foreach (object obj in e.ModifiedObjects)
							{
								// A CNCategory added here brings its templates through
								// AddCategory. A CNTemplate is placed into its already existing
								// group.
								if (obj is CNCategory)
									this.AddCategory((CNCategory)obj);
								else if (obj is CNTemplate)
									this.AddTemplate((CNTemplate)obj);
							}
							// Returning here skips the full rebuild in the default case.
							return;
						case EPOAEventSpecifics.ItemsRemoved:
							foreach (object obj in e.ModifiedObjects)
							{
								if (obj is CNCategory)
									this.RemoveCategory((CNCategory)obj);
								else if (obj is CNTemplate)
									this.RemoveTemplate((CNTemplate)obj);
							}
							return;
					}
					goto default;
				default: // Lazy way of updating for every other change.
					// The selection and expansion are captured first because Populate clears every
					// group and AddCategory recreates them collapsed and unchecked.
					CNTemplate selectedTemplate = this.SelectedTemplate;
					string[] expandedKeys = this.ExpandedGroupKeys;
					this.Populate();
					this.ExpandedGroupKeys = expandedKeys;
					if (selectedTemplate != null)
						this.SelectedTemplate = selectedTemplate;
					break;
			}
        }

        private void ultraExplorerBar1_ItemDragging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
        {
            if (m_selectionDrag != null)
            {
                // The explorer bar's Cancel flag is passed in and copied back, so a subscriber can
                // cancel the drag or leave it as it was. With no subscribers, the drag goes ahead
                // untouched.
                CancelEventArgs cevent = new CancelEventArgs(e.Cancel);
                m_selectionDrag(sender, cevent);
                e.Cancel = cevent.Cancel;
            }
        }

        #region ICustomizable Members

        /// <summary>
        /// Whenever we save settings, we need to do it. Period!
        /// </summary>
        /// <param name="CustInfo">CustomizationInfo that has the relevant settings.</param>
        /// <returns>False, which means DO NOT SKIP THE SAVE.</returns>
        public bool SkipSave(Rallato.Customizer.CustomizationInfo CustInfo)
        {
            // Always returns false, so the expanded-group state is saved every time.
            return false;
        }

        /// <summary>
        /// Applies the new user settings
        /// </summary>
        /// <param name="CustInfo">CustomizationInfo that has the relevant settings.</param>
        /// <param name="savedSettings">the object that is being recalled.</param>
        public void ApplyResourceSetting(Rallato.Customizer.CustomizationInfo CustInfo, object savedSettings)
        {
            // Factory settings are ignored and the current expansion kept. Any other saved object
            // must be the string[] that GetSaveSetting returned.
            if (savedSettings != null && CustInfo.Type != Rallato.Customizer.ECustomizationType.Factory)
            {
                ExpandedGroupKeys = (string[])savedSettings;
            }
        }

        /// <summary>
        /// Package the saved settings into a simple object.
        /// </summary>
        /// <param name="CustInfo">CustomizationInfo that has the relevant settings.</param>
        /// <returns></returns>
        public object GetSaveSetting(Rallato.Customizer.CustomizationInfo CustInfo)
        {
            return this.ExpandedGroupKeys;
		}

		/// <summary>
		/// Returns a constant, so every instance of this control shares the same key.
		/// </summary>
		public string LookupKey
		{
            get
            {
                return "TLCtrl";
            }
        }
        #endregion

        // This event will clear the active item if the active item happens to be one that is currently in the group just collapsed
        private void ultraExplorerBar1_GroupCollapsed(object sender, GroupEventArgs e)
        {
            // Only the active item is cleared. The checked item, and with it SelectedTemplate and
            // SelectedCategory, stays as it was.
            if (ultraExplorerBar1.ActiveItem != null && ultraExplorerBar1.ActiveItem.Group == e.Group)
                ultraExplorerBar1.ActiveItem = null;
        }

        /// <summary>
        /// Handles only Move drops. The template now just above the dropped item becomes the
        /// anchor, or null when it is first. For example, an item dropped at index 2 is moved after
        /// the template at index 1.
        /// </summary>
        private void ultraExplorerBar1_ItemDropped(object sender, ItemDroppedEventArgs e)
        {
            // If we moved the item within the same group...
            if (e.DragAction == Infragistics.Win.UltraWinExplorerBar.ItemDragAction.Move)
            {
                int index = e.Item.Index;
                if (index != -1)
                {

                    CNTemplate after = null;
                    CNTemplate toMove = (CNTemplate)e.Item.Tag;

                    if (index != 0)
                    {
                        after = (CNTemplate)e.Item.Group.Items[index - 1].Tag;
                    }
                    // if we moved into the group...
                    if (e.OriginalGroup != e.Item.Group)
                    {
                        // set the category id
                        toMove.CategoryId = ((CNCategory)e.Item.Group.Tag).Id;
                    }
                    // When the item crossed into another group, CategoryId is changed before
                    // MoveTemplateAfter is called on toMove.Category.
                    toMove.Category.MoveTemplateAfter(toMove, after);
                }
            }

        }

        /// <summary>
        /// Handles a category dropped at a new position. The category of the group just above
        /// becomes the anchor, or null when it is first, and the cache records the move.
        /// </summary>
        private void ultraExplorerBar1_GroupDropped(object sender, GroupDroppedEventArgs e)
        {
            int index = e.Group.Index;
            if (index != -1)
            {
                CNCategory toMove = (CNCategory)e.Group.Tag, after = null;
                if (index != 0)
                {
                    after = (CNCategory)ultraExplorerBar1.Groups[index - 1].Tag;
                }
                RallatoSysCache.ClinicalNoteTemplates.MoveCategoryAfter(toMove, after);
            }
        }

    }
}
