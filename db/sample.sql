-- Rows the README's example starts with; db/start loads this file after schema.sql.
INSERT INTO `RscPrac_dat` (`Key`, `PracTitle`) VALUES ('-PR-', 'Sample Dental Practice');

-- An insured patient (PatId 1) for the insurance estimate: a carrier with a yearly maximum of 1000
-- and a standard deductible of 50, its coverage table, a claim of this year that used 400 of the
-- maximum and 20 of the deductible, and a treatment case (TxCaseId 1) of three planned procedures.
INSERT INTO `PAT_DAT` (`PatId`, `FirstName`, `LastName`, `GuarID`, `ChartNum`, `BirthDate`, `IsHeadOfHouse`, `PrimInsuredId`, `ProvID1`)
	VALUES (1, 'Anna', 'Sample', 1, 'S0001', '1980-04-12', 1, 1, 'DR1');
INSERT INTO `Insured_dat` (`InsuredId`, `InsPlanId`, `InsPartyId`, `IdNum`, `FamilyBenefits`)
	VALUES (1, 1, 1, 'SD-100200', 400);
INSERT INTO `Ins_dat` (`InsId`, `InsCoName`, `RenewMonth`, `MaxCovPerson`, `MaxCovFamily`, `InsTableId`, `StdDedPerson`, `PrvDedPerson`, `OthDedPerson`)
	VALUES (1, 'Sample Dental Insurance', 1, 1000, 0, 1, 50, 0, 50);
INSERT INTO `InsTab2_dat` (`InsTabId`, `BegProc`, `EndProc`, `PercentPay`, `Name`, `DeductibleType`) VALUES
	(1, 'D0000', 'D1999', 100, 'Diagnostic and preventive', 1),
	(1, 'D2000', 'D2699', 80, 'Restorative', 0),
	(1, 'D2700', 'D9999', 50, 'Crowns and major', 0);
INSERT INTO `PROC_CO2_DAT` (`CodeId`, `ADACode`, `Description`, `Category`, `DiagnosisCode`, `RemoveTooth`, `PaintId`, `TreatmentArea`) VALUES
	(1, 'D0120', 'Periodic oral evaluation', 1, 0, 0, 0, 2),
	(2, 'D1110', 'Prophylaxis - adult', 2, 0, 0, 0, 2),
	(3, 'D2391', 'Resin-based composite - one surface, posterior', 3, 0, 0, 1, 1),
	(4, 'D2740', 'Crown - porcelain/ceramic', 3, 0, 0, 7, 1),
	(5, 'D7140', 'Extraction, erupted tooth', 4, 0, 1, 27, 1),
	(6, 'K0001', 'Caries', 1, 1, 0, 0, 1);
INSERT INTO `Claim_dat` (`ClaimId`, `PatId`, `GuarId`, `InsPartyId`, `InsId`, `Status`, `DateOfClaim`, `TotalBilled`, `TotalReceived`, `InsType`, `StdDeduct`)
	VALUES (1, 1, 1, 1, 1, 1, CURDATE(), 520, 400, 0, 20);
INSERT INTO `TxCase_dat` (`TxCaseId`, `PatientId`, `Description`, `CreateDate`, `IsDefault`)
	VALUES (1, 1, 'Cleaning, filling and crown', CURDATE(), 1);
INSERT INTO `Procedure_dat` (`PatId`, `GuarId`, `ChartStatus`, `CreateDate`, `ProcCodeId`, `Amount`, `TxCaseId`, `TxCaseVistNumber`) VALUES
	(1, 1, 105, CURDATE(), 2, 100, 1, 1),
	(1, 1, 105, CURDATE(), 3, 180, 1, 1),
	(1, 1, 105, CURDATE(), 4, 1200, 1, 2);

-- Two families with their providers: Anna Sample (1) is the guarantor of Ben (2); Carl Other (3) of
-- Dora (4). Procedures in several chart statuses (100 existing, 102 completed, 105 treatment
-- planned), Carl's case 2, clinical notes, and a clinical note template with its prompt.
INSERT INTO `PROV_DAT` (`ProvId`, `Type`, `First`, `Initial`, `Last`, `Title`, `FeeSchedule`, `Inactive`, `NonPerson`) VALUES
	('DR1', 1, 'Dana', 'R', 'Root', 'DDS', 0, 0, 0),
	('HY1', 2, 'Hal', '', 'Young', 'RDH', 0, 0, 0);
INSERT INTO `DefProcCat_dat` (`DefId`, `Description`) VALUES (1, 'Diagnostic'), (2, 'Preventive'), (3, 'Restorative'), (4, 'Oral surgery');
INSERT INTO `PAT_DAT` (`PatId`, `FirstName`, `LastName`, `MI`, `GuarID`, `ChartNum`, `BirthDate`, `IsHeadOfHouse`, `ProvID1`) VALUES
	(2, 'Ben', 'Sample', '', 1, 'S0002', '2012-09-30', 0, 'DR1'),
	(3, 'Carl', 'Other', 'J', 3, 'O0001', '1975-01-20', 1, 'DR1'),
	(4, 'Dora', 'Other', '', 3, 'O0002', '1977-06-02', 0, 'HY1');
INSERT INTO `Procedure_dat` (`PatId`, `GuarId`, `ChartStatus`, `Date`, `CreateDate`, `ProcCodeId`, `Amount`, `ProviderId`, `RangeStart`, `Surface`, `TxCaseId`) VALUES
	(1, 1, 100, '2019-05-10', '2019-05-10', 4, 0, 'DR1', 3, '', 0),
	(1, 1, 102, '2023-03-01', '2023-03-01', 3, 180, 'DR1', 14, 'O', 0),
	(1, 1, 102, '2024-02-15', '2024-02-15', 2, 100, 'HY1', 0, '', 0),
	(3, 3, 105, '2024-06-01', '2024-06-01', 5, 150, 'DR1', 17, '', 2),
	(3, 3, 102, '2024-01-08', '2024-01-08', 1, 60, 'DR1', 0, '', 0);
INSERT INTO `TxCase_dat` (`TxCaseId`, `PatientId`, `Description`, `CreateDate`, `FinanceExpDate`, `IsDefault`)
	VALUES (2, 3, 'Extraction', '2024-06-01', '2025-06-01', 1);
INSERT INTO `ClinicalNotes_dat` (`PatientId`, `ProviderId`, `CreateDate`, `ModifiedDate`, `SignatureId`, `Text`) VALUES
	(1, 'DR1', '2023-03-01', '2023-03-01', 0, 'Composite on 14, patient tolerated well.'),
	(3, 'DR1', '2024-06-01', '2024-06-01', 0, 'Discussed extraction of 17.');
INSERT INTO `DefClinicalTempCat_dat` (`Id`, `ImageIndex`, `Position`, `Description`) VALUES (1, 0, 10, 'Exams');
INSERT INTO `CNPrompt_dat` (`Key`, `ImageIndex`, `CategoryId`, `Position`, `Description`, `XMLText`)
	VALUES (1, 0, 0, 0, 'Tooth', '<PROMPT><TEXT VALUE="Which tooth?" /><CTL VALUE="9" /></PROMPT>');
INSERT INTO `CNTemplate_dat` (`Key`, `ImageIndex`, `CategoryId`, `Position`, `Description`, `XMLText`)
	VALUES (1, 0, 1, 10, 'Periodic exam', '<NTEMPL><TEXT VALUE="Periodic exam, see tooth ~1~." /><PROMPT><I VALUE="1" /></PROMPT></NTEMPL>');

-- Fee schedule names, listed by the planner's "Select Other Fee" dialog.
INSERT INTO `FeeSchedNames_dat` (`FeeScheduleId`, `Name`) VALUES (1, 'Standard fees'), (2, 'Senior fees');

-- The users of the sign-in stand-in (Rallato.ini, Login/UserId). User 1 holds the rights the planner
-- and the chart ask for; user 2 the same but printing (PrintReport) and chart setup (ChartSetup).
INSERT INTO `UserRights_dat` (`UserId`, `Permission`) VALUES
	(1, 'TxPlan'), (1, 'PrintReport'), (1, 'ViewClinicalNotes'), (1, 'MoreInformation'), (1, 'Imaging'),
	(1, 'ChartSetup'), (1, 'AlwaysViewNotations'), (1, 'EditNotations'), (1, 'ClinicalNotes'),
	(1, 'PlanTreatmentChart'), (1, 'ExistingChart'), (1, 'CompleteChart'), (1, 'AccessClinicalNotes'),
	(1, 'SignClinicalNotes'), (1, 'ClinicalNoteEditNotes'), (1, 'Chart'), (1, 'ALTERED_CHART'),
	(2, 'TxPlan'), (2, 'ViewClinicalNotes'), (2, 'MoreInformation'), (2, 'Imaging'),
	(2, 'AlwaysViewNotations'), (2, 'EditNotations'), (2, 'ClinicalNotes'),
	(2, 'PlanTreatmentChart'), (2, 'ExistingChart'), (2, 'CompleteChart'), (2, 'AccessClinicalNotes'),
	(2, 'SignClinicalNotes'), (2, 'ClinicalNoteEditNotes'), (2, 'Chart'), (2, 'ALTERED_CHART');

-- Two appointments of patient 1, listed by the planner's Other Appointments.
INSERT INTO `Appt_dat` (`PatientId`, `PatientName`, `Date`, `Time`, `ProviderId`)
	VALUES (1, 'Sample, Anna', CURDATE() + INTERVAL 7 DAY, '09:30:00', 'DR1'),
	(1, 'Sample, Anna', CURDATE() + INTERVAL 21 DAY, '14:00:00', 'DR1');

-- The fees of "Senior fees" for the codes of Anna's case 1, shown as the other fee in the case detail.
INSERT INTO `Feesched_dat` (`ProcCodeId`, `FeeSchedId`, `Amt`) VALUES (2, 2, 90), (3, 2, 160), (4, 2, 1100);

-- The other fees of both schedules (patients and providers keep their schedule zero-based:
-- FeeSchedule 0 is schedule 1; the chart's procedure adder charts with them); Carl's planned
-- extraction is below the standard fee.
INSERT INTO `Feesched_dat` (`ProcCodeId`, `FeeSchedId`, `Amt`) VALUES
	(1, 1, 60), (2, 1, 100), (3, 1, 180), (4, 1, 1200), (5, 1, 165), (1, 2, 50), (5, 2, 140);

-- The notes of the sample carrier (its InsId), shown by the planner's insurance notes.
INSERT INTO `NotesInsuranceTable_dat` (`NoteId`, `Text`)
	VALUES (1, 'Two cleanings a year. Crowns need a pre-treatment estimate; send x-rays with the claim.');
