namespace AdvancedEsign.Esign
{
    /// <summary>The non-picked-up Rx list printed from NonPickedUpReport; the report engine stand-in titles it from FileName.</summary>
    public class RptNonPickedUp : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public RptNonPickedUp()
        {
            FileName = "RptNonPickedUp.rpt";
        }
    }
}
