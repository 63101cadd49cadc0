namespace AdvancedEsign.Esign
{
    /// <summary>The picked-up Rx list with signatures printed from PickedUpReport; the report engine stand-in titles it from FileName.</summary>
    public class RptPickedUp : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public RptPickedUp()
        {
            FileName = "RptPickedUp.rpt";
        }
    }
}
