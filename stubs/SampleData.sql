-- Sample data for trying the program with the SQL Server stand-in (T-SQL, run through its translator).
insert into Rx_Master (Code, Description, [Type]) values ('NY', 'New York', 'State');
insert into Rx_Master (Code, Description, [Type]) values ('NJ', 'New Jersey', 'State');
insert into rx_pharmacy (Name, Address, City, State, Zip, Phone, Fax, EzMarFacilityID, status) values ('Main Street Pharmacy', '12 Main St', 'Albany', 1, '12207', '518-555-0100', '518-555-0199', 'MSP01', 1);
insert into RX_Printing (DefaultPrinter, RxLabelPrinter, POSPrinter, RxMARPrinter, FaxMachine, IsMsgPrint, DefaultPrinterTray, LabelPrinterTray, MarPrinterTray, status) values ('PDF', 'PDF', 'PDF', 'PDF', 'PDF', 0, '', '', '', 1);
insert into RX_PhrmRxProsessing (ScanRxPath, BarCodeRxPath, DrugImagePath, LineDisplayPort, DataBaseBackupPath, [status]) values ('EsignData', 'EsignData', 'EsignData', 'COM2', 'EsignData', 1);
insert into RX_Miscellaneous (IsSigPadDisplay, EmailFrom, EmailPassword, SMTPServer, SMTPPort, EnableSSL) values (1, 'esign@pharmacy.local', '', '127.0.0.1', '2525', 0);

-- Users: JSMITH / RPH123 and MBROWN / RPH456 are pharmacists (usertype 2).
insert into rx_user (Username, Pass, FirstName, LastName, Rph_Initials, EmailID, usertype, status) values ('JSMITH', 'q1WX7320R94u2j+64IOp220lTeGxDUs9fJYjcQlt6SE=', 'JOHN', 'SMITH', 'JS', 'jsmith@pharmacy.local', 2, 1);
insert into rx_user (Username, Pass, FirstName, LastName, Rph_Initials, EmailID, usertype, status) values ('MBROWN', 'bWnwXEEP4zDKCXGlSdmrAD/4iI3TIZexBG6eoDPEZcM=', 'MARY', 'BROWN', 'MB', 'mbrown@pharmacy.local', 2, 1);
insert into rx_user (Username, Pass, FirstName, LastName, Rph_Initials, EmailID, usertype, status) values ('TLEE', 'z4LbCrI8u01ibpwsoxxmS2k1v1iQEsdxH1OikmMxK9E=', 'TOM', 'LEE', 'TL', 'tlee@pharmacy.local', 1, 1);
insert into rx_user (Username, Pass, FirstName, LastName, Rph_Initials, EmailID, usertype, status) values ('admin', 'z4LbCrI8u01ibpwsoxxmS2k1v1iQEsdxH1OikmMxK9E=', 'ADMIN', 'ADMIN', 'AD', '', 1, 1);
insert into rx_userrights (UserID, ScreenCode, Rights) values (1, '48', 'FullAccess');
insert into rx_userrights (UserID, ScreenCode, Rights) values (1, '49', 'FullAccess');
insert into rx_userrights (UserID, ScreenCode, Rights) values (1, '50', 'FullAccess');
insert into rx_userrights (UserID, ScreenCode, Rights) values (1, '51', 'ReadOnly');
insert into rx_userrights (UserID, ScreenCode, Rights) values (2, '50', 'FullAccess');
insert into rx_userrights (UserID, ScreenCode, Rights) values (2, '51', 'FullAccess');

insert into rx_patient (PName, fname, lname, DOB, Address, City, State, Zip, Phone, ChargeAccount, status) values ('SMITH, ALICE', 'ALICE', 'SMITH', '1950-03-15', '5 Oak St', 'Albany', 1, '12207', '518-555-0101', 0, 1);
insert into rx_patient (PName, fname, lname, DOB, Address, City, State, Zip, Phone, ChargeAccount, status) values ('JONES, ROBERT', 'ROBERT', 'JONES', '1962-07-04', '9 Elm St', 'Troy', 1, '12180', '518-555-0102', 0, 1);
insert into rx_patient (PName, fname, lname, DOB, Address, City, State, Zip, Phone, ChargeAccount, status) values ('GARCIA, MARIA', 'MARIA', 'GARCIA', '1975-11-30', '3 Pine Ave', 'Albany', 1, '12208', '518-555-0103', 0, 1);
insert into rx_insurance (PlanCode, PlanName, Plan_Bin, processor_control, active) values ('BCBS', 'BLUE CROSS', '003858', 'A4', 1);
insert into rx_insurance (PlanCode, PlanName, Plan_Bin, processor_control, active) values ('MEDCD', 'MEDICAID', '004740', 'P001', 1);
insert into rx_insurance (PlanCode, PlanName, Plan_Bin, processor_control, active) values ('CASH', 'CASH', '', '', 1);
insert into rx_drug (DrugName) values ('LISINOPRIL 10MG TAB');
insert into rx_drug (DrugName) values ('METFORMIN 500MG TAB');
insert into rx_drug (DrugName) values ('ATORVASTATIN 20MG TAB');
insert into rx_drug (DrugName) values ('AMOXICILLIN 500MG CAP');
insert into mrxstatus (ID, [Status]) values (1, 'Filled');
insert into mrxstatus (ID, [Status]) values (2, 'On Hold');
insert into mrxstatus (ID, [Status]) values (3, 'Ready');
insert into mrxstatus (ID, [Status]) values (4, 'Cancelled');
insert into mrxstatus (ID, [Status]) values (5, 'Delivered');
insert into mrxstatus (ID, [Status]) values (8, 'Verified');
insert into mrxstatus (ID, [Status]) values (9, 'Printed');
insert into mrxstatus (ID, [Status]) values (10, 'Packed');

-- Prescriptions, filled some days before today.
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100001', '100001', 1, 1, 1, 30, 12.50, dateadd(day, -2, getdate()), 3, 2, 0, NULL, NULL, 1);
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100002', '100002', 1, 2, 0, 60, 8.00, dateadd(day, -5, getdate()), 9, 4, 0, NULL, NULL, 2);
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100003', '100003', 2, 3, 2, 30, 15.75, dateadd(day, -1, getdate()), 1, 5, 0, NULL, NULL, 3);
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100004', '100004', 2, 4, 2, 21, 9.90, dateadd(day, -3, getdate()), 2, 2, 0, NULL, NULL, 4);
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100005', '100005', 3, 1, 1, 30, 12.50, dateadd(day, -10, getdate()), 3, 1, 1, '', dateadd(day, -9, getdate()), 5);
insert into rx_process (RxId, rxSearchid, PatientID, DrugID, PlanId, Qty, Total, Fill_Date, rxstatus, Dispense_Status, IsEsigned, EsignImage, PickupDate, RxPrintId) values ('100006', '100006', 1, 3, 1, 30, 22.00, dateadd(day, -60, getdate()), 3, 2, 0, NULL, NULL, 6);

insert into pos_devicesetting ([type], DeviceID, CommType, ComPort, Baud, Databits, Parity, IPAddress, IPPort, IPSSL, SSLCertificate, SwipeTimeout, LoggingLevel) values ('Esign', 100, 'IP', 'COM1', '9600', '8', 'N', '127.0.0.1', '9001', 0, '', '60', 0);
