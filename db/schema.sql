-- The tables of the record classes in Rallato.dll, each named and laid out as its TableMapping,
-- ColumnMapping, KeyColumn and AutoNumber attributes say (a comment names the classes). Table
-- names are matched without regard to case (the server runs with lower_case_table_names=1), so
-- INS_DAT is Ins_dat. db/start loads this file, which recreates every table empty.

-- AddressRecord, SearchPatientPhoneRecord; SelectPatientRecord (as ADDRESS_DAT)
DROP TABLE IF EXISTS `Address_dat`;
CREATE TABLE `Address_dat` (
	`AddressId` INT NOT NULL AUTO_INCREMENT,
	`Street` VARCHAR(255),
	`City` VARCHAR(255),
	`Country` VARCHAR(255),
	`Ext` VARCHAR(255),
	`PtrCount` SMALLINT,
	`State` VARCHAR(255),
	`Zip` VARCHAR(255),
	`Street2` VARCHAR(255),
	`Phone` VARCHAR(255),
	PRIMARY KEY (`AddressId`)
);

-- AgingRecord
DROP TABLE IF EXISTS `Aging_dat`;
CREATE TABLE `Aging_dat` (
	`GuaratorId` INT NOT NULL,
	`Aging0to30` DECIMAL(19,4),
	`Aging31to60` DECIMAL(19,4),
	`Aging61to90` DECIMAL(19,4),
	`Aging91plus` DECIMAL(19,4),
	`AgingDate` DATETIME,
	`LastPayDate` DATETIME,
	`LastPayAmount` DECIMAL(19,4),
	`LastInsurancePayDate` DATETIME,
	`LastInsurancePayAmt` DECIMAL(19,4),
	`LastBillingDate` DATETIME,
	`BillingType` SMALLINT,
	PRIMARY KEY (`GuaratorId`)
);

-- ApptRecord
DROP TABLE IF EXISTS `Appt_dat`;
CREATE TABLE `Appt_dat` (
	`LabCaseAppt` TINYINT(1),
	`AppointmentId` INT NOT NULL AUTO_INCREMENT,
	`PatientName` VARCHAR(255),
	`Phone` VARCHAR(255),
	`Date` DATETIME,
	`ProviderId` VARCHAR(255),
	`PatientId` INT,
	`Time` TIME,
	`NewPatAddressId` INT,
	PRIMARY KEY (`AppointmentId`)
);

-- BalInitRecord
DROP TABLE IF EXISTS `BalInit_dat`;
CREATE TABLE `BalInit_dat` (
	`PatId` INT NOT NULL,
	`GuarId` INT,
	`Date` DATETIME,
	`TotalAmount` DECIMAL(19,4),
	`Balance0` DECIMAL(19,4),
	`Balance30` DECIMAL(19,4),
	`CreateDate` DATETIME,
	PRIMARY KEY (`PatId`)
);

-- ChargesRecord
DROP TABLE IF EXISTS `Charges_dat`;
CREATE TABLE `Charges_dat` (
	`PatientId` INT,
	`ChargesId` INT NOT NULL AUTO_INCREMENT,
	`GuaratorId` INT,
	`Date` DATETIME,
	`Class` SMALLINT,
	`ProviderId` VARCHAR(255),
	`History` TINYINT(1),
	`Amount` DECIMAL(19,4),
	`CreateDate` DATETIME,
	PRIMARY KEY (`ChargesId`)
);

-- ClaimInsuranceCarrierInfoRecord, GuesClaimAndProcedures
DROP TABLE IF EXISTS `Claim_dat`;
CREATE TABLE `Claim_dat` (
	`ClaimId` INT NOT NULL AUTO_INCREMENT,
	`PatId` INT,
	`GuarId` INT,
	`InsPartyId` INT,
	`InsId` INT,
	`Type` SMALLINT,
	`Status` SMALLINT,
	`ClaimInfId` INT,
	`DateOfClaim` DATETIME,
	`TotalBilled` DECIMAL(19,4),
	`TotalReceived` DECIMAL(19,4),
	`InsType` SMALLINT,
	`BenDeduct` SMALLINT,
	`PaidId` INT,
	`PrimClaimId` INT,
	`OInsPartyId` INT,
	`StdDeduct` DECIMAL(19,4),
	`PrvDeduct` DECIMAL(19,4),
	`OthDeduct` DECIMAL(19,4),
	`PrOtherInsId` INT,
	`ScOtherInsId` INT,
	PRIMARY KEY (`ClaimId`)
);

-- ClinicalNoteRecord
DROP TABLE IF EXISTS `ClinicalNotes_dat`;
CREATE TABLE `ClinicalNotes_dat` (
	`Key` INT NOT NULL AUTO_INCREMENT,
	`PatientId` INT,
	`ProviderId` VARCHAR(255),
	`CreateDate` DATETIME,
	`ModifiedDate` DATETIME,
	`SignatureId` INT,
	`Text` TEXT,
	PRIMARY KEY (`Key`)
);

-- ClminfRecord
DROP TABLE IF EXISTS `Clminf_dat`;
CREATE TABLE `Clminf_dat` (
	`ClaimInfId` INT NOT NULL AUTO_INCREMENT,
	`ReferralId` INT,
	`RefIdType` SMALLINT,
	`RefIdNumber` VARCHAR(255),
	PRIMARY KEY (`ClaimInfId`)
);

-- CNPromptRecord
DROP TABLE IF EXISTS `CNPrompt_dat`;
CREATE TABLE `CNPrompt_dat` (
	`Key` INT NOT NULL AUTO_INCREMENT,
	`ImageIndex` SMALLINT,
	`CategoryId` SMALLINT,
	`Position` SMALLINT,
	`Description` VARCHAR(255),
	`XMLText` TEXT,
	PRIMARY KEY (`Key`)
);

-- CNTemplateRecord
DROP TABLE IF EXISTS `CNTemplate_dat`;
CREATE TABLE `CNTemplate_dat` (
	`Key` INT NOT NULL AUTO_INCREMENT,
	`ImageIndex` SMALLINT,
	`CategoryId` SMALLINT,
	`Position` SMALLINT,
	`Description` VARCHAR(255),
	`XMLText` TEXT,
	PRIMARY KEY (`Key`)
);

-- ConsentFormRecord
DROP TABLE IF EXISTS `Consent_dat`;
CREATE TABLE `Consent_dat` (
	`ConsentFormId` INT NOT NULL AUTO_INCREMENT,
	`Active` TINYINT(1),
	`Name` VARCHAR(255),
	`Version` INT,
	`ExcludeProcCode` TINYINT(1),
	`Text` TEXT,
	PRIMARY KEY (`ConsentFormId`)
);

-- DocAttachmentRecord, EmployerAttachmentOJRecord, InsuranceAttachmentOJRecord, ReferralAttachmentOJRecord
DROP TABLE IF EXISTS `DCAttach_dat`;
CREATE TABLE `DCAttach_dat` (
	`AttachId` INT NOT NULL AUTO_INCREMENT,
	`DocId` INT,
	`EAttachType` INT,
	`EAttachId` INT,
	`ModifiedDate` DATETIME,
	`SignatureId` INT,
	PRIMARY KEY (`AttachId`)
);

-- DefBillingTypeRecord
DROP TABLE IF EXISTS `DefBillingType_dat`;
CREATE TABLE `DefBillingType_dat` (
	`DefId` SMALLINT NOT NULL AUTO_INCREMENT,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- CNCategoryRecord
DROP TABLE IF EXISTS `DefClinicalTempCat_dat`;
CREATE TABLE `DefClinicalTempCat_dat` (
	`Id` SMALLINT NOT NULL,
	`ImageIndex` SMALLINT,
	`Position` SMALLINT,
	`Description` VARCHAR(255),
	PRIMARY KEY (`Id`)
);

-- DiagonsisCategoryRecord
DROP TABLE IF EXISTS `DefDiagonsis_dat`;
CREATE TABLE `DefDiagonsis_dat` (
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- DefPatEdCatRecord
DROP TABLE IF EXISTS `DefPatEdCat_dat`;
CREATE TABLE `DefPatEdCat_dat` (
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- ReferralSpecialtyRecord
DROP TABLE IF EXISTS `DefReferralSpec_dat`;
CREATE TABLE `DefReferralSpec_dat` (
	`DefId` SMALLINT NOT NULL,
	`X12Code` VARCHAR(255),
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- TxFinanceDescriptionRecord
DROP TABLE IF EXISTS `DefTxFinanceDesc_dat`;
CREATE TABLE `DefTxFinanceDesc_dat` (
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- TxTemplateNameRecord
DROP TABLE IF EXISTS `DefTxTemplateName_dat`;
CREATE TABLE `DefTxTemplateName_dat` (
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- DefRecord
DROP TABLE IF EXISTS `Def_dat`;
CREATE TABLE `Def_dat` (
	`Type` SMALLINT NOT NULL,
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`Type`, `DefId`)
);

-- DiagnosticLogRecord
DROP TABLE IF EXISTS `Diag_Log_dat`;
CREATE TABLE `Diag_Log_dat` (
	`ProcId` INT NOT NULL,
	`ClaimId` INT,
	`PatId` INT,
	`Codes1` VARCHAR(255),
	`Codes2` VARCHAR(255),
	`Codes3` VARCHAR(255),
	`Codes4` VARCHAR(255),
	`Codes5` VARCHAR(255),
	`Codes6` VARCHAR(255),
	`Codes7` VARCHAR(255),
	`Codes8` VARCHAR(255),
	PRIMARY KEY (`ProcId`)
);

-- DiagCrossCodeRecord
DROP TABLE IF EXISTS `Diag_X_dat`;
CREATE TABLE `Diag_X_dat` (
	`CodeId` INT NOT NULL AUTO_INCREMENT,
	`ADACode` VARCHAR(255),
	`DiagCode` VARCHAR(255),
	`Flag` SMALLINT,
	PRIMARY KEY (`CodeId`)
);

-- ElectronicAttachmentRecord
DROP TABLE IF EXISTS `EAttach_dat`;
CREATE TABLE `EAttach_dat` (
	`Id` INT NOT NULL AUTO_INCREMENT,
	`EntityId` INT,
	`AttachedSource` INT,
	`Type` INT,
	`DocumentId` INT,
	`AttachmentDate` DATETIME,
	`Path_CNumber` VARCHAR(255),
	`DefType` SMALLINT,
	`DefId` SMALLINT,
	PRIMARY KEY (`Id`)
);

-- read by EmployerAttachmentOJRecord
DROP TABLE IF EXISTS `EMP_DAT`;
CREATE TABLE `EMP_DAT` (
	`EmpId` INT NOT NULL,
	`Name` VARCHAR(255),
	PRIMARY KEY (`EmpId`)
);

-- FeeScheduleNamesRecord, FeeSchedNamesRecord
DROP TABLE IF EXISTS `FeeSchedNames_dat`;
CREATE TABLE `FeeSchedNames_dat` (
	`FeeScheduleId` SMALLINT NOT NULL,
	`Name` VARCHAR(255),
	PRIMARY KEY (`FeeScheduleId`)
);

-- FeeschedRecord, FeeScheduleRecord
DROP TABLE IF EXISTS `Feesched_dat`;
CREATE TABLE `Feesched_dat` (
	`ProcCodeId` INT NOT NULL,
	`FeeSchedId` SMALLINT NOT NULL,
	`Amt` DECIMAL(19,4),
	`Amt2` DECIMAL(19,4),
	PRIMARY KEY (`ProcCodeId`, `FeeSchedId`)
);

-- Gues_da2Record
DROP TABLE IF EXISTS `Gues_da2_dat`;
CREATE TABLE `Gues_da2_dat` (
	`InsId` INT,
	`ADACode` VARCHAR(255),
	`Amount` DECIMAL(19,4),
	`Percent` SMALLINT
);

-- InsPaymentRecord
DROP TABLE IF EXISTS `InsPayment_dat`;
CREATE TABLE `InsPayment_dat` (
	`PatId` INT,
	`PaymentId` INT NOT NULL AUTO_INCREMENT,
	`GuarId` INT,
	`InsPayType` SMALLINT,
	`Date` DATETIME,
	`FamilyLink` INT,
	`Amount` DECIMAL(19,4),
	`EasyPayTransId` INT,
	`ClaimId` INT,
	`ProviderId` VARCHAR(255),
	`History` TINYINT(1),
	`CreateDate` DATETIME,
	`CheckNum` VARCHAR(255),
	`BankNumber` VARCHAR(255),
	PRIMARY KEY (`PaymentId`)
);

-- InsTab2Record
DROP TABLE IF EXISTS `InsTab2_dat`;
CREATE TABLE `InsTab2_dat` (
	`InsTabId` INT NOT NULL,
	`BegProc` VARCHAR(255) NOT NULL,
	`EndProc` VARCHAR(255),
	`CoPayment` DECIMAL(19,4),
	`PercentPay` SMALLINT,
	`PreAuthReq` SMALLINT,
	`Name` VARCHAR(255),
	`CutOffAge` SMALLINT,
	`DeductibleType` SMALLINT,
	PRIMARY KEY (`InsTabId`, `BegProc`)
);

-- InsuredRecord
DROP TABLE IF EXISTS `Insured_dat`;
CREATE TABLE `Insured_dat` (
	`InsuredId` INT NOT NULL,
	`InsPlanId` INT,
	`InsPartyId` INT,
	`IdNum` VARCHAR(255),
	`IdNum2` VARCHAR(255),
	`FamilyBenefits` DECIMAL(19,4),
	`Ins` SMALLINT,
	`FamStdDeductMet` DECIMAL(19,4),
	`FamPrvDeductMet` DECIMAL(19,4),
	`FamOthDeductMet` DECIMAL(19,4),
	`FamBenefitsLastYr` DECIMAL(19,4),
	`FamStdDeductLastYr` DECIMAL(19,4),
	`FamPrvDeductLastYr` DECIMAL(19,4),
	`FamOthDeductLastYr` DECIMAL(19,4),
	PRIMARY KEY (`InsuredId`)
);

-- InsCarrierRecord (both), InsuranceAttachmentOJRecord (as INS_DAT)
DROP TABLE IF EXISTS `Ins_dat`;
CREATE TABLE `Ins_dat` (
	`InsId` INT NOT NULL AUTO_INCREMENT,
	`InsCoName` VARCHAR(255),
	`EmpId` INT,
	`GroupName` VARCHAR(255),
	`Street` VARCHAR(255),
	`City` VARCHAR(255),
	`Country` VARCHAR(255),
	`Ext` VARCHAR(255),
	`Contact` VARCHAR(255),
	`InitialADACodeChar` VARCHAR(255),
	`GroupNum` VARCHAR(255),
	`UnionNum` VARCHAR(255),
	`RenewMonth` SMALLINT,
	`ClaimFormat` SMALLINT,
	`ElecFormat` SMALLINT,
	`AltProcCodeId` SMALLINT,
	`FeeSchType` SMALLINT,
	`LastUpdate` DATETIME,
	`MaxCovPerson` DECIMAL(19,4),
	`MaxCovFamily` DECIMAL(19,4),
	`InsTableId` INT,
	`TimeLimit` SMALLINT,
	`SourceOfPayment` SMALLINT,
	`XRay` SMALLINT,
	`InsCov` SMALLINT,
	`SecInsCov` SMALLINT,
	`State` VARCHAR(255),
	`Zip` VARCHAR(255),
	`Phone` VARCHAR(255),
	`Street2` VARCHAR(255),
	`FeeSchedule` INT,
	`InsType` SMALLINT,
	`CarrierIdNum` VARCHAR(255),
	`SecNum` VARCHAR(255),
	`UCR` INT,
	`TrojanNum` VARCHAR(255),
	`PayerId` VARCHAR(255),
	`InsFlag` SMALLINT,
	`StdDedPerson` DECIMAL(19,4),
	`PrvDedPerson` DECIMAL(19,4),
	`OthDedPerson` DECIMAL(19,4),
	`StdDedPersonLT` DECIMAL(19,4),
	`PrvDedPersonLT` DECIMAL(19,4),
	`OthDedLT` DECIMAL(19,4),
	`StdDedFamily` DECIMAL(19,4),
	`PrvDedFamily` DECIMAL(19,4),
	`OthDedFamily` DECIMAL(19,4),
	`ClaimType` SMALLINT,
	`HMOCode` VARCHAR(255),
	`DBI` TINYINT(1),
	`DiagPrint` SMALLINT,
	`NationalPlanId` VARCHAR(255),
	`DNIGPN` SMALLINT,
	PRIMARY KEY (`InsId`)
);

-- LatePaymentRecord
DROP TABLE IF EXISTS `LatePayment_dat`;
CREATE TABLE `LatePayment_dat` (
	`PatId` INT,
	`PaymentId` INT NOT NULL AUTO_INCREMENT,
	`GuarId` INT,
	`Date` DATETIME,
	`FamilyLink` INT,
	`Amount` DECIMAL(19,4),
	`CreateDate` DATETIME,
	PRIMARY KEY (`PaymentId`)
);

-- ChartNotationRecord
DROP TABLE IF EXISTS `NotesAnnotationTable_dat`;
CREATE TABLE `NotesAnnotationTable_dat` (
	`NoteID` INT NOT NULL,
	`Text` MEDIUMBLOB,
	PRIMARY KEY (`NoteID`)
);

-- ConsentAddInfoNoteRecord
DROP TABLE IF EXISTS `NotesConAddInfoTable_dat`;
CREATE TABLE `NotesConAddInfoTable_dat` (
	`NoteId` INT NOT NULL,
	`Text` TEXT,
	PRIMARY KEY (`NoteId`)
);

-- InsCarrierNoteRecord
DROP TABLE IF EXISTS `NotesInsuranceTable_dat`;
CREATE TABLE `NotesInsuranceTable_dat` (
	`NoteId` INT NOT NULL,
	`Text` TEXT,
	PRIMARY KEY (`NoteId`)
);

-- NotesPerioRecord
DROP TABLE IF EXISTS `NotesPerio_dat`;
CREATE TABLE `NotesPerio_dat` (
	`NoteID` INT NOT NULL,
	`Date` DATETIME NOT NULL,
	`Text` TEXT,
	PRIMARY KEY (`NoteID`, `Date`)
);

-- NotesTxCaseRecord
DROP TABLE IF EXISTS `NotesTxCase_dat`;
CREATE TABLE `NotesTxCase_dat` (
	`NoteID` INT NOT NULL,
	`Text` TEXT,
	PRIMARY KEY (`NoteID`)
);

-- NotesTxTemplateRecord
DROP TABLE IF EXISTS `NotesTxTemplate_dat`;
CREATE TABLE `NotesTxTemplate_dat` (
	`NoteID` INT NOT NULL,
	`Text` TEXT,
	PRIMARY KEY (`NoteID`)
);

-- Paint2dRecord
DROP TABLE IF EXISTS `PaintX_dat`;
CREATE TABLE `PaintX_dat` (
	`ToothImageId` SMALLINT NOT NULL,
	`PaintId` SMALLINT NOT NULL,
	`SurfacesBitMask` SMALLINT NOT NULL,
	`CmdCount` SMALLINT,
	`DataSize` SMALLINT,
	`Data` MEDIUMBLOB,
	PRIMARY KEY (`ToothImageId`, `PaintId`, `SurfacesBitMask`)
);

-- PatientRecord, SmallPatientRecord, SelectPatientRecord, PatRecord (Guestimate)
DROP TABLE IF EXISTS `PAT_DAT`;
CREATE TABLE `PAT_DAT` (
	`PatId` INT NOT NULL AUTO_INCREMENT,
	`FirstName` VARCHAR(255),
	`LastName` VARCHAR(255),
	`MI` VARCHAR(255),
	`PrefName` VARCHAR(255),
	`Status` SMALLINT,
	`AddressId` INT,
	`GuarID` INT,
	`ChartNum` VARCHAR(255),
	`BirthDate` DATETIME,
	`SSN` VARCHAR(255),
	`ProvID1` VARCHAR(255),
	`IsHeadOfHouse` TINYINT(1),
	`PrimInsuredId` INT,
	`SecInsuredId` INT,
	`Title` VARCHAR(255),
	`ProvID2` VARCHAR(255),
	`PrimMedInsuredId` INT,
	`SecMedInsuredId` INT,
	`PrivacyFlags` SMALLINT,
	`FeeSchedule` INT,
	`MedAlertMask` BIGINT,
	`PatientAlert` SMALLINT,
	`ClaimInfoId` INT,
	PRIMARY KEY (`PatId`)
);

-- PaymentRecord, SearchPaymentRecord
DROP TABLE IF EXISTS `Payment_dat`;
CREATE TABLE `Payment_dat` (
	`PatId` INT,
	`PaymentId` INT NOT NULL AUTO_INCREMENT,
	`GuarId` INT,
	`Date` DATETIME,
	`FamilyLink` INT,
	`EasyPayTransId` INT,
	`OrderX` SMALLINT,
	`ProviderId` VARCHAR(255),
	`History` TINYINT(1),
	`Amount` DECIMAL(19,4),
	`CreateDate` DATETIME,
	`CheckNum` VARCHAR(255),
	`BankNumber` VARCHAR(255),
	`PaymentFlags` DATETIME,
	`LabFee2` DECIMAL(19,4),
	`CDALabCode2` VARCHAR(255),
	`DefPayId` SMALLINT,
	PRIMARY KEY (`PaymentId`)
);

-- PELinkRecord
DROP TABLE IF EXISTS `PELink_dat`;
CREATE TABLE `PELink_dat` (
	`ProcId` INT NOT NULL,
	`TopicId` INT NOT NULL,
	PRIMARY KEY (`ProcId`, `TopicId`)
);

-- PerioRecord
DROP TABLE IF EXISTS `PeroMouth_dat`;
CREATE TABLE `PeroMouth_dat` (
	`PatientId` INT NOT NULL,
	`Date` DATETIME NOT NULL,
	`ProviderId` VARCHAR(255),
	`CaseType` SMALLINT,
	`PatientStatus` SMALLINT,
	`PerioStatus` SMALLINT,
	`Notes` MEDIUMBLOB,
	`ExamData` MEDIUMBLOB,
	PRIMARY KEY (`PatientId`, `Date`)
);

-- PETopicRecord
DROP TABLE IF EXISTS `PETopic_dat`;
CREATE TABLE `PETopic_dat` (
	`TopicId` INT NOT NULL AUTO_INCREMENT,
	`CategoryId` SMALLINT,
	`Title` VARCHAR(255),
	`MultimediaFileName` VARCHAR(255),
	`PrintGraphicFileName` VARCHAR(255),
	`PrintTextFileName` VARCHAR(255),
	PRIMARY KEY (`TopicId`)
);

-- DentitionRecord
DROP TABLE IF EXISTS `PrimPerm_dat`;
CREATE TABLE `PrimPerm_dat` (
	`PatId` INT,
	`PrimPermKey` INT NOT NULL AUTO_INCREMENT,
	`Date` DATETIME,
	`History` TINYINT(1),
	`ToothNumber` SMALLINT,
	PRIMARY KEY (`PrimPermKey`)
);

-- GuesProcedureRecord
DROP TABLE IF EXISTS `Procedure_dat`;
CREATE TABLE `Procedure_dat` (
	`PatId` INT,
	`ProcedureId` INT NOT NULL AUTO_INCREMENT,
	`GuarId` INT,
	`ChartStatus` SMALLINT,
	`AuthStatus` SMALLINT,
	`Date` DATETIME,
	`ProcCodeId` INT,
	`ClaimId` INT,
	`Amount` DECIMAL(19,4),
	`PrPreAuthAmt` DECIMAL(19,4),
	`CreateDate` DATETIME,
	`ScPreAuthDollars` SMALLINT,
	`ScPreAuthCents` SMALLINT,
	`AuthStatus2` SMALLINT,
	`RangeStart` SMALLINT,
	`DonotBillIns` TINYINT(1),
	`TxCaseId` INT,
	`TxCaseVistNumber` SMALLINT,
	`ProviderId` VARCHAR(255),
	`RangeEnd` SMALLINT,
	`Surface` VARCHAR(255),
	`SurfaceFlags` INT,
	`Invalidated` TINYINT(1),
	`TpDate` DATETIME,
	PRIMARY KEY (`ProcedureId`)
);

-- ProcedureCodeRecord; read by GuesProcedureRecord
DROP TABLE IF EXISTS `PROC_CO2_DAT`;
CREATE TABLE `PROC_CO2_DAT` (
	`CodeId` INT NOT NULL,
	`ADACode` VARCHAR(255),
	`Description` VARCHAR(255),
	`LaymanDesc` VARCHAR(255),
	`DoNotBill` TINYINT(1),
	`Category` INT,
	`DiagnosisCode` SMALLINT,
	`RemoveTooth` SMALLINT,
	`PaintId` INT,
	`TreatmentArea` SMALLINT,
	`AdditionalCodesFlag` SMALLINT,
	PRIMARY KEY (`CodeId`)
);

-- RecallTypeRecord
DROP TABLE IF EXISTS `RecallType_dat`;
CREATE TABLE `RecallType_dat` (
	`RecallId` INT NOT NULL,
	`PatientId` INT NOT NULL,
	`Name` VARCHAR(255),
	PRIMARY KEY (`RecallId`, `PatientId`)
);

-- RecallPendingRecord
DROP TABLE IF EXISTS `RECPEND_DAT`;
CREATE TABLE `RECPEND_DAT` (
	`PatientId` INT NOT NULL,
	`RecallId` INT NOT NULL,
	`DueDate` DATETIME,
	PRIMARY KEY (`PatientId`, `RecallId`)
);

-- ReferralActsRec, ReferralActsRecord
DROP TABLE IF EXISTS `RefActs_dat`;
CREATE TABLE `RefActs_dat` (
	`RefActsId` INT NOT NULL AUTO_INCREMENT,
	`ReferralId` INT,
	`PatId` INT,
	`Type` SMALLINT,
	`RefActDate` DATETIME,
	`RefByType` SMALLINT,
	PRIMARY KEY (`RefActsId`)
);

-- TxReferralRecord; ReferralAttachmentOJRecord, ReferralActsRecord (as REFERRAL_DAT)
DROP TABLE IF EXISTS `Referral_dat`;
CREATE TABLE `Referral_dat` (
	`ReferralId` INT NOT NULL AUTO_INCREMENT,
	`LastName` VARCHAR(255),
	`FirstName` VARCHAR(255),
	`MI` VARCHAR(255),
	`SpecialtyId` SMALLINT,
	`Title` VARCHAR(255),
	`Type` SMALLINT,
	PRIMARY KEY (`ReferralId`)
);

-- PracticeRecord
DROP TABLE IF EXISTS `RscPrac_dat`;
CREATE TABLE `RscPrac_dat` (
	`Key` VARCHAR(255) NOT NULL,
	`PracTitle` VARCHAR(255),
	`Street` VARCHAR(255),
	`City` VARCHAR(255),
	`Country` VARCHAR(255),
	`Ext` VARCHAR(255),
	`AdminContact` VARCHAR(255),
	`HIPAOfficerId` VARCHAR(255),
	`FiscalMonth` SMALLINT,
	`StatementInfo` SMALLINT,
	`State` VARCHAR(255),
	`Zip` VARCHAR(255),
	`Phone` VARCHAR(255),
	`Street2` VARCHAR(255),
	`DepositSlip` VARCHAR(255),
	`BiometricsEnabled` TINYINT(1),
	`ReqSecurePwds` TINYINT(1),
	PRIMARY KEY (`Key`)
);

-- SignatureRecord
DROP TABLE IF EXISTS `Signature_dat`;
CREATE TABLE `Signature_dat` (
	`SignatureId` INT NOT NULL AUTO_INCREMENT,
	`SignerName` VARCHAR(255),
	`SignedDate` DATETIME,
	`Width` INT,
	`Height` INT,
	`DataType` INT,
	`DataSize` INT,
	`Data` MEDIUMBLOB,
	PRIMARY KEY (`SignatureId`)
);

-- SpecialAdjRecord
DROP TABLE IF EXISTS `SpecialAdj_dat`;
CREATE TABLE `SpecialAdj_dat` (
	`PatId` INT,
	`AdjustmentId` INT NOT NULL AUTO_INCREMENT,
	`GuarId` INT,
	`Date` DATETIME,
	`PayAdjustPatId` INT,
	`OrderX` SMALLINT,
	`ProviderId` VARCHAR(255),
	`History` TINYINT(1),
	`Amount` DECIMAL(19,4),
	`CreateDate` DATETIME,
	`InvalidFlags` INT,
	PRIMARY KEY (`AdjustmentId`)
);

-- TxCaseCaseLinkRecord
DROP TABLE IF EXISTS `TxCaseCase_dat`;
CREATE TABLE `TxCaseCase_dat` (
	`CaseLinkId` INT NOT NULL AUTO_INCREMENT,
	`Color` INT,
	`TxCaseId1` INT,
	`TxCaseId2` INT,
	`TxCaseId3` INT,
	`TxCaseId4` INT,
	`RecommendedId` INT,
	PRIMARY KEY (`CaseLinkId`)
);

-- TxCaseStatusRecord
DROP TABLE IF EXISTS `TxCaseStatus_dat`;
CREATE TABLE `TxCaseStatus_dat` (
	`CaseStatusId` INT NOT NULL AUTO_INCREMENT,
	`ModifiedDate` DATETIME,
	`Status` SMALLINT,
	`Comment` TEXT,
	`CaseId` INT,
	PRIMARY KEY (`CaseStatusId`)
);

-- TxCaseRecord
DROP TABLE IF EXISTS `TxCase_dat`;
CREATE TABLE `TxCase_dat` (
	`TxCaseId` INT NOT NULL AUTO_INCREMENT,
	`PatientId` INT,
	`Priority` SMALLINT,
	`Status` SMALLINT,
	`Description` VARCHAR(255),
	`CreateDate` DATETIME,
	`FinanceDescId` SMALLINT,
	`FinanceExpDate` DATETIME,
	`Position` SMALLINT,
	`IsDefault` TINYINT(1),
	PRIMARY KEY (`TxCaseId`)
);

-- AdjustmentRecord
DROP TABLE IF EXISTS `Adjustment_dat`;
CREATE TABLE `Adjustment_dat` (
	`AdjustmentId` INT NOT NULL AUTO_INCREMENT,
	`PatId` INT,
	`GuarId` INT,
	`Date` DATETIME,
	`PayAdjustPatId` INT,
	`Amount` DECIMAL(19,4),
	PRIMARY KEY (`AdjustmentId`)
);

-- ProcCodeCatRecord
DROP TABLE IF EXISTS `DefProcCat_dat`;
CREATE TABLE `DefProcCat_dat` (
	`DefId` SMALLINT NOT NULL,
	`Description` VARCHAR(255),
	PRIMARY KEY (`DefId`)
);

-- ProviderRecord
DROP TABLE IF EXISTS `PROV_DAT`;
CREATE TABLE `PROV_DAT` (
	`ProvId` VARCHAR(255) NOT NULL,
	`Type` TINYINT UNSIGNED,
	`First` VARCHAR(255),
	`Initial` VARCHAR(255),
	`Last` VARCHAR(255),
	`Title` VARCHAR(255),
	`Phone` VARCHAR(255),
	`Ext` VARCHAR(255),
	`Street` VARCHAR(255),
	`Street2` VARCHAR(255),
	`City` VARCHAR(255),
	`State` VARCHAR(255),
	`Zip` VARCHAR(255),
	`SSN` VARCHAR(255),
	`FeeSchedule` SMALLINT,
	`Inactive` TINYINT(1),
	`NonPerson` TINYINT(1),
	PRIMARY KEY (`ProvId`)
);

-- UserRightRecord (Rallato.Shared.Legacy): the rights granted to each user, by Password.EPermission name
DROP TABLE IF EXISTS `UserRights_dat`;
CREATE TABLE `UserRights_dat` (
	`UserId` INT NOT NULL,
	`Permission` VARCHAR(40) NOT NULL,
	PRIMARY KEY (`UserId`, `Permission`)
);
