-- Rows the README's example starts with; db/start loads this file after schema.sql.
INSERT INTO `RscPrac_dat` (`Key`, `PracTitle`) VALUES ('-PR-', 'Sample Dental Practice');

-- An insured patient (PatId 1) for the insurance estimate: a carrier with a yearly maximum of 1000
-- and a standard deductible of 50, its coverage table, a claim of this year that used 400 of the
-- maximum and 20 of the deductible, and a treatment case (TxCaseId 1) of three planned procedures.
INSERT INTO `PAT_DAT` (`PatId`, `FirstName`, `LastName`, `GuarID`, `ChartNum`, `BirthDate`, `IsHeadOfHouse`, `PrimInsuredId`)
	VALUES (1, 'Anna', 'Sample', 1, 'S0001', '1980-04-12', 1, 1);
INSERT INTO `Insured_dat` (`InsuredId`, `InsPlanId`, `InsPartyId`, `IdNum`, `FamilyBenefits`)
	VALUES (1, 1, 1, 'SD-100200', 400);
INSERT INTO `Ins_dat` (`InsId`, `InsCoName`, `RenewMonth`, `MaxCovPerson`, `MaxCovFamily`, `InsTableId`, `StdDedPerson`, `PrvDedPerson`, `OthDedPerson`)
	VALUES (1, 'Sample Dental Insurance', 1, 1000, 0, 1, 50, 0, 50);
INSERT INTO `InsTab2_dat` (`InsTabId`, `BegProc`, `EndProc`, `PercentPay`, `Name`, `DeductibleType`) VALUES
	(1, 'D0000', 'D1999', 100, 'Diagnostic and preventive', 1),
	(1, 'D2000', 'D2699', 80, 'Restorative', 0),
	(1, 'D2700', 'D9999', 50, 'Crowns and major', 0);
INSERT INTO `PROC_CO2_DAT` (`CodeId`, `ADACode`) VALUES (1, 'D0120'), (2, 'D1110'), (3, 'D2391'), (4, 'D2740');
INSERT INTO `Claim_dat` (`ClaimId`, `PatId`, `GuarId`, `InsPartyId`, `InsId`, `Status`, `DateOfClaim`, `TotalBilled`, `TotalReceived`, `InsType`, `StdDeduct`)
	VALUES (1, 1, 1, 1, 1, 1, CURDATE(), 520, 400, 0, 20);
INSERT INTO `TxCase_dat` (`TxCaseId`, `PatientId`, `Description`, `CreateDate`, `IsDefault`)
	VALUES (1, 1, 'Cleaning, filling and crown', CURDATE(), 1);
INSERT INTO `Procedure_dat` (`PatId`, `GuarId`, `ChartStatus`, `CreateDate`, `ProcCodeId`, `Amount`, `TxCaseId`, `TxCaseVistNumber`) VALUES
	(1, 1, 105, CURDATE(), 2, 100, 1, 1),
	(1, 1, 105, CURDATE(), 3, 180, 1, 1),
	(1, 1, 105, CURDATE(), 4, 1200, 1, 2);

-- The users of the sign-in stand-in (Rallato.ini, Login/UserId). User 1 holds the rights the planner
-- and the chart ask for; user 2 the same but printing (PrintReport) and chart setup (ChartSetup).
INSERT INTO `UserRights_dat` (`UserId`, `Permission`) VALUES
	(1, 'TxPlan'), (1, 'PrintReport'), (1, 'ViewClinicalNotes'), (1, 'MoreInformation'), (1, 'Imaging'),
	(1, 'ChartSetup'), (1, 'AlwaysViewNotations'), (1, 'EditNotations'), (1, 'ClinicalNotes'),
	(1, 'PlanTreatmentChart'), (1, 'ExistingChart'), (1, 'CompleteChart'), (1, 'AccessClinicalNotes'),
	(1, 'SignClinicalNotes'), (1, 'ClinicalNoteEditNotes'),
	(2, 'TxPlan'), (2, 'ViewClinicalNotes'), (2, 'MoreInformation'), (2, 'Imaging'),
	(2, 'AlwaysViewNotations'), (2, 'EditNotations'), (2, 'ClinicalNotes'),
	(2, 'PlanTreatmentChart'), (2, 'ExistingChart'), (2, 'CompleteChart'), (2, 'AccessClinicalNotes'),
	(2, 'SignClinicalNotes'), (2, 'ClinicalNoteEditNotes');

-- Two appointments of patient 1, listed by the planner's Other Appointments.
INSERT INTO `Appt_dat` (`PatientId`, `PatientName`, `Date`, `Time`, `ProviderId`)
	VALUES (1, 'Sample, Anna', CURDATE() + INTERVAL 7 DAY, '09:30:00', 'DR1'),
	(1, 'Sample, Anna', CURDATE() + INTERVAL 21 DAY, '14:00:00', 'DR1');
