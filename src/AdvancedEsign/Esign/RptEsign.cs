namespace AdvancedEsign.Esign
{
    /// <summary>The Rx e-sign list printed from Rx_Esign; the report engine stand-in titles it from FileName.</summary>
    public class RptEsign : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public RptEsign()
        {
            FileName = "RptEsign.rpt";
        }
    }
}
