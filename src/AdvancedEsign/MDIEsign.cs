/*
 * The main MDI window. On load it sets the icon and a title built from the pharmacy name and user
 * id, creates Rx_Esign and shows it as a child only when its Tag is true. Any load error is logged
 * and shown to the user. Closing the window exits the application.
 */
using System;
using System.Windows.Forms;
using AdvancedEsign.BLL;
using GlobalData;

namespace AdvancedEsign
{
    /// <summary>The main window Login opens: it holds the E-Sign screen; closing it ends the program.</summary>
    public class MDIEsign : Form
    {
        private MenuStrip menuStrip1;

        public MDIEsign()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1040, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // MDIEsign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 770);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MDIEsign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MDIEsign_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MDIEsign_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Events
        private void MDIEsign_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = Properties.Resources.esign;
                Text = "Advanced Esign - " + GlobalVariables.PharmacyName + "  [" + GlobalVariables.UserId + "]";
                global::Esign.Rx_Esign objRx_Esign = new global::Esign.Rx_Esign();
                // Tag must hold a bool here; any other value throws and lands in the catch below.
                // False leaves the E-Sign screen unshown.
                if ((bool)objRx_Esign.Tag)
                {
                    objRx_Esign.MdiParent = this;
                    objRx_Esign.Show();
                }
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("MDIEsign", "MDIEsign_Load", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }

        private void MDIEsign_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
        #endregion
    }
}
