/*
 * Default colours for focused controls and buttons, read by ClsGeneral through Theme; while Theme
 * is unset, a new instance with these values is used.
 */
using System.Drawing;

namespace AdvancedEsign
{
    /// <summary>The colours used for focused controls and buttons.</summary>
    public class CuurentTheme
    {
        #region Properties
        public Color FocusedControlBackColor { get; set; } = Color.LightYellow;
        public Color ControlBackColor { get; set; } = Color.White;
        public Color ButtonHoverColor { get; set; } = Color.LightSteelBlue;
        public Color ButtonColor { get; set; } = SystemColors.Control;
        #endregion
    }
}
