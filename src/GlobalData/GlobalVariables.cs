using System;
using System.Data;

namespace GlobalData
{
    /// <summary>Session-wide values set at login and read by every screen.</summary>
    public static class GlobalVariables
    {
        #region Pharmacy and user
        public static string PharmacyName, PharmacyInfo, PharmacyRID, PharmacyCode;
        public static string UserRID, UserId, TechId, TechName;
        #endregion

        #region Printers and paths
        public static string DefaultPrinter, RxLabelPrinter, POSPrinter, RxMARPrinter, FaxMachine;
        public static string DefaultPrinterTray, LabelPrinterTray, MarPrinterTray;
        public static string SaveScanRxPath, BarcodededRxPath, DrugImagePath, LineDisplayPort, DataBaseBackupPath;
        #endregion

        #region Queries and data
        public static string PatientQuery, InsurancePlanQuery;
        public static DataTable DTRxMaster;
        #endregion

        #region Dates
        /// <summary>The working date chosen at login.</summary>
        public static DateTime CurrentDate = DateTime.Today;

        /// <summary>The working date with the clock's current time of day.</summary>
        public static DateTime CurrentDateTime
        {
            get { return CurrentDate.Date + DateTime.Now.TimeOfDay; }
        }
        #endregion
    }
}
