using System;
using System.Windows.Forms;

namespace AdvancedEsign
{
    /// <summary>Shows a report in the Rpt viewer; the calling form sets Rpt.ReportSource before showing it.</summary>
    public partial class Reportview : Form
    {
        #region Constructor
        public Reportview()
        {
            InitializeComponent();
        }
        #endregion
    }
}
