using System.Data;

namespace AdvancedEsign.Esign
{
    /// <summary>Typed dataset for RptPickedUp: one table, Rxv_PickedUpReport, with the columns of the
    /// picked-up list; Image holds each row's signature picture bytes.</summary>
    public class DsPickedUp : DataSet
    {
        public DsPickedUp()
        {
            DataSetName = "DsPickedUp";
            DataColumnCollection c = Tables.Add("Rxv_PickedUpReport").Columns;
            c.Add("Recordid", typeof(int)); c.Add("Rx#", typeof(string)); c.Add("FillDate", typeof(string));
            c.Add("PickUpDate", typeof(string)); c.Add("Time", typeof(string)); c.Add("PatientName", typeof(string));
            c.Add("Drug", typeof(string)); c.Add("Qty", typeof(decimal)); c.Add("PlanName", typeof(string));
            c.Add("Sign", typeof(string)); c.Add("Dispense_Status", typeof(int)); c.Add("RxS", typeof(string));
            c.Add("DisS", typeof(string)); c.Add("Image", typeof(byte[]));
        }
    }
}
