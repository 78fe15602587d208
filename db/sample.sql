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
