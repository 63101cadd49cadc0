using System.Data;

namespace Esign
{
    /// <summary>Typed dataset for RptNonPickedUp: one table, Rxv_NonPickedUp, with the columns of the non-picked-up list.</summary>
    public class NonPickedUp : DataSet
    {
        public NonPickedUp()
        {
            DataSetName = "NonPickedUp";
            DataColumnCollection c = Tables.Add("Rxv_NonPickedUp").Columns;
            c.Add("SNo", typeof(long)); c.Add("Rx#", typeof(string)); c.Add("FillDate", typeof(string));
            c.Add("PatientName", typeof(string)); c.Add("DrugName", typeof(string)); c.Add("Qty", typeof(decimal));
            c.Add("PlanName", typeof(string)); c.Add("Total", typeof(decimal)); c.Add("RxS", typeof(string));
            c.Add("DisS", typeof(string));
        }
    }
}
