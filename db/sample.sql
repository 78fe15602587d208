-- Rows the README's example starts with; db/start loads this file after schema.sql.
INSERT INTO `RscPrac_dat` (`Key`, `PracTitle`) VALUES ('-PR-', 'Sample Dental Practice');
