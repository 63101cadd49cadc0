using System.Windows.Forms;

namespace AdvancedEsign
{
    /// <summary>The date picker of the screens; Direction is kept for the designer.</summary>
    public class Date : DateTimePicker
    {
        #region Properties
        public string Direction { get; set; }
        #endregion
    }
}
