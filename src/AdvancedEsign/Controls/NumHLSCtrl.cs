using System.Windows.Forms;

namespace AdvancedEsign.Controls
{
    /// <summary>A numeric entry box: a text box filling the control.</summary>
    public class NumHLSCtrl : UserControl
    {
        #region Members
        public TextBox textBox1 = new TextBox { Dock = DockStyle.Fill };
        #endregion

        public NumHLSCtrl()
        {
            Controls.Add(textBox1);
        }
    }
}
