/*
 * Builds in code the single Rxv_Esign table behind RptEsign. Rows filled from queries must use
 * these exact column names, including "Rx#", and compatible types: Qty is decimal, IsEsigned bool,
 * and RecordID and RxPrintId int.
 */
using System.Data;

namespace AdvancedEsign.Esign
{
    /// <summary>Typed dataset for RptEsign: one table, Rxv_Esign, with the columns of the e-sign list.</summary>
    public class DsEsign : DataSet
    {
        public DsEsign()
        {
            DataSetName = "DsEsign";
            DataColumnCollection c = Tables.Add("Rxv_Esign").Columns;
            c.Add("RecordID", typeof(int)); c.Add("Rxid", typeof(string)); c.Add("Rx#", typeof(string));
            c.Add("FillDate", typeof(string)); c.Add("PatientName", typeof(string)); c.Add("Drug", typeof(string));
            c.Add("RxS", typeof(string)); c.Add("Qty", typeof(decimal)); c.Add("Plan", typeof(string));
            c.Add("IsEsigned", typeof(bool)); c.Add("EsignImage", typeof(string)); c.Add("RxPrintId", typeof(int));
        }
    }
}
