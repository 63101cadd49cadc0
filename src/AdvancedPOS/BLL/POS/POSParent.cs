using System;
using System.Data;
using AdvancedEsign.BLL;

namespace AdvancedPOS.BLL.POS
{
    public class POSParent
    {
        #region Members
        private DateTime currentDate;

        // The Rx list joined with patient, drug and plan; the callers' where clauses name rx_process columns.
        internal const string RxFrom = " from rx_process rp left join rx_patient p on p.RecordID = rp.PatientID left join rx_drug d on d.RecordID = rp.DrugID left join rx_insurance i on i.RecordID = rp.PlanId ";
        #endregion

        #region Methods
        public POSParent(DateTime currentDate)
        {
            this.currentDate = currentDate;
        }

        /// <summary>The Rxs the E-Sign grid lists, filtered by the form's where clause.</summary>
        public DataTable GetEsignList(string whereClause)
        {
            return DB.GetData("select Row_Number() over(order by rp.Fill_Date, rp.RxId) as SNo, rp.RecordID, rp.RxId as Rxid, rp.rxSearchid as 'Rx#', convert(varchar(15), rp.Fill_Date, 101) as FillDate, isnull(p.PName,'') as PatientName, isnull(d.DrugName,'') as Drug, convert(varchar(5), rp.rxstatus) as RxS, rp.Qty, isnull(i.PlanCode,'CASH') as 'Plan', rp.IsEsigned, isnull(rp.EsignImage,'') as EsignImage, rp.RxPrintId"
                + RxFrom + whereClause + " order by rp.Fill_Date, rp.RxId");
        }

        /// <summary>
        /// The signed Rxs picked up between the two MM/dd/yyyy dates. An empty patient or Rx# does not
        /// filter, nor does patient "0"; plan "0" is cash (no plan).
        /// </summary>
        public DataTable GetPickedUp(string fromDate, string toDate, string patientId, string planId, string rxNo)
        {
            string query = "select rp.RecordID as Recordid, rp.rxSearchid as 'Rx#', convert(varchar(15), rp.Fill_Date, 101) as FillDate, convert(varchar(15), rp.PickupDate, 101) as PickUpDate, convert(varchar(8), rp.PickupDate, 108) as 'Time', isnull(p.PName,'') as PatientName, isnull(d.DrugName,'') as Drug, rp.Qty, isnull(i.PlanCode,'CASH') as PlanName, isnull(rp.EsignImage,'') as Sign, rp.Dispense_Status, convert(varchar(5), rp.rxstatus) as RxS, convert(varchar(5), rp.Dispense_Status) as DisS"
                + RxFrom + " where rp.IsEsigned = 1 and convert(datetime, convert(varchar(15), rp.PickupDate, 101)) between convert(datetime, @p0) and convert(datetime, @p1)";
            if (patientId != "" && patientId != "0") query += " and rp.PatientID = @p2";
            if (planId != "") query += " and isnull(rp.PlanId, 0) = @p3";
            if (rxNo != "") query += " and rp.rxSearchid = @p4";
            return DB.GetData(query + " order by rp.PickupDate", fromDate, toDate, patientId == "" ? 0 : Convert.ToInt32(patientId), planId == "" ? 0 : Convert.ToInt32(planId), rxNo);
        }
        #endregion
    }
}
