// Stand-in for the report engine's print options, which can't be had here: only the printer name
// used by ReportDocument.PrintToPrinter.
namespace CrystalDecisions.Shared
{
    public class PrintOptions
    {
        /// <summary>Printer to print to; empty means the default printer.</summary>
        public string PrinterName { get; set; } = "";
    }
}
