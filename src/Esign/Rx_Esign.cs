/*
 * Runs a form that finds prescriptions not yet e-signed for one patient or Rx number and lists
 * them in a checkable grid. It captures one customer signature on a Topaz tablet or a Verifone pin
 * pad and marks every checked prescription as signed. A search builds a date and status filter,
 * fills dtList and, when the signature pad setting is on, starts loadsig on a worker thread to
 * prompt the device. The captured image is written to an EsignImage folder, and SaveESign stores
 * its file name on each checked row. Keyboard focus follows the CtrlNames order through
 * ProcessCmdKey, SetFocus and GetFocusOnNextControl. Device threads write IsHippaCheck,
 * VerifoneFileName and IsPinPadInit, and the save path reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AdvancedEsign;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using AdvancedEsign.BLL;
using AdvancedEsign.Controls;
using AdvancedPOS.BLL.POS;
using System.Linq;
using System.Drawing.Printing;
using System.Globalization;
using AdvancedPOS.Utils;
using CrystalDecisions.Shared;
using GlobalData;

namespace Esign
{
    public partial class Rx_Esign : Form
    {
        #region "PosParent Related"

        /// <summary>
        /// Recreated with the current date on every search in getdata; it supplies GetEsignList,
        /// which returns the rows for the grid.
        /// </summary>
        POSParent objParent;

        #endregion

        #region "Variable Declareation"

        private bool flag = false;
        ArrayList sequenceStore = new ArrayList();
        public string RxId = "";
        string DirectoryPath = "";
        public bool Success = false;
        /// <summary>
        /// Rights string set by CheckUserRights. SaveESign refuses to write anything when it equals
        /// "ReadOnly".
        /// </summary>
        public string Flag = "";
        string dynamicquery = string.Empty;
        /// <summary>
        /// Set by btnGetList_Click_1 when the search text is all digits once dashes are removed.
        /// getdata reads it and clears it in its finally block, so each search starts as a patient
        /// search unless it is set again.
        /// </summary>
        bool IsRxNo = false;
        DataTable RxDt = new DataTable();
        /// <summary>
        /// Text shown on the Topaz LCD. loadsig fills LCDmsg, PatientName and RxCount inside an
        /// Invoke, and the Verifone prompt reuses PatientName and RxCount.
        /// </summary>
        string LCDmsg = string.Empty;
        string PatientName = string.Empty;
        string RxCount = string.Empty;
        /// <summary>
        /// When true, SaveESign inserts an rx_rphinfo row that holds the signature image.
        /// SetEsignDataToDevice clears it, Topaz hotspot 0 or Verifone reply 1021 sets it, and
        /// Topaz hotspot 3 clears it again.
        /// </summary>
        public bool IsHippaCheck = false;
        /// <summary>
        /// Remark written into rx_rphinfo with a HIPAA insert. Only the Verifone 1021 branch
        /// assigns it, so a Topaz HIPAA save uses whatever value it already holds, empty unless a
        /// Verifone prompt set it earlier.
        /// </summary>
        public string HippaRemark = string.Empty;
        #endregion
        #region "ControlAllow Variable"
        /// <summary>
        /// Shared scratch array holding the last Controls.Find result. Many methods overwrite it,
        /// so its value is only meaningful right after the assignment that precedes each use.
        /// </summary>
        System.Windows.Forms.Control[] Allctrls;
        /// <summary>
        /// Focus order for keyboard navigation. Rx_Esign_Load assigns it, and every navigation
        /// method indexes into it, so key handling that reaches it before Load finds it null.
        /// </summary>
        string[] CtrlNames;
        /// <summary>
        /// "0" means no usable device. LoadDevice copies DeviceID from pos_devicesetting, and
        /// SetDevice casts it to SIM.Charge.DeviceType.
        /// </summary>
        public string EsignDeviceID = "0";
        /// <summary>
        /// Holds "Topaz", "Verifone" or "". Every device branch compares it lowercased and trimmed,
        /// so an empty value turns all device calls into no-ops.
        /// </summary>
        public string EsignDeviceName = "";
        /// <summary>
        /// Written at the end of SetDevice on the device thread. Until then the Verifone branches
        /// in loadsig, ClearEsignDevice and ClearEsignDeviceAtFormClosing skip every UPED call.
        /// </summary>
        public bool IsPinPadInit = false;
        /// <summary>
        /// Eight-character file name, without extension, of the last Verifone signature written by
        /// ShowSignatureData. An empty value makes SaveEsignImage return "error", so a save needs a
        /// fresh capture after each clear.
        /// </summary>
        string VerifoneFileName = "";
        #endregion

        #region " Get List"

        /// <summary>
        /// Copies of the picker values taken when Search is pressed, used for the From/To order
        /// check.
        /// </summary>
        private DateTime dtFrom;
        private DateTime dtTo;
        /// <summary>
        /// Table from the last search. loadsig reads the PatientName of row 0 and the row count,
        /// getdata may cut it to one row, and PrintReport and PrintReport1 print every row of it
        /// regardless of which rows are checked.
        /// </summary>
        DataTable dtList;

        #endregion
        #region " Threads"
        /// <summary>
        /// Runs SetDevice once, started from LoadDevice for Verifone devices so that connecting
        /// does not block the form.
        /// </summary>
        Thread Thread_LoadDevice = null;
        /// <summary>
        /// Each SetEsignDataToDevice call starts a new thread running loadsig. The previous thread
        /// is not waited for.
        /// </summary>
        private Thread LoadSigThread;
        #endregion

        #region "Device Members"
        /// <summary>
        /// Verifone connection built by SetDevice. It stays null until that thread finishes, and
        /// FormClosing sets it back to null.
        /// </summary>
        public SIM.Charge UPED;
        #endregion

        #region "Sig Pad Referece"
        /// <summary>
        /// Created in LoadDevice only for device ID 100 and added to groupBox1. Its PenUp event
        /// drives the hotspot flow in sigPlusNET1_PenUp.
        /// </summary>
        private Topaz.SigPlusNET sigPlusNET1;
        /// <summary>
        /// Created in LoadDevice only for the Verifone IDs, at the same position and size as the
        /// Topaz control. It shows the saved signature file.
        /// </summary>
        PictureBox picSigBox;
        /// <summary>
        /// Rows of pos_devicesetting with type Esign. LoadDevice and SetDevice read only row 0.
        /// </summary>
        DataTable dtEsignDevice;
        #endregion

        /// <summary>
        /// Despite its name, holds a comma-separated list of the columns PrintReport1(string) hid
        /// before printing. printDocument1_EndPrint makes those columns visible again.
        /// </summary>
        private string AllVisibleColumns = "";
        #region Form Object Member
        Hipaa_Remark objHipaa_Remark;
        NonPickedUpReport objNonPickedUpReport;
        PickedUpReport objPickedUpReport;
        #endregion
        Reportview objReportview = new Reportview();
        /// <summary>
        /// Report definition whose FileName is loaded into crReportDocument on each print; its
        /// typed dataset feeds both reports.
        /// </summary>
        AdvancedEsign.Esign.RptEsign objRpt = new AdvancedEsign.Esign.RptEsign();
        AdvancedEsign.Esign.DsEsign ds;
        /// <summary>
        /// Replaced on every print. The previous instance is closed first, so only one loaded
        /// report stays open at a time.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument crReportDocument;
        DataTable DtPharmacy = new DataTable();
        /// <summary>
        /// Empty until the first direct print whose dialog returns OK. After that PrintReport1
        /// prints without a dialog, and a failed print clears it so the dialog returns next time.
        /// </summary>
        string PrinterName = "";
        /// <summary>
        /// Rights are checked before InitializeComponent, and the result is boxed into Tag. When
        /// access is denied, Close runs before any designer control exists; the menu handlers in
        /// this file check the same kind of Tag on the forms they open before calling ShowDialog.
        /// If an exception is thrown, Tag keeps whatever value it had and the error is logged and
        /// shown.
        /// </summary>
        public Rx_Esign()
        {
            try
            {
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
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "Rx_Esign", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }

        }

        /// <summary>
        /// Only "FullAccess" or "ReadOnly" rights for "48" let the form open. Any other value,
        /// including an empty one, shows the not-authorized message and returns false, and an
        /// exception also returns false.
        /// </summary>
        bool CheckUserRights()
        {
            try
            {
                Flag = ClsGeneral.GetUserRights("48");
                if ((Flag != "FullAccess") && (Flag != "ReadOnly"))
                {
                    Validation.v.MsgBox("You are not Authorized. \n\r Please contact your Administrator");
                    return false;
                }
                return true;
            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "CheckUserRights", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
                return false;
            }

        }
                
        #region "ChangeControlEnter & TextBoxChange method"

        #region "Changecontrols method"

        /// <summary>
        /// Wires Return handling and input highlighting for each non-button control in CtrlNames
        /// and turns its TabStop off, so focus moves only through the CtrlNames order that
        /// ProcessCmdKey and obj_KeyDown enforce.
        /// </summary>
        void ChangeControlonEnter()
        {
            try
            {
                foreach (string str in CtrlNames)
                {
                    // Searches all children because every named control sits inside groupBox1
                    // rather than directly on the form.
                    Allctrls = this.Controls.Find(str, true);
                    // Names must be at least three characters long for Substring(0, 3). Buttons
                    // are skipped, so Return on a focused button clicks it normally instead of
                    // moving focus.
                    if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn")
                    {
                        continue;
                    }
                    if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                    {
                        continue;

                    }
                    if (Allctrls.Length == 1)
                    {
                        // The type test compares the full type name as a string, so it matches
                        // only that exact type. A subclass falls through to the empty else branch
                        // and gets no wiring.
                        if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.TextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            ((TextBox)Allctrls[0]).CharacterCasing = CharacterCasing.Upper;
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.ComboBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                        {
                            ((SearchCombo)Allctrls[0]).TextBox1.KeyDown += new KeyEventHandler(obj_KeyDown);
                            ((SearchCombo)Allctrls[0]).TextBox1.TabStop = false;
                            ((SearchCombo)Allctrls[0]).TextBox1.CharacterCasing = CharacterCasing.Upper;
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                        {
                            ((NumHLSCtrl)Allctrls[0]).textBox1.KeyDown += new KeyEventHandler(obj_KeyDown);
                            ((NumHLSCtrl)Allctrls[0]).textBox1.TabStop = false;
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.CheckBox")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Date")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.RadioButton")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }

                }

            }
            catch (System.Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", Err.Message, Err);
            }
        }


        /// <summary>
        /// Highlights the control that gains focus. The control is looked up by name, and Allctrls
        /// is overwritten in the process.
        /// </summary>
        void obj_KeyDown_Enter(object sender, EventArgs e)
        {

            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronCurrentControl(Allctrls[0]);
        }

        private void obj_KeyDown_Leave(object sender, EventArgs e)
        {

            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronControl(Allctrls[0]);
        }

        /// <summary>
        /// Does not focus str itself. It sends a synthetic Return to that control, or to the inner
        /// box of a composite, and obj_KeyDown then moves focus to the next visible, enabled
        /// control after str. ProcessCmdKey relies on this one-step offset. A control of any other
        /// type gets nothing.
        /// </summary>
        void SetFocus(string str)
        {
            try
            {
                Allctrls = this.Controls.Find(str, true);
                if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;

                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;

                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.ComboBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;

                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;

                }
                else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                {
                    obj_KeyDown(((SearchCombo)Allctrls[0]).TextBox1, new KeyEventArgs(Keys.Return));
                    return;
                }
                else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                {
                    obj_KeyDown(((NumHLSCtrl)Allctrls[0]).textBox1, new KeyEventArgs(Keys.Return));
                    return;
                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if ((Allctrls[0]).GetType().ToString() == "AdvancedEsign.Date")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.RadioButton")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }

            }
            catch (System.Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", Err.Message, Err);
            }
        }
        /// <summary>
        /// Runs before the focused control sees a key, which lets the form replace the normal Tab
        /// order and claim Escape and the paging keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int i = 0, j = 0;
            // 256 and 260 are the Win32 WM_KEYDOWN and WM_SYSKEYDOWN messages, so only key presses
            // are handled here, not key releases.
            if (msg.Msg == 256 || msg.Msg == 260)
            {
                // Keys.ToString gives "Tab, Shift" only for exactly that combination. A Tab with
                // any other modifier matches neither branch and goes to the base method.
                if (keyData.ToString().Trim() == "Tab, Shift")
                {
                    i = 0;
                    foreach (string str in CtrlNames)
                    {
                        if (str.Equals(this.ActiveControl.Name))
                        {
                            // Turns the current position into the index passed to SetFocus.
                            // SetFocus advances one step, so findPreviouscontrolIndex returns the
                            // index just before the target.
                            j = findPreviouscontrolIndex(i);


                            if (j == -1)
                            {
                                // A j of -1 means the previous control is index 0, which SetFocus
                                // cannot reach because nothing comes before it, so index 0 is
                                // focused directly.
                                setctrlfocus((this.Controls.Find(CtrlNames[0], true))[0]);
                            }
                            else if (j > -2)
                            {
                                SetFocus(CtrlNames[j]);
                            }
                            else
                            {
                                // A j of -2 or lower comes from being on the first control, so
                                // Shift+Tab wraps to the last name in the list.
                                setctrlfocus((this.Controls.Find(CtrlNames[CtrlNames.Length - 1], true))[0]);
                            }
                            return true;

                        }
                        i = i + 1;
                    }
                    // When the active control is not in CtrlNames, the key is still consumed and
                    // focus stays where it is. The same holds for plain Tab below.
                    return true;
                }
                if (keyData.ToString().Trim() == "Tab")
                {
                    i = 0;
                    foreach (string str in CtrlNames)
                    {
                        if (str.Equals(this.ActiveControl.Name))
                        {
                            // Wraps from the last name to the first. With twelve names, i is 11
                            // and i - (12 - 1) gives index 0.
                            if (i == CtrlNames.Length - 1)
                            {
                                ClsGeneral.setctrlfocus(this.Controls.Find(str, true)[0], this.Controls.Find(CtrlNames[i - (CtrlNames.Length - 1)], true)[0]);
                            }
                            else
                            {
                                // Passing the current name to SetFocus moves focus to the next
                                // usable control after it.
                                SetFocus(CtrlNames[i]);
                            }
                            return true;

                        }
                        i = i + 1;
                    }
                    return true;
                }
                // Escape is consumed here, so it resets the search instead of reaching the form's
                // CancelButton through dialog-key processing.
                if (keyData.ToString().Trim() == "Escape")
                {
                    Reset();
                    return true;
                }

                // Scrolls the grid up by one row and never below row 0. The two branches after the
                // first do the same thing.
                if (keyData.ToString().Trim() == "PageUp")
                {
                    if (dgvSearch.Rows.Count > 0)
                    {
                        if (dgvSearch.FirstDisplayedScrollingRowIndex <= 0)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = 0;
                        }
                        else if (dgvSearch.FirstDisplayedScrollingRowIndex < dgvSearch.Rows.Count - 1)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex - 1;
                        }
                        else
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex - 1;
                        }
                    }
                    return true;
                }
                // "Next" is the name Keys.ToString gives for PageDown. The grid scrolls down one
                // row and stops at the last row; with 5 rows and row 4 on top, it stays at 4.
                if (keyData.ToString().Trim() == "Next")
                {
                    if (dgvSearch.Rows.Count > 0)
                    {
                        if (dgvSearch.FirstDisplayedScrollingRowIndex <= 0 && dgvSearch.Rows.Count > 1)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex + 1;

                        }
                        else if (dgvSearch.FirstDisplayedScrollingRowIndex >= dgvSearch.Rows.Count - 1)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.Rows.Count - 1;
                        }
                        else
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex + 1;
                        }
                    }
                    return true;
                }

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Walks backward from currentIndex to the nearest earlier control that is visible and
        /// enabled and returns that index minus one, because SetFocus then advances onto it. Called
        /// with 0 it returns -2. For a TabPage it first selects the previous page of its TabControl
        /// and keeps walking. Example from txtSearch2 (index 3): txtRxId (2) is hidden, so the walk
        /// goes on to dtpTo (1), which is visible, returns 0, and SetFocus("dtpFrom") lands on
        /// dtpTo.
        /// </summary>
        int findPreviouscontrolIndex(int currentIndex)
        {
            if (currentIndex == 0)
                return currentIndex - 2;
            else
            {
                Allctrls = this.Controls.Find(CtrlNames[currentIndex - 1], true);
                if (Allctrls[0].Visible == true && Allctrls[0].Enabled == true)
                {
                    if ((Allctrls[0]).GetType().ToString() == "System.Windows.Forms.TabPage")
                    {
                        if (((TabControl)(Allctrls[0].Parent)).SelectedIndex > 0)
                        {
                            ((TabControl)(Allctrls[0].Parent)).SelectedIndex = ((TabControl)(Allctrls[0].Parent)).SelectedIndex - 1;
                        }
                        return findPreviouscontrolIndex(currentIndex - 1);
                    }
                    else
                    {
                        return currentIndex - 2;
                    }
                }
                else
                {
                    return findPreviouscontrolIndex(currentIndex - 1);
                }
            }
        }
        /// <summary>
        /// Upper-cases the text of a TextBox, MaskedTextBox or SearchCombo box. It then puts the
        /// caret back at the end, because assigning Text resets the selection to the start.
        /// </summary>
        private void obj_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.ToUpper();
                    ((TextBox)sender).Select(((TextBox)sender).Text.Length, 0);
                }
                else if (sender.GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                {
                    ((MaskedTextBox)sender).Text = ((MaskedTextBox)sender).Text.ToUpper();
                    ((MaskedTextBox)sender).Select(((MaskedTextBox)sender).Text.Length, 0);
                }
                else if (sender.GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                {
                    ((SearchCombo)sender).TextBox1.Text = ((SearchCombo)sender).TextBox1.Text.ToUpper();
                    ((SearchCombo)sender).TextBox1.Select(((SearchCombo)sender).TextBox1.Text.Length, 0);
                }
                else if (sender.GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                {
                    ((NumHLSCtrl)Allctrls[0]).textBox1.Text = ((NumHLSCtrl)Allctrls[0]).textBox1.Text.ToUpper();
                    ((NumHLSCtrl)Allctrls[0]).textBox1.Select(((NumHLSCtrl)Allctrls[0]).textBox1.Text.Length, 0);
                }
            }
            catch (Exception Ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("PharmacyInfo", "obj_TextChanged", Ex.Message, Ex);
                Validation.v.MsgBox(Ex.Message);
            }
        }

        #region "getfocusonnextcontrol"

        /// <summary>
        /// Finds CurrentCtrl in CtrlNames and focuses the first later control that is visible and
        /// enabled. At the last name nothing moves. Example: after dtpTo comes txtRxId, which is
        /// hidden, so CurrentCtrl becomes "txtRxId", the loop reaches that name at i = 2 and
        /// focuses txtSearch2 at index 3.
        /// </summary>
        private void GetFocusOnNextControl(string CurrentCtrl)
        {
            try
            {
                int i = 0, j = 0;

                foreach (string str in CtrlNames)
                {
                    if (str == CurrentCtrl)
                    {
                        j = i + 1;
                        if (CtrlNames.Length > j)
                        {
                            Allctrls = this.Controls.Find(CtrlNames[j], true);
                            if (Allctrls[0].Name.Contains("tb"))
                            {
                                continue;
                            }
                            while (true)
                            {
                                j = j + 1;
                                if (Allctrls[0].Visible == true && Allctrls[0].Enabled == true)
                                {

                                    if (Allctrls.Length == 1)
                                    {
                                        ClsGeneral.setctrlfocus(this.Controls.Find(str, true)[0], Allctrls[0]);
                                        return;

                                    }
                                }
                                else
                                {
                                    // Renaming CurrentCtrl to the skipped control makes the next
                                    // pass of the foreach match that name, so the search continues
                                    // one place further along the list.
                                    CurrentCtrl = Allctrls[0].Name;
                                    break;
                                }
                            }

                        }
                        else
                        {
                            return;
                        }
                    }
                    i = i + 1;
                }
            }
            catch (System.Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "GetFocusOnNextControl", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }
        }
        /// <summary>
        /// Composite controls are focused through their inner text box, because the outer control
        /// does not take typing. Focus followed by Select makes the control active inside its
        /// container.
        /// </summary>
        private void setctrlfocus(Control ctrl)
        {
            if ((ctrl).GetType().ToString() == "System.Windows.Forms.TextBox")
            {
                ((TextBox)ctrl).Focus();
                ((TextBox)ctrl).Select();
            }
            else if ((ctrl).GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
            {

                ((MaskedTextBox)ctrl).Focus();
                ((MaskedTextBox)ctrl).Select();
            }
            else if ((ctrl).GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
            {
                ((SearchCombo)ctrl).TextBox1.Focus();
                ((SearchCombo)ctrl).TextBox1.Select();

            }
            else if ((ctrl).GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
            {
                ((NumHLSCtrl)ctrl).textBox1.Focus();
                ((NumHLSCtrl)ctrl).textBox1.Select();
            }
            else
            {
                ctrl.Focus();
                ctrl.Select();
            }
        }

        #endregion

        #region "Move To Next Control"

        /// <summary>
        /// Acts only on Return. For composite controls the sender is the inner box, so the Parent's
        /// type and name decide where the focus search starts.
        /// </summary>
        private void obj_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (((Control)sender).Parent.GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                    {
                        GetFocusOnNextControl(((Control)sender).Parent.Name);
                    }
                    else if (((Control)sender).Parent.GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                    {
                        try
                        {
                            // Moves on only while the combo's result grid is hidden, so Return
                            // inside an open result list is left to the combo.
                            if (((SearchCombo)((Control)sender).Parent).SetCtr.Visible == false)
                            {
                                GetFocusOnNextControl(((Control)sender).Parent.Name);
                            }
                        }
                        catch
                        {


                            GetFocusOnNextControl(((Control)sender).Parent.Name);

                        }
                    }
                    else
                    {
                        GetFocusOnNextControl(((Control)sender).Name);
                    }
                }
            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "obj_KeyDown", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }
        }

        #endregion
        #endregion

        #region "Event Handler Methods"

        private void Rx_Esign_Load(object sender, EventArgs e)
        {
            try
            {
                // Fixes both the keyboard order and the set of controls that get wired. Every name
                // must exist on the form, or the Find lookups throw.
                CtrlNames = new string[] { "dtpFrom", "dtpTo", "txtRxId", "txtSearch2", "btnGetList", "btnPrint", "btnPrint1", "btnCancel", "btnSelectAll", "btnUnselectAll", "btn__Save", "btn__clear" };

                ChangeControlonEnter();
                Icon = AdvancedEsign.Properties.Resources.esign;
                // Reset runs before LoadDevice, while EsignDeviceName is still empty, so
                // ClearEsignDevice skips device calls on controls that do not exist yet.
                Reset();

                // txtSearch2 searches patients and shows its results in DgvsearchGrid. The grid is
                // moved just below the box, enlarged and brought to the front so it covers the
                // controls beneath it.
                txtSearch2.TextBox1.Width = txtSearch2.Width;
                txtSearch2.CtrlType = "patient";
                txtSearch2.SetCtr = DgvsearchGrid;
                DgvsearchGrid.BringToFront();
                DgvsearchGrid.Location = new Point(401, 57);
                DgvsearchGrid.Size = new Size(577, 112);
                // Reads the signature pad setting from the first RX_Miscellaneous row. Rows[0]
                // throws when that table is empty, and the catch reports it.
                DataTable dt = DB.GetData("select top 1 isnull(IsSigPadDisplay,'0') as 'IsSigPadDisplay' from RX_Miscellaneous");
                if (dt.Rows[0]["IsSigPadDisplay"].ToString().Trim() == "1")
                {
                    btn__Save.Visible = true;
                    btn__clear.Visible = true;
                    btnSelectAll.Visible = true;
                    btnUnselectAll.Visible = true;
                    // Save and Reset stay disabled until loadsig has set up the device for a
                    // result list.
                    btn__Save.Enabled = false;
                    btn__clear.Enabled = false;
                    LoadDevice();
                }
                else
                {
                    btnSelectAll.Visible = false;
                    btnUnselectAll.Visible = false;
                    btn__Save.Visible = false;
                    btn__clear.Visible = false;
                }
                txtSearch2.TextBox1.Focus();
            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "Rx_Esign_Load", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }
            finally
            {
                // Runs even after an error, so the patient search box always ends up focused.
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }

        /// <summary>
        /// Called by Load, Escape and Cancel. It sets the range to one month before the current
        /// date through the current date, hides the grid and the selection buttons, and clears the
        /// signature device.
        /// </summary>
        public void Reset()
        {

            dtpFrom.Value = GlobalVariables.CurrentDate.AddMonths(-1);
            dtpTo.Value = GlobalVariables.CurrentDate;
            Visiblectrl(false);

            txtRxId.Visible = false;

            txtSearch2.TextBox1.Focus();
            txtSearch2.TextBox1.Select();

            ClearEsignDevice();

        }

        private void Visiblectrl(bool res)
        {
            btnSelectAll.Visible = res;
            btnUnselectAll.Visible = res;
            dgvSearch.Visible = res;
            TxtSignClear();
        }

        #region "Search Method"

        #region "fetch the Data"

        /// <summary>
        /// Returns the WHERE clause for GetEsignList. Fill dates are reduced to their date part and
        /// compared inclusively at both ends, so a fill late in the day on the To date still
        /// matches. Only rows whose isesigned is null or false are kept, and only the listed
        /// rxstatus values; that list must match the one getdata checks.
        /// </summary>
        private String GetDynamicQuery()
        {
            try
            {
                dynamicquery = "";

                dynamicquery = " Where convert(datetime,convert(varchar(15),Fill_Date,101)) >=convert(datetime,convert(varchar(15),'" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101)) and convert(datetime,convert(varchar(15),Fill_Date,101)) <= convert(datetime,convert(varchar(15),'" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture).Trim() + "',101)) and isnull(isesigned,'0') = 'false' and rxstatus in (3,9,10,8,5,1) ";

                // Adds a patient filter whenever Tag is not null, with apostrophes doubled.
                // clearFormData leaves Tag at 0, which is not null, so the filter then becomes
                // PatientID = '0'.
                if (txtSearch2.Tag != null)
                {
                    dynamicquery = dynamicquery + " and PatientID ='" + txtSearch2.Tag.ToString().Replace("'", "''") + "'";
                }
                return dynamicquery;
            }
            catch
            {
                return "";
            }
        }

        private void btnGetList_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Reads the signature pad setting again on every search and shows or hides Save
                // and Reset to match it.
                DataTable dtresult = DB.GetData("select top 1 isnull(IsSigPadDisplay,'0') as 'IsSigPadDisplay' from RX_Miscellaneous");
                if (dtresult.Rows[0]["IsSigPadDisplay"].ToString().Trim() == "1")
                {
                    btn__Save.Visible = true;
                    btn__clear.Visible = true;
                }
                else
                {
                    btn__Save.Visible = false;
                    btn__clear.Visible = false;
                }

                Cursor.Current = Cursors.WaitCursor;
                dtFrom = dtpFrom.Value;
                dtTo = dtpTo.Value;

                if (string.IsNullOrEmpty(txtSearch2.TextBox1.Text.Trim()))
                {
                    Validation.v.MsgBox("Invaild Patient.");
                    txtSearch2.TextBox1.Focus();
                    txtSearch2.TextBox1.Select();
                    return;
                }

                // Compares full DateTime values, time included. Reset fills both pickers from the
                // same current date, so the default range passes.
                if (DateTime.Compare(dtFrom, dtTo) > 0)
                {
                    Validation.v.MsgBox("From Date should be less than To Date");
                    dtpFrom.Focus();
                    dtpFrom.Select();
                    return;
                }

                try
                {
                    // A search such as "123-456" becomes "123456", which is numeric, so the search
                    // runs by Rx number.
                    if (ClsGeneral.IsNumeric(txtSearch2.TextBox1.Text.Trim().Replace("-", "")))
                    {
                        IsRxNo = true;
                    }    
                    // Text that is not numeric must come with a patient picked from the combo,
                    // which puts the id in Tag. A name typed without picking leaves Tag empty and
                    // is rejected.
                    if (!IsRxNo && string.IsNullOrEmpty(Convert.ToString(txtSearch2.Tag)))
                    {
                        Validation.v.MsgBox("Invaild Patient.");
                        txtSearch2.TextBox1.Focus();
                        return;
                    }
                }
                catch
                {
                    // If the test throws, the search continues as a patient search.
                    IsRxNo = false;
                }
                Cursor.Current = Cursors.WaitCursor;

                getdata(true);

            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnGetList_Click", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the grid for the current criteria. An Rx-number search first looks up that Rx's
        /// patient, then lists all of that patient's unsigned rows. showmsg only controls whether
        /// "No Record Found" is shown.
        /// </summary>
        private void getdata(bool showmsg)
        {
            try
            {
                string RecordId = "0";
                if (IsRxNo)
                {
                    // rxSearchid is matched with dashes removed and apostrophes doubled.
                    DataTable Dt = DB.GetData("select patientid,recordid,rxstatus,m.[Status] from rx_process rp left join mrxstatus m on rp.rxstatus = m.ID where rxSearchid = '" + txtSearch2.TextBox1.Text.Replace("-", "").Trim().Replace("'", "''") + "'");
                    if (Dt.Rows.Count > 0)
                    {
                        // Overwrites Tag with the Rx's patient id, so GetDynamicQuery then filters
                        // on that patient.
                        txtSearch2.Tag = Dt.Rows[0]["patientid"].ToString();
                        RecordId = Dt.Rows[0]["recordid"].ToString();
                        string rxstatus = Dt.Rows[0]["rxstatus"].ToString();
                        // Wrapping both sides in commas makes the match whole-token: status 1
                        // checks ",1," and does not match inside ",10,".
                        if (!(",3,9,10,8,5,1,".Contains("," + rxstatus.ToString() + ",")))
                        {
                            // Returns with the previous grid contents left in place. IsRxNo is
                            // still cleared in the finally block.
                            Validation.v.MsgBox("Invalid Rx#..!!\r\n\r\nSince Rx# is in  ' " + Dt.Rows[0]["Status"].ToString() + " '  Status");
                            return;
                        }

                    }
                    else
                    {
                        // An unknown Rx number clears and hides the grid.
                        if (showmsg == true)
                            Validation.v.MsgBox("No Record Found.");
                        Visiblectrl(false);
                        txtSearch2.TextBox1.Focus();
                        dgvSearch.DataSource = null;
                        return;
                    }
                }

                DataView dv = new DataView();
                objParent = new POSParent(GlobalVariables.CurrentDate);
                dtList = new DataTable();
                dtList = objParent.GetEsignList(GetDynamicQuery());


                if (dtList.Rows.Count > 0)
                {
                    if (IsRxNo)
                    {
                        if (dtList.Rows.Count > 1)
                        {
                            // Only on an Rx-number search that finds more than one unsigned row
                            // for the patient. Answering No narrows the list to the searched Rx
                            // alone; Yes keeps every row.
                            if (Validation.v.MsgBoxWarningYesNo("This patient has more then 1 Rx which is not signed for.would you like to display all") == DialogResult.No)
                            {
                                // Clones the table structure, picks the searched row by RecordId
                                // and checks its status again before building a one-row table.
                                DataTable Dt = dtList.Clone();
                                DataRow[] rows = dtList.Select("Recordid = " + RecordId);
                                DataTable DtCheckrxstatus = DB.GetData("select rxstatus,m.[Status] from rx_process rp left join mrxstatus m on rp.rxstatus = m.ID where recordid = '" + RecordId + "'");
                                if (!(",3,9,10,8,5,1,".Contains("," + ClsGeneral.GetDataField(DtCheckrxstatus, "rxstatus", 0) + ",")))
                                {
                                    Validation.v.MsgBox("Invalid Rx# " + rows[0]["RxId"].ToString() + " ..!!\r\n\r\nSince Rx# is in  ' " + DtCheckrxstatus.Rows[0]["Status"].ToString() + " '  Status");
                                    return;
                                }
                                if (rows.Length > 0)
                                {
                                    Dt.Rows.Clear();
                                    Dt.Rows.Add(Dt.NewRow());
                                    foreach (DataColumn dc in dtList.Columns)
                                    {
                                        // Copies every column of the matched row into the new row
                                        // as a string.
                                        Dt.Rows[Dt.Rows.Count - 1][dc.ColumnName] = rows[0][dc.ColumnName].ToString();
                                    }
                                    Dt.AcceptChanges();
                                    dtList = Dt;
                                    dtList.AcceptChanges();
                                }
                            }
                            else
                            {
                            }
                        }
                    }
                    DataTable dtDevice = DB.GetData("select top 1 isnull(IsSigPadDisplay,'0') as 'IsSigPadDisplay' from RX_Miscellaneous");
                    if (dtDevice.Rows[0]["IsSigPadDisplay"].ToString().Trim() == "1")
                    {
                        btn__Save.Visible = true;
                        btn__clear.Visible = true;
                        // Starts loadsig on a worker thread. dtList already holds the final rows,
                        // because loadsig reads the row count and PatientName from it.
                        SetEsignDataToDevice();
                    }
                    else
                    {
                        btn__Save.Visible = false;
                        btn__clear.Visible = false;
                    }

                    // Removes the button column that an earlier SetGridWidth added, before the new
                    // table is bound; SetGridWidth adds it back.
                    if (dgvSearch.Columns.Count > 1)
                    {
                        dgvSearch.Columns.Remove("btnEdit");
                    }
                    // GetEsignList must return an SNo column, or Remove throws and the catch shows
                    // the error.
                    dtList.Columns.Remove("SNo");
                    dgvSearch.Visible = true;
                    dgvSearch.DataSource = ClsGeneral.AutoNumberedTable(dtList);
                    // Must run after binding, because it looks up the bound columns by name.
                    SetGridWidth();
                    Visiblectrl(true);
                }
                else
                {
                    groupBox1.Visible = true;
                    if (showmsg == true)
                        Validation.v.MsgBox("No Record Found.");
                    Visiblectrl(false);
                    txtSearch2.TextBox1.Focus();
                    dgvSearch.DataSource = null;

                    groupBox1.Visible = true;
                    // With no rows the device is cleared as well, so a previous patient's prompt
                    // does not stay on it.
                    ClearEsignDevice();
                }
            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "getdata", Err.Message, Err);
                Validation.v.MsgBox(Err.Message);
            }
            finally
            {
                // Clears the flag whether the search succeeded, returned early or failed.
                IsRxNo = false;
            }
        }

        #endregion

        #endregion

        #region "Esign Code"
        /// <summary>
        /// Reads the first Esign device row and builds the matching on-screen signature area in
        /// groupBox1. With no row, or an ID outside both lists, the device name ends up empty and
        /// the ID "0".
        /// </summary>
        public void LoadDevice()
        {
            dtEsignDevice = DB.GetData("select * from pos_devicesetting where [type] = 'Esign'");
            if (dtEsignDevice.Rows.Count > 0)
            {
                EsignDeviceID = dtEsignDevice.Rows[0]["DeviceID"].ToString();
                // ID 100 selects the Topaz tablet control, which is created at runtime at the same
                // position and size used for the Verifone picture box.
                if (EsignDeviceID == "100")//Topaz
                {
                    EsignDeviceName = "Topaz";

                    sigPlusNET1 = new Topaz.SigPlusNET();
                    groupBox1.Controls.Add(sigPlusNET1);
                    sigPlusNET1.BackColor = SystemColors.ActiveCaption;
                    sigPlusNET1.Location = new Point(439, 63);
                    sigPlusNET1.Name = "sigPlusNET1";
                    sigPlusNET1.Size = new System.Drawing.Size(307, 98);
                    sigPlusNET1.TabIndex = 753576780;
                    sigPlusNET1.Text = "sigPlusNET1";
                    sigPlusNET1.PenUp += new System.EventHandler(sigPlusNET1_PenUp);
                    sigPlusNET1.Visible = true;
                    // Enables the tablet, then clears any strokes and the LCD left on it.
                    sigPlusNET1.SetTabletState(1);
                    sigPlusNET1.ClearTablet();
                    sigPlusNET1.LCDClear();
                }
                else if (new string[] { "4", "5", "6", "8", "13", "15" }.Contains(EsignDeviceID))//Verifone
                {
                    EsignDeviceName = "Verifone";
                    picSigBox = new PictureBox();
                    picSigBox.BorderStyle = BorderStyle.FixedSingle;
                    groupBox1.Controls.Add(picSigBox);
                    picSigBox.BackColor = Color.GhostWhite;
                    picSigBox.Location = new Point(439, 63);
                    picSigBox.Name = "picSigBox";
                    picSigBox.Size = new System.Drawing.Size(307, 98);
                    picSigBox.TabIndex = 753576780;
                    picSigBox.Text = "picSigBox";
                    picSigBox.Visible = true;
                    // SetDevice connects on its own high-priority thread, so the form finishes
                    // loading while the pin pad initializes.
                    Thread_LoadDevice = new Thread(new ThreadStart(SetDevice));
                    Thread_LoadDevice.Priority = ThreadPriority.Highest;
                    Thread_LoadDevice.Start();
                                      
                }
                else
                {
                    EsignDeviceName = "";
                    EsignDeviceID = "0";
                }
            }
        }

        /// <summary>
        /// Builds UPED from the first device row and records whether it initialized. It runs on
        /// Thread_LoadDevice, and IDs outside its list leave UPED null and IsPinPadInit false.
        /// </summary>
        public void SetDevice()
        {
            if (dtEsignDevice == null || dtEsignDevice.Rows.Count <= 0) return;
            if (new string[] { "0", "1", "2", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16" }.Contains(dtEsignDevice.Rows[0]["DeviceID"].ToString()))
            {

                string DeviceType = dtEsignDevice.Rows[0]["CommType"].ToString();
                string ComSerialPort = dtEsignDevice.Rows[0]["ComPort"].ToString();
                string ComSerialBaud = dtEsignDevice.Rows[0]["Baud"].ToString();
                string ComSerialDatabits = dtEsignDevice.Rows[0]["Databits"].ToString();
                string ComSerialParity = dtEsignDevice.Rows[0]["Parity"].ToString();
                string strIPAddress = dtEsignDevice.Rows[0]["IPAddress"].ToString();
                string IPPort = dtEsignDevice.Rows[0]["IPPort"].ToString();
                string IPSSl = dtEsignDevice.Rows[0]["IPSSL"].ToString();
                string sslCertificate = dtEsignDevice.Rows[0]["SSLCertificate"].ToString();
                string SwipeTimeout = dtEsignDevice.Rows[0]["SwipeTimeout"].ToString();
                string loggingLevel = dtEsignDevice.Rows[0]["LoggingLevel"].ToString();
                // The IP constructor is used only when CommType is "IP" (trimmed, any case) and
                // the ID is a Verifone one. Every other case uses the serial settings.
                if (DeviceType.Trim().ToUpper() == "IP" && new string[] { "4", "5", "6", "8", "13", "15" }.Contains(EsignDeviceID))
                {
                    // IPSSL equal to "1" turns SSL on. LoggingLevel and the device ID must be
                    // integer strings, or Convert.ToInt32 throws.
                    UPED = new SIM.Charge(strIPAddress, IPPort, IPSSl == "1" ? true : false, sslCertificate, "15", (SIM.Charge.DeviceType)Convert.ToInt32(EsignDeviceID), Convert.ToInt32(loggingLevel));
                }
                else
                {
                    UPED = new SIM.Charge(ComSerialPort, ComSerialBaud, ComSerialParity, ComSerialDatabits, (SIM.Charge.DeviceType)Convert.ToInt32(EsignDeviceID), Convert.ToInt32(loggingLevel));
                }
                // Set last, so every Verifone branch that checks it sees a finished UPED.
                IsPinPadInit = UPED.IsInitialized;
            }
        }

        /// <summary>
        /// Clears the HIPAA choice and restarts the device prompt on a new thread, because loadsig
        /// blocks while it waits for device replies. getdata and the Reset button both call it.
        /// </summary>
        private void SetEsignDataToDevice()
        {
            IsHippaCheck = false;
            LoadSigThread = new Thread(new ThreadStart(loadsig));
            LoadSigThread.Priority = ThreadPriority.Highest;
            LoadSigThread.Start();
        }

        /// <summary>
        /// Topaz: enables the tablet so it accepts commands, refreshes the full 240 by 128 LCD,
        /// resets the windows, drops all hotspots and then disables the tablet. Verifone: cancels
        /// any pending prompt once initialized and forgets the last signature file.
        /// </summary>
        private void ClearEsignDevice()
        {
            if (EsignDeviceName.ToLower().Trim() == "topaz")
            {
                sigPlusNET1.SetTabletState(1);
                sigPlusNET1.LCDRefresh(0, 0, 0, 240, 128);
                sigPlusNET1.LCDSetWindow(0, 0, 240, 128);
                sigPlusNET1.SetSigWindow(1, 0, 0, 240, 128);
                sigPlusNET1.KeyPadClearHotSpotList();
                sigPlusNET1.SetLCDCaptureMode(1);
                sigPlusNET1.SetTabletState(0);

            }
            else if (EsignDeviceName.ToLower().Trim() == "verifone")
            {
                if (IsPinPadInit == true)
                {
                    UPED.CancelTransaction();
                    UPED.ClearProps();
                }
                VerifoneFileName = "";
                // picSigBox exists whenever the name is "verifone", because LoadDevice creates
                // both together.
                picSigBox.ImageLocation = null;
            }
        }

        /// <summary>
        /// Same cleanup as ClearEsignDevice. It also drops the Topaz control reference, so no later
        /// call on the tablet is possible after closing.
        /// </summary>
        private void ClearEsignDeviceAtFormClosing()
        {
            if (EsignDeviceName.ToLower().Trim() == "topaz")
            {
                sigPlusNET1.SetTabletState(1);
                sigPlusNET1.LCDRefresh(0, 0, 0, 240, 128);
                sigPlusNET1.LCDSetWindow(0, 0, 240, 128);
                sigPlusNET1.SetSigWindow(1, 0, 0, 240, 128);
                sigPlusNET1.KeyPadClearHotSpotList();
                sigPlusNET1.SetLCDCaptureMode(1);
                sigPlusNET1.SetTabletState(0);
                sigPlusNET1 = null;

            }
            else if (EsignDeviceName.ToLower().Trim() == "verifone")
            {
                if (IsPinPadInit == true)
                {
                    UPED.CancelTransaction();
                    UPED.ClearProps();
                }
                VerifoneFileName = "";
                picSigBox.ImageLocation = null;
            }
        }

        /// <summary>
        /// Runs on LoadSigThread. It puts the patient name and Rx count on the device, offers the
        /// HIPAA choice when the patient has no rx_rphinfo row, and on Verifone also collects the
        /// signature. Every UI read or write goes through Invoke.
        /// </summary>
        private void loadsig()
        {
            try
            {
                string Patientid = "0";
                DataTable dtresult;
                // Invoke runs the delegate on the UI thread and waits for it, so Patientid,
                // assigned inside it, is ready on the next line.
                Invoke((MethodInvoker)delegate
                {
                    btn__Save.Enabled = false;
                    btn__clear.Enabled = false;

                    if (ClsGeneral.IsNumeric(txtSearch2.TextBox1.Text.Replace("-", "").Trim()))
                    {
                        dtresult = DB.GetData("select isnull(PatientID,0) as 'PatientID' from rx_process where rxSearchid ='" + txtSearch2.TextBox1.Text.Replace("-", "").Trim().Replace("'", "''") + "'");
                        if (dtresult.Rows.Count > 0)
                        {
                            Patientid = dtresult.Rows[0]["PatientID"].ToString().Trim();

                        }
                        else
                        {
                            // Tag is set at this point, either by getdata for an Rx search or by
                            // the patient pick for a name search.
                            Patientid = txtSearch2.Tag.ToString();
                        }
                    }
                    else
                    {
                        Patientid = txtSearch2.Tag.ToString();
                    }
                });
                if (EsignDeviceName.ToLower().Trim() == "topaz")
                {
                    // The whole Topaz setup runs inside Invoke, because the tablet control belongs
                    // to the UI thread.
                    Invoke((MethodInvoker)delegate
                    {
                        sigPlusNET1.SetTabletState(1);
                        sigPlusNET1.ClearTablet();
                        sigPlusNET1.SetLCDCaptureMode(2);
                        sigPlusNET1.LCDSetWindow(0, 0, 1, 1);
                        sigPlusNET1.SetSigWindow(1, 0, 0, 1, 1);
                        sigPlusNET1.LCDRefresh(0, 0, 0, 240, 128);
                        sigPlusNET1.SetTranslateBitmapEnable(false);
                        // Registers hotspots 2 and 3. sigPlusNET1_PenUp checks them after each pen
                        // lift.
                        sigPlusNET1.KeyPadAddHotSpot(2, 1, 70, 95, 30, 30);
                        sigPlusNET1.KeyPadAddHotSpot(3, 1, 132, 95, 40, 30);

                        // All rows belong to one patient, because the list is filtered by
                        // PatientID, so row 0 gives the name. Apostrophes are removed from it for
                        // the display.
                        PatientName = dtList.Rows[0]["PatientName"].ToString().Replace("'", "").ToUpper().Trim();
                        RxCount = "Total Rx : " + dtList.Rows.Count.ToString().Trim();
                        LCDmsg = RxCount;
                        sigPlusNET1.LCDSendGraphic(1, 2, 0, 0, AdvancedEsign.Properties.Resources.EsignBox);

                        var charlist = PatientName.ToUpper().Trim() + "\r\n" + LCDmsg;
                        sigPlusNET1.LCDWriteString(0, 2, 0, 2, new System.Drawing.Font("Times New Roman", 9, FontStyle.Bold), charlist);
                        sigPlusNET1.LCDWriteString(0, 2, 10, 35, new System.Drawing.Font("Times New Roman", 7, FontStyle.Regular), "Please Press Next to continue...");
                        sigPlusNET1.LCDSendGraphic(0, 2, 70, 110, AdvancedEsign.Properties.Resources.next_clear);
                        dtresult = DB.GetData("select PatientId from rx_rphinfo where PatientID ='" + Patientid.Replace("'", "''") + "'");
                        // A patient without an rx_rphinfo row also gets hotspot 0 and the HIPAA
                        // checkbox graphic.
                        if (dtresult.Rows.Count == 0)
                        {
                            sigPlusNET1.KeyPadAddHotSpot(0, 1, 11, 55, 15, 25);
                            sigPlusNET1.LCDSendGraphic(0, 2, 10, 64, AdvancedEsign.Properties.Resources.HippaCheckBox);
                        }
                        sigPlusNET1.SetLCDCaptureMode(2);
                        // Save and Reset are enabled only after the tablet is set up.
                        btn__Save.Enabled = true;
                        btn__clear.Enabled = true;
                    });
                }
                else if (IsPinPadInit == true && EsignDeviceName.ToLower().Trim() == "verifone")
                {
                    Invoke((MethodInvoker)delegate { picSigBox.Image = null; });
                    UPED.CancelTransaction();
                    UPED.ClearProps();
                    Invoke((MethodInvoker)delegate
                    {
                        PatientName = dtList.Rows[0]["PatientName"].ToString().Replace("'", "").ToUpper().Trim();
                        RxCount = "Total Rx : " + dtList.Rows.Count.ToString().Trim();
                    });
                    // Sends a prompt holding the patient name and Rx count and blocks this worker
                    // thread until the pin pad answers. The reply is checked below for the codes
                    // 1001 and 1031.
                    var ressignimage = UPED.SendMxCommand("\u0002XMBX\u001CPatient Rx Info\u001CName : " + PatientName + "\n" + RxCount + " " + "\nPlease Press YES to Esign..\u001C2\u001C3\u001C0\u0003", true, true, "60");
                    // On 1001, a patient without an rx_rphinfo row gets a second prompt. A patient
                    // who has one goes straight to the signature request.
                    if (ressignimage.Trim().Contains("1001"))
                    {
                        dtresult = DB.GetData("select PatientID from rx_rphinfo where PatientID ='" + Patientid.Replace("'", "''") + "'");
                        if (dtresult.Rows.Count == 0)
                        {
                            var hippapopup = UPED.SendMxCommand("\u0002XMBX\u001CPatient Rx Info\u001CName : " + PatientName + "\nAssigned For HIPPA.." + "\n" + "Please Press YES to Esign..\u001C4\u001C4\u001C0\u0003", true, true, "60");
                            // Reply 1021 sets the HIPAA flag and remark before the signature
                            // request. 1011 and 1031 request the signature with the flag false.
                            // Any other reply leaves both buttons disabled.
                            if (hippapopup.Trim().Contains("1021"))
                            {
                                IsHippaCheck = true;
                                HippaRemark = "Patient Assigned For HIPPA";
                                RequestCustomerSig();
                            }
                            else if (hippapopup.Trim().Contains("1011"))
                            {
                                RequestCustomerSig();
                                IsHippaCheck = false;
                            }
                            else if (hippapopup.Trim().Contains("1031"))
                            {
                                RequestCustomerSig();
                                IsHippaCheck = false;
                            }
                        }
                        else
                        {
                            RequestCustomerSig();
                        }
                    }
                    // On 1031 to the first prompt the transaction is cancelled and only Reset is
                    // enabled, so the prompt can be restarted.
                    if (ressignimage.Trim().Contains("1031"))
                    {
                        UPED.CancelTransaction();
                        UPED.ClearProps();
                        Invoke((MethodInvoker)delegate { btn__clear.Enabled = true; });
                    }
                }
            }
            catch (Exception Err)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "loadsig", Err.GetBaseException().Message, Err);
                Validation.v.MsgBox(Err.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Called from loadsig's worker thread. It blocks while the customer signs, then marshals
        /// the result to the UI thread.
        /// </summary>
        private void RequestCustomerSig()
        {
            UPED.SwipeTimeout = 60;
            VerifoneFileName = "";
            if (UPED.PromptForCustomerSignature())
            {
                Invoke((MethodInvoker)delegate
                {
                    // GetSignatureData is a Base64 string. ShowSignatureData writes it to a file
                    // and sets VerifoneFileName, which SaveEsignImage returns on save.
                    ShowSignatureData(UPED.GetSignatureData);
                    btn__Save.Enabled = true;
                    btn__clear.Enabled = true;
                });
            }
            else
            {
                // A failed or timed-out capture shows the device error code and description, and
                // Save stays disabled.
                Invoke((MethodInvoker)delegate { Validation.v.MsgBox(UPED.ErrorCode + ": " + UPED.ErrorDescription); });
            }
        }
        #region "Verifone"
        /// <summary>
        /// Runs on the UI thread through Invoke. It decodes the Base64 signature, writes the bytes
        /// unchanged to a .jpg file in BarcodededRxPath\EsignImage, creating the folder if needed,
        /// and shows that file. A string that is not Base64 throws, and the exception returns
        /// through Invoke to loadsig's catch.
        /// </summary>
        private void ShowSignatureData(string sigdata)
        {
            VerifoneFileName = "";
            string Dir = GlobalVariables.BarcodededRxPath + "\\EsignImage";

            if (!System.IO.Directory.Exists(Dir))
            {
                System.IO.Directory.CreateDirectory(Dir);
            }
            // The name is the first 8 characters of a generated unique id, the same scheme
            // SaveEsignImage uses for Topaz files in the same folder.
            VerifoneFileName = ClsGeneral.GenerateUniqueStringId().Substring(0, 8);
            Byte[] imageBytes = Convert.FromBase64String(sigdata);
            System.IO.FileStream oFileStream = System.IO.File.Create(Dir + "\\" + VerifoneFileName + ".jpg", imageBytes.Length);
            oFileStream.Write(imageBytes, 0, imageBytes.Length);
            oFileStream.Close();
            picSigBox.ImageLocation = Dir + "\\" + VerifoneFileName + ".jpg"; 
        }
        #endregion
        #region "Save Esign"

        /// <summary>
        /// Returns the stored signature's file name without extension, or the text "error". The
        /// result is "error" when the grid is empty, when the device is neither Topaz nor Verifone,
        /// when no Topaz strokes exist, or when no Verifone file has been captured; only the Topaz
        /// case shows a message.
        /// </summary>
        private String SaveEsignImage()
        {
            try
            {

                string filename = "";

                if (dgvSearch.Rows.Count > 0)
                {
                    if (EsignDeviceName.ToLower().Trim() == "topaz")
                    {
                        filename = "";
                        if (sigPlusNET1.NumberOfTabletPoints() > 0)
                        {
                            // Turning the tablet off stops capture, so the drawn strokes stay
                            // fixed while they are rendered.
                            sigPlusNET1.SetTabletState(0);
                            sigPlusNET1.SetTabletState(0);
                            sigPlusNET1.SetEncryptionMode(0);
                            sigPlusNET1.SetSigCompressionMode(2);

                            // Renders the on-screen control into a 300 by 95 bitmap, the top-left
                            // part of the 307 by 98 control, and saves it as JPEG.
                            Bitmap bitmap1 = new Bitmap(300, 95);
                            sigPlusNET1.DrawToBitmap(bitmap1, new Rectangle(0, 0, 300, 95));

                            filename = ClsGeneral.GenerateUniqueStringId().Substring(0, 8);
                            DirectoryPath = GlobalVariables.BarcodededRxPath + "\\EsignImage";
                            if (!System.IO.Directory.Exists(DirectoryPath))
                            {
                                System.IO.Directory.CreateDirectory(DirectoryPath);
                            }
                            bitmap1.Save(DirectoryPath + "\\" + filename + ".jpg", ImageFormat.Jpeg);
                            bitmap1.Dispose();
                            // The tablet and LCD are cleared once the file is written, so a second
                            // save of the same strokes finds no points.
                            sigPlusNET1.ClearTablet();
                            sigPlusNET1.LCDClear();

                            return filename;
                        }
                        else
                        {
                            Validation.v.MsgBox("Invalid Signature..!!");
                            return "error";
                        }
                    }
                    if (EsignDeviceName.ToLower().Trim() == "verifone")
                    {
                        // An empty VerifoneFileName means no captured signature, so the "error"
                        // text is returned.
                        return VerifoneFileName==""?"error":VerifoneFileName;
                    }
                }
                return "error";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stamps every checked row with one signature. It checks rights, the single-patient rule
        /// and that a row is checked, saves the image, optionally inserts the HIPAA record, then
        /// updates each row and logs a transaction. Topaz hotspot 6 and the Save button both call
        /// it.
        /// </summary>
        void SaveESign()
        {
            if (Flag == "ReadOnly")
            {
                Validation.v.MsgBox("You are not Authorized. \n\r Please contact your Administrator");
                return;
            }
            // Compares every pair of checked rows by PatientName, ignoring apostrophes. If any
            // pair differs, it stops before any file or database write.
            foreach (DataGridViewRow dgvr in dgvSearch.Rows)
            {
                if (!Convert.ToBoolean(dgvr.Cells["Select"].FormattedValue)) continue;
                foreach (DataGridViewRow dgvrChild in dgvSearch.Rows)
                {
                    if (!(bool)dgvrChild.Cells["Select"].FormattedValue) continue;
                    if (dgvr.Cells["PatientName"].Value.ToString().Replace("'", "") != dgvrChild.Cells["PatientName"].Value.ToString().Replace("'", ""))
                    {
                        Validation.v.MsgBox("Different Patient exists in ESign records and \r\n Same signature can not be applied to different Patients");
                        return;
                    }
                }
            }

            if (CheckRecords() != true) return;
            // The image is written, and the Topaz tablet cleared, before the database is updated.
            // An "error" result skips every write below.
            string ImageName = SaveEsignImage();
            try
            {
                if (ImageName != "error")
                {
                    string Patientid = "0";
                    DataTable dtresult;
                    // Resolves the patient id the same way loadsig does: an Rx-number search looks
                    // it up by rxSearchid, otherwise Tag holds it.
                    if (ClsGeneral.IsNumeric(txtSearch2.TextBox1.Text.Replace("-", "").Trim()))
                    {
                        dtresult = DB.GetData("select isnull(PatientID,0) as 'PatientID' from rx_process where rxSearchid='" + txtSearch2.TextBox1.Text.Replace("-", "").Trim().Replace("'", "''") + "'");
                        if (dtresult.Rows.Count > 0)
                        {
                            Patientid = dtresult.Rows[0]["PatientID"].ToString().Trim();
                                                    
                        }
                        else
                        {
                            Patientid = txtSearch2.Tag.ToString();
                        }
                    }
                    else
                    {
                        Patientid = txtSearch2.Tag.ToString();
                    }
                    // The HIPAA record stores the image name, patient, invariant MM/dd/yyyy date,
                    // hh:mm tt time, the user id as Rph, the remark and status 1.
                    if (IsHippaCheck)
                    {
                        dtresult =
                            DB.GetData("Insert into rx_rphinfo(HIP_ID,EsignImage,PatientId,Signdate,Signtime,Rph,Remark,Status,CreatedDate,ModifiedDate) values('','" +
                                            ImageName + "','" + Patientid.Replace("'", "''") + "','" + GlobalVariables.CurrentDateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "','" + GlobalVariables.CurrentDateTime.ToString("hh:mm tt", CultureInfo.InvariantCulture) + "','" + GlobalVariables.UserRID.ToString().Trim() + "'" + ",'" + HippaRemark.Replace("'", "''").Trim() + "','1','" + GlobalVariables.CurrentDate + "','" + GlobalVariables.CurrentDate + "'" + "); select scope_identity();");

                    }
                    string Dispensestatus = "";
                    foreach (DataGridViewRow dgvr in dgvSearch.Rows)
                    {
                        if (!Convert.ToBoolean(dgvr.Cells["Select"].FormattedValue)) continue;
                        // RecordId comes from the hidden recordid column. A row with no Rx_Process
                        // match is skipped and not stamped.
                        DataTable Dte = DB.GetData("Select Dispense_Status from Rx_Process Where RecordID=" + dgvr.Cells["recordid"].Value.ToString());
                        Dispensestatus = "";
                        if (Dte.Rows.Count > 0)
                        {
                            // Dispense_Status 2 becomes 1, and 4 or 5 become 3. Any other value
                            // leaves the column unchanged, because the SET fragment stays empty.
                            if (Dte.Rows[0]["Dispense_Status"].ToString() == "2")
                            {
                                Dispensestatus = "1";
                            }
                            else if (Dte.Rows[0]["Dispense_Status"].ToString() == "4")
                            {
                                Dispensestatus = "3";
                            }
                            else if (Dte.Rows[0]["Dispense_Status"].ToString() == "5")
                            {
                                Dispensestatus = "3";
                            }
                            if (Dispensestatus != "")
                            {
                                // Example: a stored status of 4 produces " Dispense_Status='3', ",
                                // which is spliced into the SET list before IsEsigned.
                                Dispensestatus = " Dispense_Status='" + Dispensestatus + "', ";
                            }

                            // One batch sets the image name, IsEsigned and PickupDate on the row
                            // and adds a TransID 33 "Esigned" entry to ttransactions.
                            dtresult = DB.GetData("update Rx_Process set EsignImage='" + ImageName + "'," + Dispensestatus + " IsEsigned=1,PickupDate= '" + GlobalVariables.CurrentDateTime + "' where RecordId=" +
                                            dgvr.Cells["recordid"].Value.ToString() + "; Insert into ttransactions (TransID,RefID,[Desc],CreatedDate,CreatedBy)values(33," +
                                            dgvr.Cells["recordid"].Value.ToString() + ",'Esigned','" + GlobalVariables.CurrentDate + "','" + GlobalVariables.UserRID + "')");
                        }
                    }
                    Validation.v.MsgBox("Signature saved successfully..!!");
                    ClearEsignDevice();
                    // Clears the search so the form is ready for the next patient; dtList is left
                    // as it was.
                    clearFormData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Sets Tag to the int 0, not null, empties the search text and unbinds the grid. dtList
        /// keeps the old rows.
        /// </summary>
        void clearFormData()
        {
            txtSearch2.Tag = 0;
            txtSearch2.TextBox1.Text = "";
            dgvSearch.DataSource = null;
            txtSearch2.TextBox1.Focus();
            txtSearch2.TextBox1.SelectAll();
        }

        #endregion
        #region "Topaz"
        /// <summary>
        /// Runs after each pen lift on the Topaz tablet. The hotspots are tested in the order 0, 2,
        /// 3, 5, 6, and every one that reports a touch runs its branch.
        /// </summary>
        private void sigPlusNET1_PenUp(object sender, EventArgs e)
        {
            try
            {
                // Hotspot 0 exists only for a patient without a HIPAA record. Touching it sets the
                // flag and draws the ok graphic over the checkbox.
                if (sigPlusNET1.KeyPadQueryHotSpot(0) > 0)
                {
                    IsHippaCheck = true;
                    sigPlusNET1.ClearSigWindow(1);
                    sigPlusNET1.ClearTablet();

                    sigPlusNET1.LCDSendGraphic(0, 3, 14, 67, AdvancedEsign.Properties.Resources.ok112);
                    sigPlusNET1.SetLCDCaptureMode(2);
                    sigPlusNET1.ClearSigWindow(1);
                }
                // Hotspot 2 swaps the whole hotspot list for 5 and 6 and opens a signing window
                // from y 10 to 124 on the LCD.
                if (sigPlusNET1.KeyPadQueryHotSpot(2) > 0)
                {
                    sigPlusNET1.ClearSigWindow(1);
                    sigPlusNET1.ClearTablet();
                    sigPlusNET1.KeyPadClearHotSpotList();
                    sigPlusNET1.LCDRefresh(1, 70, 108, 35, 14);
                    sigPlusNET1.LCDRefresh(10, 0, 0, 240, 124);
                    sigPlusNET1.LCDSetWindow(5, 10, 230, 90);
                    sigPlusNET1.SetSigWindow(1, 0, 10, 240, 124);
                    sigPlusNET1.KeyPadAddHotSpot(5, 1, 18, 100, 36, 16);
                    sigPlusNET1.KeyPadAddHotSpot(6, 1, 180, 100, 40, 15);
                    sigPlusNET1.SetLCDCaptureMode(2);
                    sigPlusNET1.ClearSigWindow(1);
                }
                // Hotspot 3 clears the HIPAA choice. When the patient still has no rx_rphinfo row,
                // it redraws the empty checkbox over the ok graphic.
                if (sigPlusNET1.KeyPadQueryHotSpot(3) > 0)
                {
                    IsHippaCheck = false;
                    sigPlusNET1.ClearSigWindow(1);
                    sigPlusNET1.ClearTablet();
                    sigPlusNET1.LCDRefresh(1, 132, 108, 40, 13);

                    string Patientid = "0";
                    DataTable dtresult;
                    if (ClsGeneral.IsNumeric(txtSearch2.TextBox1.Text.Replace("-", "").Trim()))
                    {
                        dtresult = DB.GetData("select isnull(PatientID,0) as 'PatientID' from rx_process where rxSearchid='" + txtSearch2.TextBox1.Text.Replace("-", "").Trim().Replace("'", "''") + "'");
                        if (dtresult.Rows.Count > 0)
                        {
                            Patientid = dtresult.Rows[0]["PatientID"].ToString().Trim();

                        }
                        else
                        {
                            Patientid = txtSearch2.Tag.ToString();
                        }
                    }
                    else
                    {
                        Patientid = txtSearch2.Tag.ToString();
                    }

                    dtresult = DB.GetData("select PatientId from rx_rphinfo where PatientID ='" + Patientid.Trim().Replace("'", "''") + "'");
                    if (dtresult.Rows.Count == 0)
                    {
                        sigPlusNET1.LCDSendGraphic(0, 2, 10, 64, AdvancedEsign.Properties.Resources.HippaCheckBox);
                    }

                    sigPlusNET1.SetLCDCaptureMode(2);
                    sigPlusNET1.ClearSigWindow(1);
                }
                // Hotspot 5 discards the strokes and refreshes the LCD, so the customer can sign
                // again.
                if (sigPlusNET1.KeyPadQueryHotSpot(5) > 0)
                {
                    sigPlusNET1.ClearSigWindow(1);
                    sigPlusNET1.ClearTablet();
                    sigPlusNET1.LCDRefresh(1, 18, 108, 36, 16);
                    sigPlusNET1.LCDRefresh(2, 0, 0, 240, 128);
                    sigPlusNET1.ClearSigWindow(1);
                }

                // Hotspot 6 saves when strokes exist. Otherwise it shows a prompt to sign for 2.5
                // seconds and clears it.
                if (sigPlusNET1.KeyPadQueryHotSpot(6) > 0)
                {
                    sigPlusNET1.ClearSigWindow(1);
                    sigPlusNET1.LCDRefresh(1, 176, 108, 40, 15);
                    if (sigPlusNET1.NumberOfTabletPoints() > 0)
                    {
                        SaveESign();
                    }
                    else
                    {
                        Font font = new Font("Arial", 16, FontStyle.Regular);
                        sigPlusNET1.LCDWriteString(0, 2, 55, 38, font, "Please Sign");
                        sigPlusNET1.LCDWriteString(0, 2, 30, 63, font, "Before Continuing...");
                        // Sleep blocks the thread that raised PenUp for the whole 2.5 seconds.
                        Thread.Sleep(2500);
                        sigPlusNET1.ClearTablet();
                        sigPlusNET1.LCDRefresh(2, 0, 0, 240, 128);
                        sigPlusNET1.SetLCDCaptureMode(2);
                        sigPlusNET1.ClearSigWindow(1);
                    }
                }

            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Esign", "sigPlusNET1_PenUp", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
            finally
            {
            }
        }

        #endregion
        #endregion
                
        #region "Extra"

        /// <summary>
        /// Adds the Sign button column, makes every column except select read-only, then hides and
        /// sizes columns by name. Every named column must exist in the bound table, or the name
        /// lookup gives no column and the property access throws.
        /// </summary>
        private void SetGridWidth()
        {
            DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
            btn.HeaderText = "Sign";
            btn.Text = "Signature";
            btn.Name = "btnEdit";
            btn.CellTemplate.Style.ForeColor = Color.Black;
            btn.CellTemplate.Style.BackColor = Color.PaleGoldenrod;
            btn.FlatStyle = FlatStyle.Flat;
            btn.UseColumnTextForButtonValue = true;
            dgvSearch.Columns.Add(btn);
            // Passed Qty and "SNo,select,RxS" for the grid's shared look.
            ClsGeneral.DgvSetting(dgvSearch, true, "Qty", "SNo,select,RxS");
            dgvSearch.ReadOnly = false;
            foreach (DataGridViewColumn dgc in dgvSearch.Columns)
            {
                if (dgc.Name.ToLower() == "select")
                {
                }
                else
                    dgc.ReadOnly = true;

            }
            dgvSearch.Columns["RecordID"].Visible = false;
            dgvSearch.Columns["Rxid"].Visible = false;
            dgvSearch.Columns["RecordID"].Visible = false;
            dgvSearch.Columns["IsEsigned"].Visible = false;
            dgvSearch.Columns["EsignImage"].Visible = false;
            dgvSearch.Columns["select"].HeaderText = "";
            dgvSearch.Columns["SNo"].HeaderText = "";
            dgvSearch.Columns["select"].Width = 25;
            dgvSearch.Columns["SNo"].Width = 25;
            dgvSearch.Columns["Rx#"].Width = 50;
            dgvSearch.Columns["FillDate"].Width = 60;
            dgvSearch.Columns["PatientName"].Width = 150;
            dgvSearch.Columns["Drug"].Width = 170;
            dgvSearch.Columns["RxS"].Width = 30;
            dgvSearch.Columns["Qty"].Width = 30;
            dgvSearch.Columns["Plan"].Width = 80;
            // The Sign button column is added but never shown.
            dgvSearch.Columns["btnEdit"].Visible = false;
            dgvSearch.Columns["RxPrintId"].Visible = false;
        }

        #region "Cancel methods"
        /// <summary>
        /// Resets the form. The designer also sets DialogResult.Cancel on this button and makes it
        /// the form's CancelButton.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            Reset();
        }

        #region "Grid Button Handling"
        /// <summary>
        /// Gives the shared dropdown grid to the focused SearchCombo, taking it away from
        /// txtSearch2 so that only one combo shows results in it.
        /// </summary>
        private void txtSearch1_Enter(object sender, EventArgs e)
        {
            try
            {
                txtSearch2.SetCtr = null;
                ((SearchCombo)sender).SetCtr = DgvsearchGrid;
                DgvsearchGrid.BringToFront();
            }
            catch (System.Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "txtSearch1_Enter", Err.Message, Err);
            }
        }
        /// <summary>
        /// A click on any cell of a data row flips that row's select value; header clicks (index
        /// -1) are ignored. The colors of the select and SNo cells follow the new value.
        /// </summary>
        private void dgvSearch_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    dgvSearch.Rows[e.RowIndex].Cells["select"].Value = !Convert.ToBoolean(dgvSearch.Rows[e.RowIndex].Cells["select"].Value);

                    if (dgvSearch.Columns[e.ColumnIndex].Name == "btnEdit")
                    {

                    }
                    if (Convert.ToBoolean(dgvSearch.Rows[e.RowIndex].Cells["select"].Value))
                    {
                        dgvSearch.Rows[e.RowIndex].Cells["select"].Style.SelectionBackColor = ClsGeneral.GridSNoColor;
                        dgvSearch.Rows[e.RowIndex].Cells["SNo"].Style.SelectionBackColor = ClsGeneral.GridSNoColor;
                    }
                    else
                    {
                        dgvSearch.Rows[e.RowIndex].Cells["select"].Style.SelectionBackColor = ClsGeneral.GridSNoEmptyColor;
                        dgvSearch.Rows[e.RowIndex].Cells["SNo"].Style.SelectionBackColor = ClsGeneral.GridSNoEmptyColor;
                    }
                    DgvSNoChangeColor("");
                }
            }
            catch (System.Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "dgvSearch_CellClick", Err.Message, Err);
            }
        }

        /// <summary>
        /// EndEdit commits a pending checkbox edit so the values read below are current. "find"
        /// sets the selection colors; any other flag sets the background colors. In this file it is
        /// called only with an empty flag.
        /// </summary>
        private void DgvSNoChangeColor(string flag)
        {
            dgvSearch.EndEdit();

            foreach (DataGridViewRow dgvr in dgvSearch.Rows)
            {
                if (flag == "find")
                {
                    if (Convert.ToBoolean(dgvr.Cells["select"].Value))
                    {
                        dgvr.Cells["select"].Style.SelectionBackColor = ClsGeneral.GridSNoColor;
                        dgvr.Cells["SNo"].Style.SelectionBackColor = ClsGeneral.GridSNoColor;
                        dgvr.Cells["SNo"].Style.SelectionForeColor = Color.Black;
                    }
                    else
                    {
                        dgvr.Cells["select"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                        dgvr.Cells["SNo"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                    }

                }
                else
                {
                    if (Convert.ToBoolean(dgvr.Cells["select"].Value))
                    {
                        dgvr.Cells["select"].Style.BackColor = ClsGeneral.GridSNoColor;
                        dgvr.Cells["SNo"].Style.BackColor = ClsGeneral.GridSNoColor;
                    }
                    else
                    {
                        dgvr.Cells["select"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                        dgvr.Cells["SNo"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                    }
                }
            }
            dgvSearch.EndEdit();
        }

        #endregion
        #region"Mouse Enter and Mouse Leave"

        private void btnGetList_Enter(object sender, EventArgs e)
        {
        }

        private void btnGetList_Leave(object sender, EventArgs e)
        {
        }

        private void btnGetList_MouseEnter(object sender, EventArgs e)
        {
        }

        private void btnGetList_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion
        #region "print"
        /// <summary>
        /// Opens the report preview. The grid must have rows, but the report prints dtList.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;
                if (dgvSearch.Rows.Count > 0)
                {
                    
                    PrintReport();

                }
                else
                {
                    Validation.v.MsgBox("No Record Found");
                    txtSearch2.TextBox1.Focus();
                    txtSearch2.TextBox1.Select();
                }
            }
            catch (Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint_Click", Err.Message, Err);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        #region "Print"
        /// <summary>
        /// Prints the grid itself through printDocument1 after hiding every visible column whose
        /// name does not occur in visiblecolumns. The check is a substring test, so a list
        /// "Drug,Qty" keeps Drug and Qty and also any column whose name is part of that text. The
        /// hidden names go into AllVisibleColumns so EndPrint can show them again.
        /// </summary>
        private void PrintReport1(string visiblecolumns)
        {
            try
            {
                AllVisibleColumns = "";
                foreach (DataGridViewColumn column in dgvSearch.Columns)
                {
                    if (dgvSearch.Columns[column.Name].Visible == true)
                    {
                        if (!(visiblecolumns.Contains(column.Name)))
                        {
                            dgvSearch.Columns[column.Name].Visible = false;
                            AllVisibleColumns = AllVisibleColumns + column.Name + ",";
                        }
                    }
                }

                // Prepares the shared grid printer that printDocument1_PrintPage draws from.
                ClsGeneral.DgvPrinting(dgvSearch, printDocument1, " Esign Summary");
                PrintPreviewDialog pp = new PrintPreviewDialog()
                {
                    Document = printDocument1,
                    Width = 850,
                    Height = 600,
                    PrintPreviewControl =
                    {
                        Zoom = 1
                    }
                };
                AdvancedEsign.ClsGeneral.BackGroundPopup(pp);
            }
            catch (Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint", Err.Message, Err);
            }
        }
        /// <summary>
        /// Called once per page. DrawDataGridView returns true while rows are left, and
        /// HasMorePages then asks the printing loop for another page.
        /// </summary>
        private void printDocument1_PrintPage(object sender,
           System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // Print the DataGridView
                bool MorePages = ClsGeneral.MyDataGridViewPrinter.DrawDataGridView(e.Graphics);

                // If more lines exist, print another page.
                if (MorePages == true)
                    e.HasMorePages = true;
            }
            catch (Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "printDocument1_PrintPage", Err.Message, Err);
            }
        }

        /// <summary>
        /// Shows again the columns PrintReport1(string) hid. It uses the same substring test on
        /// AllVisibleColumns.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            foreach (DataGridViewColumn column in dgvSearch.Columns)
            {
                if (dgvSearch.Columns[column.Name].Visible == false)
                {
                    if (AllVisibleColumns.Contains(column.Name))
                    {
                        dgvSearch.Columns[column.Name].Visible = true;
                    }
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region "Esign"

        #region "menu"

        /// <summary>
        /// Opens the remark form modally only when its Tag holds true, the same rights pattern this
        /// form's constructor uses.
        /// </summary>
        private void hippaRemarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            objHipaa_Remark = new Hipaa_Remark();
            if (objHipaa_Remark.Tag != null)
            {
                if ((bool)objHipaa_Remark.Tag == true)
                {

                    ClsGeneral.MDIFormSetting(objHipaa_Remark);
                    objHipaa_Remark.ShowDialog();

                }
            }

        }

        #endregion

        #region "Esign Methods"

        private void TxtSignClear()
        {
        }

        /// <summary>
        /// Restarts the device prompt through a new loadsig thread rather than clearing the form.
        /// </summary>
        private void btnclear_Click(object sender, EventArgs e)
        {
            SetEsignDataToDevice();
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            flag = false;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        /// <summary>
        /// Checks or unchecks every row and sets the matching background color on its select and
        /// SNo cells.
        /// </summary>
        private void SelectAll(bool res)
        {
            foreach (DataGridViewRow row in dgvSearch.Rows)
            {
                row.Cells["select"].Value = res;
                if (res)
                {
                    row.Cells["select"].Style.BackColor = ClsGeneral.GridSNoColor;
                    row.Cells["SNo"].Style.BackColor = ClsGeneral.GridSNoColor;
                }
                else
                {
                    row.Cells["select"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                    row.Cells["SNo"].Style.BackColor = ClsGeneral.GridSNoEmptyColor;
                }
            }
        }

        /// <summary>
        /// True as soon as one row is checked. With none, it shows a message and returns false.
        /// </summary>
        private bool CheckRecords()
        {
            foreach (DataGridViewRow dgvr in dgvSearch.Rows)
            {

                if ((bool)dgvr.Cells["Select"].FormattedValue)
                {
                    return true;

                }
            }
            Validation.v.MsgBox("No Record Selected..!!");
            return false;
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveESign();
        }


        #endregion

        /// <summary>
        /// Accepts only digits and backspace (8). Enter (13) is not a digit, so it is kept out of
        /// the text, and it then runs the same search as the Search button.
        /// </summary>
        private void txtRxId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) & e.KeyChar != 8)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 13)
            {
                btnGetList_Click_1(btnGetList, new EventArgs());

            }
        }


        #endregion

        /// <summary>
        /// Opens the non-picked-up report only when its Tag holds true.
        /// </summary>
        private void nonPickedUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            objNonPickedUpReport = new NonPickedUpReport();
            if (objNonPickedUpReport.Tag != null)
            {
                if ((bool)objNonPickedUpReport.Tag == true)
                {

                    ClsGeneral.MDIFormSetting(objNonPickedUpReport);
                    objNonPickedUpReport.ShowDialog();

                }
            }
        }

        /// <summary>
        /// Opens the picked-up report only when its Tag holds true.
        /// </summary>
        private void pickedUoReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            objPickedUpReport = new PickedUpReport();
            if (objPickedUpReport.Tag != null)
            {
                if ((bool)objPickedUpReport.Tag == true)
                {

                    ClsGeneral.MDIFormSetting(objPickedUpReport);
                    objPickedUpReport.ShowDialog();

                }
            }
        }

        /// <summary>
        /// Copies dtList into the typed dataset's Rxv_Esign table, loads the report file named by
        /// objRpt, sets the pharmacy name and info parameters and shows the report in the viewer.
        /// Errors are shown but not logged.
        /// </summary>
        void PrintReport()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ds = new AdvancedEsign.Esign.DsEsign();
                DataTable dt = dtList.Copy();
                ds.Tables["Rxv_Esign"].Rows.Clear();
                ds.Tables["Rxv_Esign"].Merge(dt);
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;

                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);

                crReportDocument.SetParameterValue("PharmacyName", GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo", GlobalVariables.PharmacyInfo);
                // Replaces the earlier objRpt assignment, so the viewer shows the loaded document
                // that carries the parameters.
                objReportview.Rpt.ReportSource = crReportDocument;
                objReportview.Rpt.Show();
                ClsGeneral.BackGroundPopup(objReportview);

            }
            catch (Exception ex)
            {
                Validation.v.MsgBox(ex.Message);
            }

        }
        #endregion
        /// <summary>
        /// Keyboard focus entering a button gives it the same highlight as the mouse.
        /// </summary>
        private void btnGetList_Enter_1(object sender, EventArgs e)
        {
            btnGetList_MouseEnter_1 (sender,e);
        }

        /// <summary>
        /// Leaving a button by keyboard restores its look the same way a mouse leave does.
        /// </summary>
        private void btnGetList_Leave_1(object sender, EventArgs e)
        {
            btnGetList_MouseLeave_1(sender, e);
        }

        private void btnGetList_MouseEnter_1(object sender, EventArgs e)
        {
            ClsGeneral.MouseHoverSelect((Button)sender);
        }

        /// <summary>
        /// Restores the button's look to match its Enabled state.
        /// </summary>
        private void btnGetList_MouseLeave_1(object sender, EventArgs e)
        {
            ClsGeneral.EnabledButton(new Button[] { (Button)sender}, ((Button)sender).Enabled);
        }

        /// <summary>
        /// Prints straight to a printer without a preview. The grid must have rows, but the printed
        /// data comes from dtList.
        /// </summary>
        private void btnPrint1_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;
                if (dgvSearch.Rows.Count > 0)
                {
                    PrintReport1();
                }
                else
                {
                    Validation.v.MsgBox("No Record Found");
                    txtSearch2.TextBox1.Focus();
                    txtSearch2.TextBox1.Select();
                }
            }
            catch (Exception Err)
            {
                Validation.v.MsgBox(Err.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint1_Click", Err.Message, Err);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Builds the same report as PrintReport and sends it to a printer. The first time it asks
        /// for a printer through printDialog1 and remembers it in PrinterName; later calls print
        /// with no dialog.
        /// </summary>
        private void PrintReport1()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ds = new AdvancedEsign.Esign.DsEsign();
                DataTable dt = dtList.Copy();
                ds.Tables["Rxv_Esign"].Rows.Clear();
                ds.Tables["Rxv_Esign"].Merge(dt);
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;

                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);

                crReportDocument.SetParameterValue("PharmacyName",GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo",GlobalVariables.PharmacyInfo);
                objReportview.Rpt.ReportSource = crReportDocument;
                if (string.IsNullOrEmpty(PrinterName))
                {
                    printDialog1.Document = printDocument1;
                    DialogResult res = this.printDialog1.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        // Copies and the page range come from the dialog's settings on
                        // printDocument1 and are passed to PrintToPrinter with collation off.
                        int copy = this.printDocument1.PrinterSettings.Copies;
                        int fpages = this.printDocument1.PrinterSettings.FromPage;
                        int tpages = this.printDocument1.PrinterSettings.ToPage;
                        PrinterName = this.printDocument1.PrinterSettings.PrinterName;
                         try
                        {
                            crReportDocument.PrintOptions.PrinterName = PrinterName;
                            crReportDocument.PrintToPrinter(copy, false, fpages, tpages);
                        }
                        catch { PrinterName = ""; throw; }
                    }
                }
                else
                {
                    // Reuses the copies and page range left on printDocument1 by the earlier
                    // dialog.
                    printDialog1.Document = printDocument1;
                    int copy = this.printDocument1.PrinterSettings.Copies;
                    int fpages = this.printDocument1.PrinterSettings.FromPage;
                    int tpages = this.printDocument1.PrinterSettings.ToPage;
                    crReportDocument.PrintOptions.PrinterName = PrinterName;
                    crReportDocument.PrintToPrinter(copy, false, fpages, tpages);
                }
            }
            catch (Exception ex)
            {
                Validation.v.MsgBox(ex.Message);
            }

        }

        /// <summary>
        /// Puts focus back in the patient search whenever the form is entered.
        /// </summary>
        private void Rx_Esign_Enter(object sender, EventArgs e)
        {
            txtSearch2.Focus();
            txtSearch2.Select();

        }

        /// <summary>
        /// Releases the signature device before the form closes and drops the pin pad connection
        /// reference.
        /// </summary>
        private void Rx_Esign_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearEsignDeviceAtFormClosing();
            UPED = null;
        }
    }
    #endregion
    #endregion
}
