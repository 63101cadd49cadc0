/*
 * Builds the two report queries behind the HIPAA screens and returns each result as a DataTable.
 * The not-picked-up list combines a fixed select, the shared RxFrom text and the caller's where
 * clause. The remark list filters saved acknowledgements by a date range and, optionally, by one
 * patient.
 */
using System;
using System.Data;

namespace AdvancedEsign.BLL
{
    public class HipaaRemark
    {
        #region Methods
        /// <summary>The Rxs filled but not picked up, filtered by the report's where clause.</summary>
        public DataTable GetNonPickedUpList(string whereClause)
        {
            // The select uses the aliases rp, p, d and i, so RxFrom must define them. whereClause
            // goes in exactly as given, between RxFrom and the order by. SNo is numbered in the
            // same order as the final sort, so it reads 1..n down the list.
            return DB.GetData("select Row_Number() over(order by rp.Fill_Date, rp.RxId) as SNo, rp.rxSearchid as 'Rx#', convert(varchar(15), rp.Fill_Date, 101) as FillDate, isnull(p.PName,'') as PatientName, isnull(d.DrugName,'') as DrugName, rp.Qty, isnull(i.PlanCode,'CASH') as PlanName, rp.Total, convert(varchar(5), rp.rxstatus) as RxS, convert(varchar(5), rp.Dispense_Status) as DisS"
                + AdvancedPOS.BLL.POS.POSParent.RxFrom + whereClause + " order by rp.Fill_Date, rp.RxId");
        }

        /// <summary>The HIPAA acknowledgements E-Sign saved between the two MM/dd/yyyy dates, of one patient unless patientId is empty.</summary>
        public DataTable GetHipaaRemarkList(string fromDate, string toDate, string patientId)
        {
            // Both sides are cut to MM/dd/yyyy and read back as datetimes, so the time of day is
            // dropped and a signature late on the To day still matches.
            string query = "select h.RecordID, isnull(p.PName,'') as PatientName, convert(varchar(15), h.Signdate, 101) as SignDate, isnull(h.Signtime,'') as SignTime, isnull(u.Rph_Initials, h.Rph) as RPH, isnull(h.Remark,'') as Remark, isnull(h.EsignImage,'') as EsignImage"
                + " from rx_rphinfo h left join rx_patient p on p.RecordID = h.PatientId left join rx_user u on u.RecordID = h.Rph"
                + " where convert(datetime, convert(varchar(15), h.Signdate, 101)) between convert(datetime, @p0) and convert(datetime, @p1)";
            // Only an empty string leaves out the patient filter; "25" adds h.PatientId = @p2 with
            // 25 as the value.
            if (patientId != "") query += " and h.PatientId = @p2";
            // The third argument is always passed, as 0 when no filter applies. A non-numeric
            // patientId makes Convert.ToInt32 throw a FormatException.
            return DB.GetData(query + " order by h.Signdate, h.RecordID", fromDate, toDate, patientId == "" ? 0 : Convert.ToInt32(patientId));
        }
        #endregion
    }
}
