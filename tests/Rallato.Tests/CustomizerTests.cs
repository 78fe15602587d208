/*
 * A window's customization saved for a user by Customization.Save and applied to a fresh window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Customizer;
using Xunit;

namespace Rallato.Tests
{
	public class CustomizerTests
	{
		/// <summary>A form with one toolbar holding one state button, kept as TxPlannerForm keeps its own.</summary>
		private class ToolbarForm : Form, ICustomizable
		{
			public UltraToolbarsManager Manager = new UltraToolbarsManager();

			public ToolbarForm()
			{
				Manager.DockWithinContainer = this;
				Manager.Tools.AddRange(new ToolBase[] { new StateButtonTool("ShowNotes") });
				UltraToolbar toolbar = new UltraToolbar("Standard");
				Manager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
				toolbar.Tools.AddTool("ShowNotes");
			}

			public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
			{
				CustomizerCollection col = (CustomizerCollection)savedSettings;
				col.ApplyUltraToolbarManager("TBM", Manager);
				col.ApplyFormPosAndSize("SPS", this);
				col.ApplyFormState("SPS_STATE", this);
			}

			public bool SkipSave(CustomizationInfo CustInfo)
			{
				return false;
			}

			public object GetSaveSetting(CustomizationInfo CustInfo)
			{
				CustomizerCollection col = new CustomizerCollection();
				col.AddUltraToolbarManager("TBM", Manager);
				col.AddFormPosAndSize("SPS", this);
				col.AddFormState("SPS_STATE", this);
				return col;
			}

			public string LookupKey
			{
				get { return "TestForm"; }
			}
		}

		[Fact]
		public void SavedCustomizationComesBackOnAFreshForm()
		{
			using (ToolbarForm closed = new ToolbarForm())
			{
				closed.Manager.Toolbars["Standard"].Visible = false;
				((StateButtonTool)closed.Manager.Tools["ShowNotes"]).Checked = true;
				closed.Bounds = new Rectangle(40, 50, 420, 330);
				Customization.Save(9999, closed);
			}
			using (ToolbarForm reopened = new ToolbarForm())
			{
				// A form not loaded yet gets its settings when it loads.
				Customization.Apply(9999, reopened);
				typeof(Form).GetMethod("OnLoad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(reopened, new object[] { EventArgs.Empty });
				Assert.False(reopened.Manager.Toolbars["Standard"].Visible);
				Assert.True(((StateButtonTool)reopened.Manager.Tools["ShowNotes"]).Checked);
				Assert.Equal(FormStartPosition.Manual, reopened.StartPosition);
				Assert.Equal(new Rectangle(40, 50, 420, 330), reopened.Bounds);
			}
		}
	}
}
