using System.Windows.Forms;

namespace AdvancedEsign
{
    /// <summary>The program's message boxes. Tests may replace v with a subclass that records the messages.</summary>
    public class Validation
    {
        #region Members
        public static Validation v = new Validation();
        #endregion

        #region Methods
        public virtual void MsgBox(string msg)
        {
            MessageBox.Show(msg, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual DialogResult MsgBoxWarningYesNo(string msg)
        {
            return MessageBox.Show(msg, "Advanced Rx", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
        #endregion
    }
}
