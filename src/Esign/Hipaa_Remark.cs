/*
 * Lists saved HIPAA remark records for a date range and an optional patient, each row showing its
 * signature image. The constructor checks the user's rights before any controls are built, keeps
 * the boolean result in Tag, and closes at once on refusal. Load sets a one-month default range.
 * Get List validates the range and the patient, fetches rows through HipaaRemark and binds a
 * numbered copy; SetGridWidth then adds the Signature column and fills it from image files. Every
 * handler logs an exception through Errorlog and shows its message instead of letting it escape.
 */
using System;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using AdvancedEsign;
using AdvancedEsign.BLL;
using GlobalData;

namespace Esign
{
    /// <summary>Lists the HIPAA acknowledgements E-Sign saved in rx_rphinfo, by date range and patient.</summary>
    public partial class Hipaa_Remark : Form
    {
        #region All Variables
        /// <summary>
        /// Holds the rights text returned for screen code "49"; only "FullAccess" and "ReadOnly"
        /// let the form open.
        /// </summary>
        public string Flag = "";
        /// <summary>
        /// The last list fetched; each Get List replaces it.
        /// </summary>
        DataTable dtList;
        #endregion

        public Hipaa_Remark()
        {
            try
            {
                // The check runs before InitializeComponent, so a refused user gets Close on a
                // form with no controls; CheckUserRights has already shown the reason.
                Tag = CheckUserRights();
                if (!(bool)Tag)
                {
                    Close();
                }
                else
                {
                    InitializeComponent();
                }
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("Hipaa_Remark", "Hipaa_Remark", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }

        #region Check Right
        private bool CheckUserRights()
        {
            try
            {
                Flag = ClsGeneral.GetUserRights("49");
                // Any other rights text, including an empty one, refuses access.
                if (Flag != "FullAccess" && Flag != "ReadOnly")
                {
                    Validation.v.MsgBox("You are not Authorized. \n\r Please contact your Administrator");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("Hipaa_Remark", "CheckUserRights", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
                // A failure while reading rights counts as a refusal.
                return false;
            }
        }
        #endregion

        #region Events
        private void Hipaa_Remark_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = AdvancedEsign.Properties.Resources.esign;
                // The default range runs from the same day of the previous month up to
                // GlobalVariables.CurrentDate.
                dtpFrom.Value = GlobalVariables.CurrentDate.AddMonths(-1);
                dtpTo.Value = GlobalVariables.CurrentDate;
                // btnGetList_Click takes the chosen patient's id from txtSearch2.Tag, not from the
                // typed text.
                txtSearch2.CtrlType = "patient";
                txtSearch2.TextBox1.Width = txtSearch2.Width;
                // The grid stays hidden until a search returns rows.
                dgvSearch.Visible = false;
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("Hipaa_Remark", "Hipaa_Remark_Load", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }

        private void btnGetList_Click(object sender, EventArgs e)
        {
            try
            {
                // Only From later than To is refused; equal values pass.
                if (DateTime.Compare(dtpFrom.Value, dtpTo.Value) > 0)
                {
                    Validation.v.MsgBox("From Date should be less than To Date");
                    dtpFrom.Focus();
                    return;
                }
                // A null Tag converts to "", so text typed without a picked patient is refused as
                // invalid, while an empty box searches all patients.
                string patientId = Convert.ToString(txtSearch2.Tag);
                if (txtSearch2.TextBox1.Text.Trim() != "" && patientId == "")
                {
                    Validation.v.MsgBox("Invalid Patient");
                    txtSearch2.TextBox1.Focus();
                    return;
                }
                // Both dates are sent as MM/dd/yyyy invariant text, so the query does not depend
                // on the machine's culture; the patient id is sent as "" when the box is blank.
                dtList = new HipaaRemark().GetHipaaRemarkList(dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), txtSearch2.TextBox1.Text.Trim() == "" ? "" : patientId);
                // SetGridWidth adds the img column on every search, so the column from the
                // previous search is removed first and each result keeps a single Signature
                // column.
                if (dgvSearch.Columns.Contains("img"))
                {
                    dgvSearch.Columns.Remove("img");
                }
                if (dtList.Rows.Count > 0)
                {
                    // The numbered copy supplies the SNo column that SetGridWidth hides the header
                    // of and sizes.
                    dgvSearch.DataSource = ClsGeneral.AutoNumberedTable(dtList);
                    SetGridWidth();
                    dgvSearch.Visible = true;
                }
                else
                {
                    Validation.v.MsgBox("Record not found..");
                    // Unbinding clears the rows left from an earlier search.
                    dgvSearch.DataSource = null;
                    dgvSearch.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("Hipaa_Remark", "btnGetList_Click", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Grid
        /// <summary>Shows each acknowledgement's signature, saved by E-Sign under BarcodededRxPath\EsignImage and loaded once into the shared AllImagesBitmap cache, as Picked Up does.</summary>
        private void SetGridWidth()
        {
            DataGridViewImageColumn dgvImg = new DataGridViewImageColumn();
            dgvImg.Name = "img";
            dgvImg.HeaderText = "Signature";
            dgvImg.ImageLayout = DataGridViewImageCellLayout.Stretch;
            dgvSearch.Columns.Add(dgvImg);
            ClsGeneral.DgvSetting(dgvSearch, false, "", "SNo");
            // EsignImage is hidden but still read below as the image key.
            dgvSearch.Columns["RecordID"].Visible = false;
            dgvSearch.Columns["EsignImage"].Visible = false;
            dgvSearch.Columns["SNo"].HeaderText = "";
            dgvSearch.Columns["SNo"].Width = 30;
            dgvSearch.Columns["PatientName"].Width = 180;
            dgvSearch.Columns["Remark"].Width = 250;
            dgvSearch.Columns["img"].Width = 150;
            foreach (DataGridViewRow row in dgvSearch.Rows)
            {
                // A key K resolves to BarcodededRxPath\EsignImage\K.jpg.
                string key = row.Cells["EsignImage"].Value.ToString();
                string file = GlobalVariables.BarcodededRxPath + "\\EsignImage\\" + key + ".jpg";
                // A missing file shows the noSign picture. Otherwise an empty cache entry is
                // filled by loading the file once, and later rows or searches with the same key
                // reuse that Bitmap.
                if (!System.IO.File.Exists(file)) row.Cells["img"].Value = AdvancedEsign.Properties.Resources.noSign;
                else row.Cells["img"].Value = ClsGeneral.AllImagesBitmap[key] ?? (ClsGeneral.AllImagesBitmap[key] = new Bitmap(file));
            }
        }
        #endregion
    }
}
