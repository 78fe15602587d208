using System;
using Rallato.Controls.TxPresenter;
using Rallato.Customizer;
using Rallato.Shared;
using Rallato.Controls;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Chart.Engine2D;
namespace Rallato.TxPlanner
{
	public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable
	{
		private void InitializeComponent()
		{
			
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet2 = new Infragistics.Win.UltraWinToolbars.OptionSet("TxChartView");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insurance");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPlannerToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy Case Detail to Clipboard");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherAppointments");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPatientInfoToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientNameToolbarItem");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPelneroModulesToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPelneroChartMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SwitchToMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Totals", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select Other Fee. . .");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Toolbars");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Contents");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("KnowledgebaseMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnDemandTrainingMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnhancementRequestMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAboutMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Dental Pre-Treatment Estimate");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Needed");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Dental Pre-Treatment Estimate");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy Case Detail to Clipboard");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Procedure Progress Notes");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Family Dental Insurance Benefits");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Contents");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Use Dental Plan Maximums", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Totals", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Treatment Planner", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Patient Information", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Pelnero Modules", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Toolbars");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Treatment Planner", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Patient Information", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Pelnero Modules", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Date Entered", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Date", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Code", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Tooth", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Surface", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Notes", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Show Appointment Info", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Procedure Information_Select Other Fee");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Patient Portion", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Pre-Est", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Primary Dental Insurance Estimate", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Secondary Dental Insurance Estimate", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Patient Chart", "TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Patient Chart Only", "TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Fee", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CurrentCase");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Case");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Case");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CurrentCase");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Case");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Case");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
			Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
			Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
			Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
			Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
			Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Arrange Columns. . .");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Other Fee", "");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientNameToolbarItem");
			Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Description", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPelneroChartMenuItem");
			Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAboutMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select All Columns");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select Other Fee. . .");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Needed");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
			Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherAppointments");
			Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SwitchToMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPelneroChartMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool101 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool102 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool103 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool104 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool105 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool106 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool113 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool114 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool115 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy Case Detail to Clipboard");
			Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Patient Chart Only", "TxPanesDisplay");
			Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Patient Chart", "TxPanesDisplay");
			Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool38 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_Patient Chart _Charting View", "TxChartView");
			Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool39 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_Patient Chart _Arch View", "TxChartView");
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_Patient Chart _Model View", "TxChartView");
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool24 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool116 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool117 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherAppointments");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool41 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UseSimpleSelectPatient", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insurance");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool118 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool119 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool120 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool42 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Use Dental Plan Maximums", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool121 = new Infragistics.Win.UltraWinToolbars.ButtonTool("KnowledgebaseMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool122 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnDemandTrainingMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool123 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnhancementRequestMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool43 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UseSimpleSelectPatient", "");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxPlannerForm));
			this.TxPlannerForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.panelBC = new System.Windows.Forms.Panel();
			this.panelC = new System.Windows.Forms.Panel();
			this.rallato2DTeethControl1 = new Rallato.Chart.Engine2D.Rallato2DTeethControl();
			this.progressNotes1 = new Rallato.Controls.ProgressNotes.ProgressNotes();
			this.label2 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panelB = new System.Windows.Forms.Panel();
			this.webBrowser1 = new Rallato.Controls.TxPresenter.PanelBControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.txExplorerBar1 = new Rallato.Controls.Tx.TxExplorerBar();
			this._TxPlannerForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._TxPlannerForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TxPlannerForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TxPlannerForm_Fill_Panel.SuspendLayout();
			this.panelBC.SuspendLayout();
			this.panelC.SuspendLayout();
			this.panelB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// TxPlannerForm_Fill_Panel
			// 
			this.TxPlannerForm_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.panelBC,
																								   this.splitter1,
																								   this.txExplorerBar1});
			
			this.TxPlannerForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.TxPlannerForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TxPlannerForm_Fill_Panel.Location = new System.Drawing.Point(0, 88);
			this.TxPlannerForm_Fill_Panel.Name = "TxPlannerForm_Fill_Panel";
			this.TxPlannerForm_Fill_Panel.Size = new System.Drawing.Size(928, 503);
			this.TxPlannerForm_Fill_Panel.TabIndex = 0;
			// 
			// panelBC
			// 
			this.panelBC.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBC.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.panelC,
																				  this.splitter2,
																				  this.panelB});
			this.panelBC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBC.Location = new System.Drawing.Point(447, 0);
			this.panelBC.Name = "panelBC";
			this.panelBC.Size = new System.Drawing.Size(481, 503);
			this.panelBC.TabIndex = 2;
			// 
			// panelC
			// 
			this.panelC.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelC.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rallato2DTeethControl1,
																				 this.progressNotes1,
																				 this.label2});
			this.panelC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelC.Location = new System.Drawing.Point(0, 291);
			this.panelC.Name = "panelC";
			this.panelC.Size = new System.Drawing.Size(481, 212);
			this.panelC.TabIndex = 2;
			// 
			// rallato2DTeethControl1
			// 
			this.rallato2DTeethControl1.BackColor = System.Drawing.SystemColors.Control;
			this.rallato2DTeethControl1.ChartView = ((Rallato.POAssist.Progress.EChartViewFlavor)(((((Rallato.POAssist.Progress.EChartViewFlavor.ChartViewModel | Rallato.POAssist.Progress.EChartViewFlavor.ChartViewRestoration) 
				| Rallato.POAssist.Progress.EChartViewFlavor.ChartViewSiteValues) 
				| Rallato.POAssist.Progress.EChartViewFlavor.ChartViewFragments) 
				| Rallato.POAssist.Progress.EChartViewFlavor.ChartViewGengivalMargin)));
			this.rallato2DTeethControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rallato2DTeethControl1.EngineMode = Rallato.Shared.EEngineFlavor.GraphicDevice_Dotnet;
			this.rallato2DTeethControl1.Location = new System.Drawing.Point(0, 0);
			this.rallato2DTeethControl1.Mouth = null;
			this.rallato2DTeethControl1.Name = "rallato2DTeethControl1";
			this.rallato2DTeethControl1.RightClickEnabled = true;
			this.rallato2DTeethControl1.SelectedToothPositions = new short[0];
			this.rallato2DTeethControl1.SelectionEnabled = false;
			this.rallato2DTeethControl1.SelectionType = Rallato.Chart.Engine2D.ToothControlSelectionType.Changes;
			this.rallato2DTeethControl1.Size = new System.Drawing.Size(477, 208);
			this.rallato2DTeethControl1.TabIndex = 2;
			// 
			// progressNotes1
			// 
			progressNotes1.DataSource = null;
			progressNotes1.Dock = System.Windows.Forms.DockStyle.Fill;
			progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.ProcedureNotes;
			progressNotes1.Location = new System.Drawing.Point(0, 0);
			progressNotes1.Name = "progressNotes1";
			progressNotes1.SelectedPatient = null;
			progressNotes1.ShowReferrals = false;
			progressNotes1.Size = new System.Drawing.Size(477, 208);
			progressNotes1.TabIndex = 1;			
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Panel C";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 288);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(481, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panelB
			// 
			this.panelB.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.webBrowser1});
			this.panelB.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelB.Location = new System.Drawing.Point(0, 0);
			this.panelB.Name = "panelB";
			this.panelB.Size = new System.Drawing.Size(481, 288);
			this.panelB.TabIndex = 0;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.OtherFeeScheduleName = "FEE 0";
			this.webBrowser1.Size = new System.Drawing.Size(477, 284);
			this.webBrowser1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(444, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 503);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// txExplorerBar1
			// 
			this.txExplorerBar1.CurrentCase = null;
			this.txExplorerBar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.txExplorerBar1.Location = new System.Drawing.Point(0, 0);
			this.txExplorerBar1.Name = "txExplorerBar1";
			this.txExplorerBar1.ParentModule = Rallato.Shared.Legacy.EPelneroModule.Office;
			this.txExplorerBar1.SelectedPatient = null;
			this.txExplorerBar1.Size = new System.Drawing.Size(444, 503);
			this.txExplorerBar1.TabIndex = 0;
			// 
			// _TxPlannerForm_Toolbars_Dock_Area_Left
			// 
			this._TxPlannerForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TxPlannerForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TxPlannerForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._TxPlannerForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TxPlannerForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 88);
			this._TxPlannerForm_Toolbars_Dock_Area_Left.Name = "_TxPlannerForm_Toolbars_Dock_Area_Left";
			this._TxPlannerForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 503);
			this._TxPlannerForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 0;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ultraToolbarsManager1.OptionSets.Add(optionSet1);
			this.ultraToolbarsManager1.OptionSets.Add(optionSet2);
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			((Infragistics.Win.UltraWinToolbars.UltraToolbarBase)(ultraToolbar1)).NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																							   popupMenuTool1,
																																							   popupMenuTool2,
																																							   popupMenuTool3,
																																							   popupMenuTool4,
																																							   popupMenuTool5,
																																							   popupMenuTool6});
			ultraToolbar1.Text = "Main Menu";
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 2;
			ultraToolbar2.FloatingSize = new System.Drawing.Size(150, 24);
			buttonTool1.InstanceProps.IsFirstInGroup = true;
			popupMenuTool8.InstanceProps.IsFirstInGroup = true;
			((Infragistics.Win.UltraWinToolbars.UltraToolbarBase)(ultraToolbar2)).NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																							   buttonTool1,
																																							   buttonTool2,
																																							   buttonTool3,
																																							   buttonTool4,
																																							   buttonTool5,
																																							   popupMenuTool7,
																																							   popupMenuTool8,
																																							   buttonTool6,
																																							   buttonTool7,
																																							   buttonTool8});
			ultraToolbar2.Text = "Treatment Planner Module";
			ultraToolbar3.DockedColumn = 1;
			ultraToolbar3.DockedRow = 1;
			((Infragistics.Win.UltraWinToolbars.UltraToolbarBase)(ultraToolbar3)).NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																							   buttonTool9,
																																							   buttonTool10,
																																							   buttonTool11,
																																							   buttonTool12,
																																							   buttonTool13,
																																							   buttonTool14,
																																							   labelTool1});
			ultraToolbar3.Text = "Patient Information";
			ultraToolbar4.DockedColumn = 0;
			ultraToolbar4.DockedRow = 1;
			ultraToolbar4.FloatingSize = new System.Drawing.Size(100, 110);
			((Infragistics.Win.UltraWinToolbars.UltraToolbarBase)(ultraToolbar4)).NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																							   buttonTool15,
																																							   buttonTool16,
																																							   buttonTool17,
																																							   buttonTool18,
																																							   buttonTool19,
																																							   buttonTool20,
																																							   buttonTool21,
																																							   buttonTool22,
																																							   buttonTool23,
																																							   buttonTool24,
																																							   buttonTool25,
																																							   buttonTool26,
																																							   buttonTool27,
																																							   buttonTool28,
																																							   buttonTool29,
																																							   buttonTool30,
																																							   buttonTool31});
			ultraToolbar4.Text = "Pelnero Modules";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												   ultraToolbar1,
																												   ultraToolbar2,
																												   ultraToolbar3,
																												   ultraToolbar4});
			popupMenuTool9.SharedProps.Caption = "&File";
			popupMenuTool9.SharedProps.Category = "Menus";
			popupMenuTool9.SharedProps.CustomizerCaption = "File Menu";
			popupMenuTool10.InstanceProps.IsFirstInGroup = true;
			buttonTool34.InstanceProps.IsFirstInGroup = true;
			buttonTool36.InstanceProps.IsFirstInGroup = true;
			popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							   buttonTool32,
																							   buttonTool33,
																							   popupMenuTool10,
																							   buttonTool34,
																							   buttonTool35,
																							   popupMenuTool11,
																							   buttonTool36});
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonTool37.SharedProps.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonTool37.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool37.SharedProps.Caption = "&Refresh";
			buttonTool37.SharedProps.Category = "File";
			buttonTool37.SharedProps.CustomizerCaption = "Refresh";
			buttonTool37.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonTool38.SharedProps.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonTool38.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool38.SharedProps.Caption = "E&xit";
			buttonTool38.SharedProps.Category = "File";
			buttonTool38.SharedProps.CustomizerCaption = "Exit";
			buttonTool38.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			buttonTool39.SharedProps.AppearancesLarge.Appearance = appearance5;
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonTool39.SharedProps.AppearancesSmall.Appearance = appearance6;
			buttonTool39.SharedProps.Caption = "&Select Patient";
			buttonTool39.SharedProps.Category = "File";
			buttonTool39.SharedProps.CustomizerCaption = "Select Patient";
			buttonTool39.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F2;
			popupMenuTool12.SharedProps.Caption = "&View";
			popupMenuTool12.SharedProps.Category = "Menus";
			popupMenuTool12.SharedProps.CustomizerCaption = "View Menu";
			stateButtonTool1.Checked = true;
			stateButtonTool1.InstanceProps.IsFirstInGroup = true;
			stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool2.Checked = true;
			stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			buttonTool40.InstanceProps.IsFirstInGroup = true;
			stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popupMenuTool14.InstanceProps.IsFirstInGroup = true;
			popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								stateButtonTool1,
																								stateButtonTool2,
																								buttonTool40,
																								stateButtonTool3,
																								buttonTool41,
																								popupMenuTool13,
																								popupMenuTool14});
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			popupMenuTool15.SharedProps.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			popupMenuTool15.SharedProps.AppearancesSmall.Appearance = appearance8;
			popupMenuTool15.SharedProps.Caption = "&Help";
			popupMenuTool15.SharedProps.Category = "Menus";
			popupMenuTool15.SharedProps.CustomizerCaption = "Help Menu";
			buttonTool43.InstanceProps.IsFirstInGroup = true;
			buttonTool46.InstanceProps.IsFirstInGroup = true;
			popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool42,
																								buttonTool43,
																								buttonTool44,
																								buttonTool45,
																								buttonTool46});
			popupMenuTool16.SharedProps.Caption = "Dental &Pre-Treatment Estimate";
			popupMenuTool16.SharedProps.Category = "Menus";
			popupMenuTool16.SharedProps.CustomizerCaption = "Pre-Treatment Estimate Menu";
			popupMenuTool16.SharedProps.Enabled = false;
			popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool47,
																								buttonTool48});
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			buttonTool49.SharedProps.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			buttonTool49.SharedProps.AppearancesSmall.Appearance = appearance10;
			buttonTool49.SharedProps.Caption = "&Update Treatment Plan Fees. . .";
			buttonTool49.SharedProps.Category = "Edit";
			buttonTool49.SharedProps.CustomizerCaption = "Update Fees";
			buttonTool49.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnly;
			popupMenuTool17.SharedProps.Caption = "&Edit";
			popupMenuTool17.SharedProps.Category = "Menus";
			popupMenuTool17.SharedProps.CustomizerCaption = "Edit Menu";
			buttonTool50.InstanceProps.IsFirstInGroup = true;
			popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								popupMenuTool18,
																								buttonTool50,
																								buttonTool51});
			buttonTool52.SharedProps.Caption = "Procedure Progress &Notes";
			buttonTool52.SharedProps.Category = "View";
			buttonTool53.SharedProps.Caption = "Famil&y Dental Insurance Benefits";
			buttonTool53.SharedProps.Category = "View";
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			buttonTool54.SharedProps.AppearancesLarge.Appearance = appearance11;
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			buttonTool54.SharedProps.AppearancesSmall.Appearance = appearance12;
			buttonTool54.SharedProps.Caption = "Insurance &Benefits...";
			buttonTool54.SharedProps.Category = "Insurance";
			buttonTool54.SharedProps.CustomizerCaption = "Insurance Benefits";
			buttonTool54.SharedProps.Enabled = false;
			buttonTool55.SharedProps.Caption = "&Contents";
			buttonTool55.SharedProps.Category = "Help";
			buttonTool55.SharedProps.CustomizerCaption = "Contents";
			buttonTool55.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
			stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool4.SharedProps.Caption = "Use Dental Plan Ma&ximums and Deductibles";
			stateButtonTool4.SharedProps.Category = "Insurance";
			stateButtonTool4.SharedProps.CustomizerCaption = "Use Maximums and Deductibles";
			stateButtonTool4.SharedProps.Enabled = false;
			stateButtonTool5.Checked = true;
			stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool5.SharedProps.Caption = "Vi&ew Treatment Plan Case Totals";
			stateButtonTool5.SharedProps.Category = "View";
			stateButtonTool5.SharedProps.CustomizerCaption = "Treatment Plan Case Totals";
			stateButtonTool5.SharedProps.Enabled = false;
			stateButtonTool6.Checked = true;
			stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool6.SharedProps.Caption = "Vie&w Treatment Plan Case Estimated Totals";
			stateButtonTool6.SharedProps.Category = "View";
			stateButtonTool6.SharedProps.CustomizerCaption = "Treatment Plan Case Estimates";
			stateButtonTool6.SharedProps.Enabled = false;
			stateButtonTool7.Checked = true;
			stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool7.SharedProps.Caption = "&Treatment Planner";
			stateButtonTool7.SharedProps.Category = "Toolbars";
			stateButtonTool7.SharedProps.CustomizerCaption = "Treatment Planner Toolbar";
			stateButtonTool7.Tag = "SaveMenuItemButtonState";
			stateButtonTool8.Checked = true;
			stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool8.SharedProps.Caption = "&Patient Information";
			stateButtonTool8.SharedProps.Category = "Toolbars";
			stateButtonTool8.SharedProps.CustomizerCaption = "Patient Information Toolbar";
			stateButtonTool8.Tag = "SaveMenuItemButtonState";
			stateButtonTool9.Checked = true;
			stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool9.SharedProps.Caption = "&Pelnero Modules";
			stateButtonTool9.SharedProps.Category = "Toolbars";
			stateButtonTool9.SharedProps.CustomizerCaption = "Pelnero Modules Toolbar";
			stateButtonTool9.Tag = "SaveMenuItemButtonState";
			popupMenuTool19.SharedProps.Caption = "&Toolbars";
			popupMenuTool19.SharedProps.Category = "Menus";
			popupMenuTool19.SharedProps.CustomizerCaption = "Toolbars Menu";
			stateButtonTool10.Checked = true;
			stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool11.Checked = true;
			stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool12.Checked = true;
			stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popupMenuTool19.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								stateButtonTool10,
																								stateButtonTool11,
																								stateButtonTool12});
			stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool13.SharedProps.Caption = "&Entry Date";
			stateButtonTool13.SharedProps.Category = "View";
			stateButtonTool13.SharedProps.CustomizerCaption = "Entry Date Column";
			stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool14.SharedProps.Caption = "Procedure &Date";
			stateButtonTool14.SharedProps.Category = "View";
			stateButtonTool14.SharedProps.CustomizerCaption = "Procedure Date Column";
			stateButtonTool15.Checked = true;
			stateButtonTool15.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool15.SharedProps.Caption = "Procedure &Code";
			stateButtonTool15.SharedProps.Category = "View";
			stateButtonTool15.SharedProps.CustomizerCaption = "Procedure Code Column";
			stateButtonTool16.Checked = true;
			stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool16.SharedProps.Caption = "&Tooth";
			stateButtonTool16.SharedProps.Category = "View";
			stateButtonTool16.SharedProps.CustomizerCaption = "Tooth Column";
			stateButtonTool17.Checked = true;
			stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool17.SharedProps.Caption = "S&urface";
			stateButtonTool17.SharedProps.Category = "View";
			stateButtonTool17.SharedProps.CustomizerCaption = "Surface Column";
			stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool18.SharedProps.Caption = "Use Pat&ient-Friendly Descriptions";
			stateButtonTool18.SharedProps.Category = "View";
			stateButtonTool18.SharedProps.CustomizerCaption = "Use Patient-Friendly Descriptions";
			stateButtonTool18.Tag = "SaveMenuItemButtonState";
			stateButtonTool19.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool19.SharedProps.Caption = "Procedure Pro&gress Notes";
			stateButtonTool19.SharedProps.Category = "View";
			stateButtonTool19.SharedProps.CustomizerCaption = "Procedure Progress Notes";
			stateButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool20.SharedProps.Caption = "Sho&w Appointment Info";
			stateButtonTool20.SharedProps.Category = "View";
			stateButtonTool20.SharedProps.Visible = false;
			popupMenuTool20.SharedProps.Caption = "Select Ot&her Fee Schedule. . .";
			popupMenuTool20.SharedProps.Category = "View";
			stateButtonTool21.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool21.SharedProps.Caption = "P&atient Portion";
			stateButtonTool21.SharedProps.Category = "View";
			stateButtonTool21.SharedProps.CustomizerCaption = "Patient Portion Column";
			stateButtonTool22.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool22.SharedProps.Caption = "&Pre-Est";
			stateButtonTool22.SharedProps.Category = "View";
			stateButtonTool22.SharedProps.CustomizerCaption = "Pre-Est Column";
			stateButtonTool23.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool23.SharedProps.Caption = "P&rimary Dental Insurance Estimate";
			stateButtonTool23.SharedProps.Category = "View";
			stateButtonTool23.SharedProps.CustomizerCaption = "Primary Insurance Est Column";
			stateButtonTool24.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool24.SharedProps.Caption = "Seco&ndary Dental Insurance Estimate";
			stateButtonTool24.SharedProps.Category = "View";
			stateButtonTool24.SharedProps.CustomizerCaption = "Secondary Insurance Est Column";
			popupMenuTool21.SharedProps.Caption = "Treatment Planner View";
			popupMenuTool21.SharedProps.Category = "Menus";
			popupMenuTool21.SharedProps.CustomizerCaption = "Case Detail View Menu";
			popupMenuTool21.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
			stateButtonTool26.Checked = true;
			popupMenuTool21.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								stateButtonTool25,
																								stateButtonTool26,
																								stateButtonTool27,
																								stateButtonTool28,
																								stateButtonTool29});
			stateButtonTool30.OptionSetKey = "TxPanesDisplay";
			appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
			stateButtonTool30.SharedProps.AppearancesLarge.Appearance = appearance13;
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			stateButtonTool30.SharedProps.AppearancesSmall.Appearance = appearance14;
			stateButtonTool30.SharedProps.Caption = "View Case &Detail Only";
			stateButtonTool30.SharedProps.Category = "View";
			stateButtonTool30.SharedProps.CustomizerCaption = "Case Detail Only";
			stateButtonTool30.Tag = "SaveMenuItemButtonState";
			stateButtonTool31.Checked = true;
			stateButtonTool31.OptionSetKey = "TxPanesDisplay";
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			stateButtonTool31.SharedProps.AppearancesLarge.Appearance = appearance15;
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			stateButtonTool31.SharedProps.AppearancesSmall.Appearance = appearance16;
			stateButtonTool31.SharedProps.Caption = "&View Case Detail with Progress Notes";
			stateButtonTool31.SharedProps.Category = "View";
			stateButtonTool31.SharedProps.CustomizerCaption = "Case Detail with Progress Notes";
			stateButtonTool31.Tag = "SaveMenuItemButtonState";
			stateButtonTool32.OptionSetKey = "TxPanesDisplay";
			appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
			stateButtonTool32.SharedProps.AppearancesLarge.Appearance = appearance17;
			appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
			stateButtonTool32.SharedProps.AppearancesSmall.Appearance = appearance18;
			stateButtonTool32.SharedProps.Caption = "View &Progress Notes Only";
			stateButtonTool32.SharedProps.Category = "View";
			stateButtonTool32.SharedProps.CustomizerCaption = "Progress Notes Only";
			stateButtonTool32.Tag = "SaveMenuItemButtonState";
			stateButtonTool33.Checked = true;
			stateButtonTool33.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool33.SharedProps.Caption = "&Fee";
			stateButtonTool33.SharedProps.Category = "View";
			stateButtonTool33.SharedProps.CustomizerCaption = "Fee Column";
			appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
			buttonTool56.SharedProps.AppearancesLarge.Appearance = appearance19;
			appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
			buttonTool56.SharedProps.AppearancesSmall.Appearance = appearance20;
			buttonTool56.SharedProps.Caption = "&Primary Dental Insurance Notes...";
			buttonTool56.SharedProps.Category = "Insurance";
			buttonTool56.SharedProps.CustomizerCaption = "Primary Notes";
			buttonTool56.SharedProps.Enabled = false;
			appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
			buttonTool57.SharedProps.AppearancesLarge.Appearance = appearance21;
			appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
			buttonTool57.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonTool57.SharedProps.Caption = "&Secondary Dental Insurance Notes...";
			buttonTool57.SharedProps.Category = "Insurance";
			buttonTool57.SharedProps.CustomizerCaption = "Secondary Notes";
			buttonTool57.SharedProps.Enabled = false;
			appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
			popupMenuTool22.SharedProps.AppearancesLarge.Appearance = appearance23;
			appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
			popupMenuTool22.SharedProps.AppearancesSmall.Appearance = appearance24;
			popupMenuTool22.SharedProps.Caption = "&Print";
			popupMenuTool22.SharedProps.Category = "Menus";
			popupMenuTool22.SharedProps.CustomizerCaption = "Print Menu";
			popupMenuTool22.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
			popupMenuTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool58,
																								buttonTool59,
																								buttonTool60});
			buttonTool61.SharedProps.Caption = "Print Treatment &Case...";
			buttonTool61.SharedProps.Category = "Print";
			buttonTool61.SharedProps.CustomizerCaption = "Treatment Case";
			buttonTool61.SharedProps.Enabled = false;
			buttonTool62.SharedProps.Caption = "Patient Treatment C&ase Report...";
			buttonTool62.SharedProps.Category = "Print";
			buttonTool62.SharedProps.CustomizerCaption = "Patient Treatment Cases";
			buttonTool62.SharedProps.Enabled = false;
			buttonTool63.SharedProps.Caption = "P&ractice Treatment Case Report...";
			buttonTool63.SharedProps.Category = "Print";
			buttonTool63.SharedProps.CustomizerCaption = "Practice Treatment Cases";
			appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
			buttonTool64.SharedProps.AppearancesLarge.Appearance = appearance25;
			appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
			buttonTool64.SharedProps.AppearancesSmall.Appearance = appearance26;
			buttonTool64.SharedProps.Caption = "&Medical Alerts...";
			buttonTool64.SharedProps.Category = "File";
			buttonTool64.SharedProps.CustomizerCaption = "Medical Alerts";
			buttonTool64.SharedProps.Enabled = false;
			appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
			buttonTool65.SharedProps.AppearancesLarge.Appearance = appearance27;
			appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
			buttonTool65.SharedProps.AppearancesSmall.Appearance = appearance28;
			buttonTool65.SharedProps.Caption = "Pat&ient Alerts...";
			buttonTool65.SharedProps.Category = "Switch To";
			buttonTool65.SharedProps.CustomizerCaption = "Patient Alerts";
			appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
			buttonTool66.SharedProps.AppearancesLarge.Appearance = appearance29;
			appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
			buttonTool66.SharedProps.AppearancesSmall.Appearance = appearance30;
			buttonTool66.SharedProps.Caption = "Patient Pict&ure";
			buttonTool66.SharedProps.Category = "Switch To";
			buttonTool66.SharedProps.CustomizerCaption = "Patient Picture";
			appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
			buttonTool67.SharedProps.AppearancesLarge.Appearance = appearance31;
			appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
			buttonTool67.SharedProps.AppearancesSmall.Appearance = appearance32;
			buttonTool67.SharedProps.Caption = "Patient &Referrals...";
			buttonTool67.SharedProps.Category = "Switch To";
			buttonTool67.SharedProps.CustomizerCaption = "Patient Referrals";
			appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
			buttonTool68.SharedProps.AppearancesLarge.Appearance = appearance33;
			appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
			buttonTool68.SharedProps.AppearancesSmall.Appearance = appearance34;
			buttonTool68.SharedProps.Caption = "More &Information...";
			buttonTool68.SharedProps.Category = "Patient Info";
			buttonTool68.SharedProps.CustomizerCaption = "More Information";
			appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
			buttonTool69.SharedProps.AppearancesLarge.Appearance = appearance35;
			appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
			buttonTool69.SharedProps.AppearancesSmall.Appearance = appearance36;
			buttonTool69.SharedProps.Caption = "&Family File";
			buttonTool69.SharedProps.Category = "Switch To";
			buttonTool69.SharedProps.CustomizerCaption = "Family File";
			appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
			buttonTool70.SharedProps.AppearancesLarge.Appearance = appearance37;
			appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
			buttonTool70.SharedProps.AppearancesSmall.Appearance = appearance38;
			buttonTool70.SharedProps.Caption = "&Ledger";
			buttonTool70.SharedProps.Category = "Switch To";
			buttonTool70.SharedProps.CustomizerCaption = "Ledger";
			appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
			buttonTool71.SharedProps.AppearancesLarge.Appearance = appearance39;
			appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
			buttonTool71.SharedProps.AppearancesSmall.Appearance = appearance40;
			buttonTool71.SharedProps.Caption = "&Appointments";
			buttonTool71.SharedProps.Category = "Switch To";
			buttonTool71.SharedProps.CustomizerCaption = "Appointments";
			appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
			buttonTool72.SharedProps.AppearancesLarge.Appearance = appearance41;
			appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
			buttonTool72.SharedProps.AppearancesSmall.Appearance = appearance42;
			buttonTool72.SharedProps.Caption = "&Office Manager";
			buttonTool72.SharedProps.Category = "Switch To";
			buttonTool72.SharedProps.CustomizerCaption = "Office Manager";
			appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
			buttonTool73.SharedProps.AppearancesLarge.Appearance = appearance43;
			appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
			buttonTool73.SharedProps.AppearancesSmall.Appearance = appearance44;
			buttonTool73.SharedProps.Caption = "DX&Web";
			buttonTool73.SharedProps.Category = "Switch To";
			buttonTool73.SharedProps.CustomizerCaption = "DXWeb";
			appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
			buttonTool74.SharedProps.AppearancesLarge.Appearance = appearance45;
			appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
			buttonTool74.SharedProps.AppearancesSmall.Appearance = appearance46;
			buttonTool74.SharedProps.Caption = "dentri&Xlink";
			buttonTool74.SharedProps.Category = "Switch To";
			buttonTool74.SharedProps.CustomizerCaption = "pelneRolink";
			appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
			buttonTool75.SharedProps.AppearancesLarge.Appearance = appearance47;
			appearance48.Image = ((object)(resources.GetObject("appearance48.Image")));
			buttonTool75.SharedProps.AppearancesSmall.Appearance = appearance48;
			buttonTool75.SharedProps.Caption = "Quic&k Letters...";
			buttonTool75.SharedProps.Category = "Switch To";
			buttonTool75.SharedProps.CustomizerCaption = "Quick Letters";
			appearance49.Image = ((object)(resources.GetObject("appearance49.Image")));
			buttonTool76.SharedProps.AppearancesLarge.Appearance = appearance49;
			appearance50.Image = ((object)(resources.GetObject("appearance50.Image")));
			buttonTool76.SharedProps.AppearancesSmall.Appearance = appearance50;
			buttonTool76.SharedProps.Caption = "Quick La&bels...";
			buttonTool76.SharedProps.Category = "Switch To";
			buttonTool76.SharedProps.CustomizerCaption = "Quick Labels";
			appearance51.Image = ((object)(resources.GetObject("appearance51.Image")));
			buttonTool77.SharedProps.AppearancesLarge.Appearance = appearance51;
			appearance52.Image = ((object)(resources.GetObject("appearance52.Image")));
			buttonTool77.SharedProps.AppearancesSmall.Appearance = appearance52;
			buttonTool77.SharedProps.Caption = "Co&ntinuing Care";
			buttonTool77.SharedProps.Category = "Switch To";
			buttonTool77.SharedProps.CustomizerCaption = "Continuing Care";
			appearance53.Image = ((object)(resources.GetObject("appearance53.Image")));
			buttonTool78.SharedProps.AppearancesLarge.Appearance = appearance53;
			appearance54.Image = ((object)(resources.GetObject("appearance54.Image")));
			buttonTool78.SharedProps.AppearancesSmall.Appearance = appearance54;
			buttonTool78.SharedProps.Caption = "Send Messa&ge";
			buttonTool78.SharedProps.Category = "Switch To";
			buttonTool78.SharedProps.CustomizerCaption = "Send Message";
			appearance55.Image = ((object)(resources.GetObject("appearance55.Image")));
			buttonTool79.SharedProps.AppearancesLarge.Appearance = appearance55;
			appearance56.Image = ((object)(resources.GetObject("appearance56.Image")));
			buttonTool79.SharedProps.AppearancesSmall.Appearance = appearance56;
			buttonTool79.SharedProps.Caption = "&Questionnaires...";
			buttonTool79.SharedProps.Category = "Switch To";
			buttonTool79.SharedProps.CustomizerCaption = "Questionnaires";
			appearance57.Image = ((object)(resources.GetObject("appearance57.Image")));
			buttonTool80.SharedProps.AppearancesLarge.Appearance = appearance57;
			appearance58.Image = ((object)(resources.GetObject("appearance58.Image")));
			buttonTool80.SharedProps.AppearancesSmall.Appearance = appearance58;
			buttonTool80.SharedProps.Caption = "&Prescriptions...";
			buttonTool80.SharedProps.Category = "Switch To";
			buttonTool80.SharedProps.CustomizerCaption = "Prescriptions";
			appearance59.Image = ((object)(resources.GetObject("appearance59.Image")));
			buttonTool81.SharedProps.AppearancesLarge.Appearance = appearance59;
			appearance60.Image = ((object)(resources.GetObject("appearance60.Image")));
			buttonTool81.SharedProps.AppearancesSmall.Appearance = appearance60;
			buttonTool81.SharedProps.Caption = "Office &Journal";
			buttonTool81.SharedProps.Category = "Switch To";
			buttonTool81.SharedProps.CustomizerCaption = "Office Journal";
			appearance61.Image = ((object)(resources.GetObject("appearance61.Image")));
			buttonTool82.SharedProps.AppearancesLarge.Appearance = appearance61;
			appearance62.Image = ((object)(resources.GetObject("appearance62.Image")));
			buttonTool82.SharedProps.AppearancesSmall.Appearance = appearance62;
			buttonTool82.SharedProps.Caption = "&Document Center";
			buttonTool82.SharedProps.Category = "Switch To";
			buttonTool82.SharedProps.CustomizerCaption = "Document Center";
			appearance63.Image = ((object)(resources.GetObject("appearance63.Image")));
			buttonTool83.SharedProps.AppearancesLarge.Appearance = appearance63;
			appearance64.Image = ((object)(resources.GetObject("appearance64.Image")));
			buttonTool83.SharedProps.AppearancesSmall.Appearance = appearance64;
			buttonTool83.SharedProps.Caption = "&Treatment Manager";
			buttonTool83.SharedProps.Category = "Switch To";
			buttonTool83.SharedProps.CustomizerCaption = "Treatment Manager";
			appearance65.Image = ((object)(resources.GetObject("appearance65.Image")));
			buttonTool84.SharedProps.AppearancesLarge.Appearance = appearance65;
			appearance66.Image = ((object)(resources.GetObject("appearance66.Image")));
			buttonTool84.SharedProps.AppearancesSmall.Appearance = appearance66;
			buttonTool84.SharedProps.Caption = "Lab Ca&se Manager";
			buttonTool84.SharedProps.Category = "Switch To";
			buttonTool84.SharedProps.CustomizerCaption = "Lab Case Manager";
			buttonTool85.SharedProps.Caption = "Arrange Columns. . .";
			buttonTool85.SharedProps.Category = "View";
			stateButtonTool34.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool34.SharedProps.Caption = "&Other Fee";
			stateButtonTool34.SharedProps.Category = "View";
			stateButtonTool34.SharedProps.CustomizerCaption = "Other Fee Column";
			appearance67.BackColor = System.Drawing.Color.White;
			appearance67.BorderColor = System.Drawing.Color.Black;
			appearance67.BorderColor3DBase = System.Drawing.Color.Silver;
			appearance67.FontData.Name = "Trebuchet MS";
			appearance67.TextHAlignAsString = "Left";
			labelTool2.SharedProps.AppearancesLarge.AppearanceOnToolbar = appearance67;
			appearance68.BackColor = System.Drawing.Color.White;
			appearance68.BorderColor = System.Drawing.Color.Black;
			appearance68.BorderColor3DBase = System.Drawing.Color.Silver;
			appearance68.TextHAlignAsString = "Left";
			labelTool2.SharedProps.AppearancesSmall.Appearance = appearance68;
			appearance69.BackColor = System.Drawing.Color.White;
			appearance69.BorderColor = System.Drawing.Color.Black;
			appearance69.BorderColor3DBase = System.Drawing.Color.Silver;
			appearance69.FontData.Name = "Trebuchet MS";
			appearance69.FontData.SizeInPoints = 0F;
			appearance69.TextHAlignAsString = "Left";
			labelTool2.SharedProps.AppearancesSmall.AppearanceOnToolbar = appearance69;
			labelTool2.SharedProps.Caption = "Patient Name";
			labelTool2.SharedProps.Category = "Patient Info";
			labelTool2.SharedProps.CustomizerCaption = "Patient Name";
			labelTool2.SharedProps.MaxWidth = 200;
			labelTool2.SharedProps.MinWidth = 200;
			labelTool2.SharedProps.ToolTipText = "Patient Name";
			labelTool2.SharedProps.Width = 200;
			stateButtonTool35.Checked = true;
			stateButtonTool35.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool35.SharedProps.Caption = "De&scription";
			stateButtonTool35.SharedProps.Category = "View";
			stateButtonTool35.SharedProps.CustomizerCaption = "Description Column";
			appearance70.Image = ((object)(resources.GetObject("appearance70.Image")));
			buttonTool86.SharedProps.AppearancesLarge.Appearance = appearance70;
			appearance71.Image = ((object)(resources.GetObject("appearance71.Image")));
			buttonTool86.SharedProps.AppearancesSmall.Appearance = appearance71;
			buttonTool86.SharedProps.Caption = "Patient &Chart";
			buttonTool86.SharedProps.Category = "Switch To";
			buttonTool86.SharedProps.CustomizerCaption = "Patient Chart";
			buttonTool86.SharedProps.ToolTipText = "Patient Chart";
			buttonTool87.SharedProps.Caption = "&About Pelnero...";
			buttonTool87.SharedProps.Category = "Help";
			buttonTool87.SharedProps.CustomizerCaption = "About Pelnero";
			buttonTool88.SharedProps.Caption = "Se&lect All Columns";
			buttonTool88.SharedProps.Category = "View";
			buttonTool88.SharedProps.CustomizerCaption = "Select All Columns";
			buttonTool89.SharedProps.Caption = "Select Ot&her Fee. . .";
			buttonTool89.SharedProps.Category = "View";
			buttonTool89.SharedProps.CustomizerCaption = "Select Other Fee";
			buttonTool90.SharedProps.Caption = "&Needed";
			buttonTool90.SharedProps.Category = "Edit";
			buttonTool90.SharedProps.CustomizerCaption = "Pre-Treat Est Needed";
			buttonTool91.SharedProps.Caption = "&Clear";
			buttonTool91.SharedProps.Category = "Edit";
			buttonTool91.SharedProps.CustomizerCaption = "Clear Pre-Treat Est";
			appearance72.Image = ((object)(resources.GetObject("appearance72.Image")));
			buttonTool92.SharedProps.AppearancesLarge.Appearance = appearance72;
			appearance73.Image = ((object)(resources.GetObject("appearance73.Image")));
			buttonTool92.SharedProps.AppearancesSmall.Appearance = appearance73;
			buttonTool92.SharedProps.Caption = "&Presenter";
			buttonTool92.SharedProps.Category = "Switch To";
			buttonTool92.SharedProps.CustomizerCaption = "Presenter";
			buttonTool92.SharedProps.ToolTipText = "Presenter";
			appearance74.Image = ((object)(resources.GetObject("appearance74.Image")));
			buttonTool93.SharedProps.AppearancesLarge.Appearance = appearance74;
			appearance75.Image = ((object)(resources.GetObject("appearance75.Image")));
			buttonTool93.SharedProps.AppearancesSmall.Appearance = appearance75;
			buttonTool93.SharedProps.Caption = "Other &Appointments...";
			buttonTool93.SharedProps.Category = "View";
			buttonTool93.SharedProps.CustomizerCaption = "Other Appointments";
			popupMenuTool23.SharedProps.Caption = "S&witch To";
			popupMenuTool23.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool94,
																								buttonTool95,
																								buttonTool96,
																								buttonTool97,
																								buttonTool98,
																								buttonTool99,
																								buttonTool100,
																								buttonTool101,
																								buttonTool102,
																								buttonTool103,
																								buttonTool104,
																								buttonTool105,
																								buttonTool106,
																								buttonTool107,
																								buttonTool108,
																								buttonTool109,
																								buttonTool110,
																								buttonTool111,
																								buttonTool112,
																								buttonTool113});
			buttonTool114.SharedProps.Caption = "Procedure &Information...";
			buttonTool114.SharedProps.Category = "View";
			buttonTool114.SharedProps.CustomizerCaption = "Procedure Information";
			appearance76.Image = ((object)(resources.GetObject("appearance76.Image")));
			buttonTool115.SharedProps.AppearancesSmall.Appearance = appearance76;
			buttonTool115.SharedProps.Caption = "&Copy Case Detail to Clipboard";
			buttonTool115.SharedProps.Category = "Edit";
			stateButtonTool36.OptionSetKey = "TxPanesDisplay";
			appearance77.Image = ((object)(resources.GetObject("appearance77.Image")));
			stateButtonTool36.SharedProps.AppearancesLarge.Appearance = appearance77;
			appearance78.Image = ((object)(resources.GetObject("appearance78.Image")));
			stateButtonTool36.SharedProps.AppearancesSmall.Appearance = appearance78;
			stateButtonTool36.SharedProps.Caption = "View Patient Chart Only";
			stateButtonTool36.SharedProps.Category = "View";
			stateButtonTool36.SharedProps.CustomizerCaption = "Patient Chart Only";
			stateButtonTool36.Tag = "SaveMenuItemButtonState";
			stateButtonTool37.OptionSetKey = "TxPanesDisplay";
			appearance79.Image = ((object)(resources.GetObject("appearance79.Image")));
			stateButtonTool37.SharedProps.AppearancesLarge.Appearance = appearance79;
			appearance80.Image = ((object)(resources.GetObject("appearance80.Image")));
			stateButtonTool37.SharedProps.AppearancesSmall.Appearance = appearance80;
			stateButtonTool37.SharedProps.Caption = "View Case Detail with Patient Chart";
			stateButtonTool37.SharedProps.Category = "View";
			stateButtonTool37.SharedProps.CustomizerCaption = "Case Detail with Patient Chart";
			stateButtonTool37.Tag = "SaveMenuItemButtonState";
			stateButtonTool38.Checked = true;
			stateButtonTool38.OptionSetKey = "TxChartView";
			appearance81.Image = ((object)(resources.GetObject("appearance81.Image")));
			stateButtonTool38.SharedProps.AppearancesLarge.Appearance = appearance81;
			appearance82.Image = ((object)(resources.GetObject("appearance82.Image")));
			stateButtonTool38.SharedProps.AppearancesSmall.Appearance = appearance82;
			stateButtonTool38.SharedProps.Caption = "Patient Chart (Charting View)";
			stateButtonTool38.SharedProps.Category = "View";
			stateButtonTool38.SharedProps.CustomizerCaption = "Patient Chart (Charting View)";
			stateButtonTool39.OptionSetKey = "TxChartView";
			appearance83.Image = ((object)(resources.GetObject("appearance83.Image")));
			stateButtonTool39.SharedProps.AppearancesLarge.Appearance = appearance83;
			appearance84.Image = ((object)(resources.GetObject("appearance84.Image")));
			stateButtonTool39.SharedProps.AppearancesSmall.Appearance = appearance84;
			stateButtonTool39.SharedProps.Caption = "Patient Chart (Arch View)";
			stateButtonTool39.SharedProps.Category = "View";
			stateButtonTool39.SharedProps.CustomizerCaption = "Patient Chart (Arch View)";
			stateButtonTool40.OptionSetKey = "TxChartView";
			appearance85.Image = ((object)(resources.GetObject("appearance85.Image")));
			stateButtonTool40.SharedProps.AppearancesLarge.Appearance = appearance85;
			appearance86.Image = ((object)(resources.GetObject("appearance86.Image")));
			stateButtonTool40.SharedProps.AppearancesSmall.Appearance = appearance86;
			stateButtonTool40.SharedProps.Caption = "Patient Chart (Model View)";
			stateButtonTool40.SharedProps.Category = "View";
			stateButtonTool40.SharedProps.CustomizerCaption = "Patient Chart (Model View)";
			popupMenuTool24.SharedProps.Caption = "&Options";
			popupMenuTool24.SharedProps.Category = "Menus";
			stateButtonTool41.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popupMenuTool24.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool116,
																								buttonTool117,
																								stateButtonTool41});
			popupMenuTool25.SharedProps.Caption = "Insurance";
			popupMenuTool25.SharedProps.Category = "Menus";
			stateButtonTool42.InstanceProps.IsFirstInGroup = true;
			stateButtonTool42.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool118,
																								buttonTool119,
																								buttonTool120,
																								stateButtonTool42});
			buttonTool121.SharedProps.Caption = "Support  &Knowledgebase...";
			buttonTool121.SharedProps.Category = "Help";
			buttonTool122.SharedProps.Caption = "On-Demand &Training...";
			buttonTool122.SharedProps.Category = "Help";
			buttonTool123.SharedProps.Caption = "Enhancement &Request...";
			buttonTool123.SharedProps.Category = "Help";
			stateButtonTool43.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			stateButtonTool43.SharedProps.Caption = "Use &Simple Select Patient";
			stateButtonTool43.SharedProps.Category = "Menus";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										   popupMenuTool9,
																										   buttonTool37,
																										   buttonTool38,
																										   buttonTool39,
																										   popupMenuTool12,
																										   popupMenuTool15,
																										   popupMenuTool16,
																										   buttonTool49,
																										   popupMenuTool17,
																										   buttonTool52,
																										   buttonTool53,
																										   buttonTool54,
																										   buttonTool55,
																										   stateButtonTool4,
																										   stateButtonTool5,
																										   stateButtonTool6,
																										   stateButtonTool7,
																										   stateButtonTool8,
																										   stateButtonTool9,
																										   popupMenuTool19,
																										   stateButtonTool13,
																										   stateButtonTool14,
																										   stateButtonTool15,
																										   stateButtonTool16,
																										   stateButtonTool17,
																										   stateButtonTool18,
																										   stateButtonTool19,
																										   stateButtonTool20,
																										   popupMenuTool20,
																										   stateButtonTool21,
																										   stateButtonTool22,
																										   stateButtonTool23,
																										   stateButtonTool24,
																										   popupMenuTool21,
																										   stateButtonTool30,
																										   stateButtonTool31,
																										   stateButtonTool32,
																										   stateButtonTool33,
																										   buttonTool56,
																										   buttonTool57,
																										   popupMenuTool22,
																										   buttonTool61,
																										   buttonTool62,
																										   buttonTool63,
																										   buttonTool64,
																										   buttonTool65,
																										   buttonTool66,
																										   buttonTool67,
																										   buttonTool68,
																										   buttonTool69,
																										   buttonTool70,
																										   buttonTool71,
																										   buttonTool72,
																										   buttonTool73,
																										   buttonTool74,
																										   buttonTool75,
																										   buttonTool76,
																										   buttonTool77,
																										   buttonTool78,
																										   buttonTool79,
																										   buttonTool80,
																										   buttonTool81,
																										   buttonTool82,
																										   buttonTool83,
																										   buttonTool84,
																										   buttonTool85,
																										   stateButtonTool34,
																										   labelTool2,
																										   stateButtonTool35,
																										   buttonTool86,
																										   buttonTool87,
																										   buttonTool88,
																										   buttonTool89,
																										   buttonTool90,
																										   buttonTool91,
																										   buttonTool92,
																										   buttonTool93,
																										   popupMenuTool23,
																										   buttonTool114,
																										   buttonTool115,
																										   stateButtonTool36,
																										   stateButtonTool37,
																										   stateButtonTool38,
																										   stateButtonTool39,
																										   stateButtonTool40,
																										   popupMenuTool24,
																										   popupMenuTool25,
																										   buttonTool121,
																										   buttonTool122,
																										   buttonTool123,
																										   stateButtonTool43});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
			// 
			// _TxPlannerForm_Toolbars_Dock_Area_Right
			// 
			this._TxPlannerForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TxPlannerForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TxPlannerForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._TxPlannerForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TxPlannerForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(928, 88);
			this._TxPlannerForm_Toolbars_Dock_Area_Right.Name = "_TxPlannerForm_Toolbars_Dock_Area_Right";
			this._TxPlannerForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 503);
			this._TxPlannerForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _TxPlannerForm_Toolbars_Dock_Area_Top
			// 
			this._TxPlannerForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TxPlannerForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TxPlannerForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._TxPlannerForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TxPlannerForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._TxPlannerForm_Toolbars_Dock_Area_Top.Name = "_TxPlannerForm_Toolbars_Dock_Area_Top";
			this._TxPlannerForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(928, 88);
			this._TxPlannerForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _TxPlannerForm_Toolbars_Dock_Area_Bottom
			// 
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 591);
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Name = "_TxPlannerForm_Toolbars_Dock_Area_Bottom";
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(928, 0);
			this._TxPlannerForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// TxPlannerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(928, 591);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.TxPlannerForm_Fill_Panel,
																		  this._TxPlannerForm_Toolbars_Dock_Area_Left,
																		  this._TxPlannerForm_Toolbars_Dock_Area_Right,
																		  this._TxPlannerForm_Toolbars_Dock_Area_Top,
																		  this._TxPlannerForm_Toolbars_Dock_Area_Bottom});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TxPlannerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = FORM_DISPLAY_TEXT;
			this.Load += new System.EventHandler(this.TxPlannerForm_Load);
			this.Closed += new System.EventHandler(this.TxPlannerForm_Closed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TxPlannerForm_FormClosing);
			this.TxPlannerForm_Fill_Panel.ResumeLayout(false);
			this.panelBC.ResumeLayout(false);
			this.panelC.ResumeLayout(false);
			this.panelB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
