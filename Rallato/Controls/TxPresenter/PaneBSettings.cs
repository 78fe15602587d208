/*
 * Holds the pane B options and the other fee schedule, and saves and restores them for the
 * signed-in user through the customizer. The five on/off options are PaneBSettingElement objects,
 * so other code can bind them to toolbar tools and listen to their ValueChanged events.
 * GetSaveSetting packs every value into a CustomizerCollection under fixed keys.
 * ApplyResourceSetting reads those same keys back. LoadFromCustFile and SaveToCustFile hand this
 * object and the signed-in user's id to Customization.
 */
using System;

using Rallato.Customizer;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// What pane B shows (totals, estimated totals, plan maximums, appointment info, patient-friendly
	/// descriptions) and the other fee schedule, kept per user through the customizer.
	/// </summary>
	public class PaneBSettings : ICustomizable
	{
		#region Private data
		/// <summary>
		/// Plan maximums, case totals and estimated totals start on, while appointment info and
		/// friendly descriptions start off; these defaults hold until saved settings are applied or
		/// BindMe takes a tool's current value.
		/// </summary>
		private PaneBSettingElement m_useDentalPlanMaximums = new PaneBSettingElement(true);
		private PaneBSettingElement m_viewCaseTotals = new PaneBSettingElement(true);
		private PaneBSettingElement m_viewCaseEstimatedTotals = new PaneBSettingElement(true);
		private PaneBSettingElement m_showAppointmentInfo = new PaneBSettingElement(false);
		private PaneBSettingElement m_usePatientFriendlyDescriptions = new PaneBSettingElement(false);
		private int m_feeScheduleId = 0;
		private string m_feeScheduleName = string.Empty;
		#endregion

		#region Public properties
		public PaneBSettingElement View_UseDentalPlanMaximums_Element
		{
			get { return m_useDentalPlanMaximums; }
		}

		public PaneBSettingElement View_ViewTreatmentPlanCaseTotals_Element
		{
			get { return m_viewCaseTotals; }
		}

		public PaneBSettingElement View_ViewTreatmentPlanCaseEstimatedTotals_Element
		{
			get { return m_viewCaseEstimatedTotals; }
		}

		public PaneBSettingElement View_ProcedureInformation_ShowAppointmentInfo_Element
		{
			get { return m_showAppointmentInfo; }
		}

		public PaneBSettingElement View_ProcedureInformation_UsePatientFriendlyDescriptions_Element
		{
			get { return m_usePatientFriendlyDescriptions; }
		}

		/// <summary>
		/// The other fee schedule shown next to the patient's fees; 0 for none.
		/// </summary>
		public int FeeScheduleId
		{
			get { return m_feeScheduleId; }
			set { m_feeScheduleId = value; }
		}

		public string FeeScheduleName
		{
			get { return m_feeScheduleName; }
			set { m_feeScheduleName = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Applies the signed-in user's saved options, if any.
		/// </summary>
		public void LoadFromCustFile()
		{
			Customization.Apply(Password.GetLoggedUserId(), this);
		}

		/// <summary>
		/// Saves the options for the signed-in user.
		/// </summary>
		public void SaveToCustFile()
		{
			Customization.Save(Password.GetLoggedUserId(), this);
		}
		#endregion

		#region ICustomizable Members
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			// Any saved object other than a CustomizerCollection, including null, leaves every
			// option as it is.
			CustomizerCollection col = savedSettings as CustomizerCollection;
			if (col == null)
				return;
			// Going through element.Value also sets a bound tool's property, and ValueChanged
			// fires only for a value that actually differs, so panes that listen redraw only on a
			// real change.
			ApplyItem(col, "UseDentalPlanMaximums", m_useDentalPlanMaximums);
			ApplyItem(col, "ViewCaseTotals", m_viewCaseTotals);
			ApplyItem(col, "ViewCaseEstimatedTotals", m_viewCaseEstimatedTotals);
			ApplyItem(col, "ShowAppointmentInfo", m_showAppointmentInfo);
			ApplyItem(col, "UsePatientFriendlyDescriptions", m_usePatientFriendlyDescriptions);
			// A missing key keeps the current value; the cast unboxes the int that GetSaveSetting
			// stored.
			if (col.GetItem("FeeScheduleId") != null)
				m_feeScheduleId = (int)col.GetItem("FeeScheduleId");
			if (col.GetItem("FeeScheduleName") != null)
				m_feeScheduleName = (string)col.GetItem("FeeScheduleName");
		}

		public bool SkipSave(CustomizationInfo CustInfo)
		{
			// Options are saved every time; no case is skipped.
			return false;
		}

		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			// These keys must match the ones ApplyResourceSetting reads, or a saved value is
			// silently ignored on load.
			CustomizerCollection col = new CustomizerCollection();
			col.AddItem("UseDentalPlanMaximums", m_useDentalPlanMaximums.Value);
			col.AddItem("ViewCaseTotals", m_viewCaseTotals.Value);
			col.AddItem("ViewCaseEstimatedTotals", m_viewCaseEstimatedTotals.Value);
			col.AddItem("ShowAppointmentInfo", m_showAppointmentInfo.Value);
			col.AddItem("UsePatientFriendlyDescriptions", m_usePatientFriendlyDescriptions.Value);
			col.AddItem("FeeScheduleId", m_feeScheduleId);
			col.AddItem("FeeScheduleName", m_feeScheduleName);
			return col;
		}

		public string LookupKey
		{
			get { return "TXPANEB"; }
		}
		#endregion

		#region Private methods
		private static void ApplyItem(CustomizerCollection col, string key, PaneBSettingElement element)
		{
			// A key with no saved value leaves the element's current value, default or bound, in
			// place.
			if (col.GetItem(key) != null)
				element.Value = (bool)col.GetItem(key);
		}
		#endregion
	}
}
