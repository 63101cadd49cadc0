/*
 * Lists prescriptions picked up within a date range, optionally filtered by patient, insurance
 * plan or Rx number, shows each row's signature image in a grid, and produces a Crystal Reports
 * document for preview or direct printing. The constructor checks user rights before any controls
 * exist. Load fixes the keyboard order in CtrlNames and wires Enter-key handlers, which
 * ProcessCmdKey and GetFocusOnNextControl then walk by index. btnSearch_Click validates the inputs
 * and calls GetData, which fills DtPickedUp and lets DgvSetting attach images. Preview and direct
 * print both copy DtPickedUp into a DsPickedUp dataset, add signature bytes through loadImage, and
 * bind that dataset to a freshly loaded report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AdvancedPOS;
using AdvancedPOS.BLL;
using AdvancedPOS.BLL.POS;
using GlobalData;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using AdvancedEsign;
using AdvancedEsign.Esign;

namespace Esign
{
    public partial class PickedUpReport : Form
    {
        
        /// <summary>
        /// The rights check runs first and its boolean result is kept in Tag. When it fails, Close
        /// is called and InitializeComponent is skipped, so none of the form's controls are
        /// created.
        /// </summary>
        public PickedUpReport()
        {
            this.Tag = CheckUserRights();
            if (!Convert.ToBoolean(this.Tag))
            {
                this.Close();
            }
            else
            {
                InitializeComponent();
            }           
        }

        #region All Variables
        /// <summary>
        /// Rights string returned for right "50"; CheckUserRights accepts only "FullAccess" and
        /// "ReadOnly".
        /// </summary>
        public string Flag = "";
        /// <summary>
        /// Table from the last search. Preview and print read it, so they work on the last search
        /// that ran, even if the filters were changed afterwards. An empty search leaves it with
        /// zero rows, and they then report no records.
        /// </summary>
        DataTable DtPickedUp = new DataTable();
        /// <summary>
        /// Scratch path rebuilt for each grid row in DgvSetting.
        /// </summary>
        string signFilePath = "";
        /// <summary>
        /// Stays empty until the first direct print chosen through the print dialog. After that,
        /// direct print skips the dialog and reuses this printer. It is reset to empty when
        /// printing to it throws.
        /// </summary>
        string PrinterName = "";
        #endregion
        
        #region object Create
        /// <summary>
        /// Scratch result of Controls.Find, shared by most methods below and overwritten on every
        /// lookup, so no method can rely on it keeping a value between calls.
        /// </summary>
        Control[] Allctrls;
        /// <summary>
        /// Keyboard navigation order set in Load; Tab, Shift+Tab and Enter all move through this
        /// array by index.
        /// </summary>
        string[] CtrlNames;
        /// <summary>
        /// Viewer form whose Rpt control receives the report in both preview and direct print.
        /// </summary>
        Reportview objReportview = new Reportview();
        /// <summary>
        /// Typed report; its FileName is what crReportDocument loads.
        /// </summary>
        RptPickedUp objRpt = new RptPickedUp();
        /// <summary>
        /// Recreated with the current date on every search.
        /// </summary>
        POSParent objParent;        
        #region print vairable
        /// <summary>
        /// Height in pixels of the bitmap that printDocument1_PrintPage renders; only button1_Click
        /// sets it.
        /// </summary>
        private int checkPrint = 0;
        private int count = 0;
        /// <summary>
        /// Bitmap last taken from the shared signature cache in DgvSetting.
        /// </summary>
        Bitmap img = null;
        #endregion
        #endregion

        #region Check Right
        /// <summary>
        /// Asks ClsGeneral for right "50". Any value other than full or read-only access shows a
        /// message and returns false. An exception is logged, shown and also returns false, so a
        /// failed lookup denies access.
        /// </summary>
        private bool CheckUserRights()
        {
            try
            {
                Flag = ClsGeneral.GetUserRights("50");
                if (Flag != "FullAccess" && Flag != "ReadOnly")
                {
                    AdvancedEsign.Validation.v.MsgBox("You are not Authorized. \n\r Please contact your Administrator");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "CheckUserRights", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
                return false;

            }
        }
        #endregion
        
        #region Change Control and Tab Setting 
        /// <summary>
        /// For each name in CtrlNames, finds the control anywhere in the form and, depending on its
        /// exact runtime type name, turns off TabStop and hooks obj_KeyDown so that Enter moves
        /// along CtrlNames. Text boxes and combo boxes also get the highlight handlers for Enter
        /// and Leave, and text boxes are forced to upper case. Types are compared by full name as a
        /// string, so a subclass of a listed type gets no handlers.
        /// </summary>
        private void ChangeControlonEnter()
        {
            try
            {
                foreach (string ctrlnm in CtrlNames)
                {
                    Allctrls = this.Controls.Find(ctrlnm, true);
                    // Names beginning with "btn" or "tab" are left as they are, so the buttons
                    // keep their own tab stops and their Enter-key click.
                    if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn" || Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                    {
                        continue;
                    }
                    // Handlers are attached only when the name is unique in the form.
                    if (Allctrls.Length == 1)
                    {
                        if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new EventHandler(obj_KeyDown_Leave);
                            ((TextBox)Allctrls[0]).CharacterCasing = CharacterCasing.Upper;
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.ComboBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new EventHandler(obj_KeyDown_Leave);
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new EventHandler(obj_KeyDown_Enter);
                            Allctrls[0].Leave += new EventHandler(obj_KeyDown_Leave);
                        }
                        else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                        {
                            ((AdvancedEsign.Controls.SearchCombo)Allctrls[0]).TextBox1.KeyDown += new KeyEventHandler(obj_KeyDown);
                            ((AdvancedEsign.Controls.SearchCombo)Allctrls[0]).TextBox1.TabStop = false;
                            ((AdvancedEsign.Controls.SearchCombo)Allctrls[0]).TextBox1.CharacterCasing = CharacterCasing.Upper;
                        }
                        else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                        {
                            ((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.KeyDown += new KeyEventHandler(obj_KeyDown);
                            ((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.TabStop = false;
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.CheckBox")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                        else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Date")
                        {
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].TabStop = false;
                        }
                      
                    }
                }
            }
            catch (Exception ex)
            {
                Validation.v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }
        }
        /// <summary>
        /// Finds the control again by name and gives it the current-control background through
        /// ClsGeneral.
        /// </summary>
        private void obj_KeyDown_Enter(object sender, EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronCurrentControl(Allctrls[0]);
        }
        /// <summary>
        /// Restores the normal background when focus leaves.
        /// </summary>
        private void obj_KeyDown_Leave(object sender, EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronControl(Allctrls[0]);
        }
        /// <summary>
        /// Does not focus the named control itself. It simulates Enter on it through obj_KeyDown,
        /// which moves focus to the next usable entry after it in CtrlNames. For composite controls
        /// the inner text box is passed, so obj_KeyDown sees the composite as Parent. Types not
        /// listed here do nothing. Example: Tab in cmbSearch (index 2) calls SetFocus("cmbSearch"),
        /// then GetFocusOnNextControl("cmbSearch"), which focuses txtRxId if it is visible.
        /// </summary>
        private void SetFocus(string str)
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
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.ComboBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                {
                    obj_KeyDown(((AdvancedEsign.Controls.SearchCombo)Allctrls[0]).TextBox1, new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                {
                    obj_KeyDown(((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1, new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Date")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Return));
                    return;
                }
             
            }
            catch (Exception ex)
            {
                Validation.v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }

        }
        #endregion
        
        #region Tab Setting and Shortcut
        /// <summary>
        /// 0x100 and 0x104 are the Windows key-down and system-key-down messages. Tab and Shift+Tab
        /// are handled here through CtrlNames and swallowed by returning true. If the active
        /// control is not in CtrlNames, neither loop matches and the key falls through to the base
        /// class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int count = 0;

            int control = 0;

            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                // Enum flag formatting renders Shift+Tab as "Tab, Shift".
                if (keyData.ToString().Trim() == "Tab, Shift")
                {
                    count = 0;
                    foreach (string ctrlnm in CtrlNames)
                    {
                        if (ctrlnm.Equals(this.ActiveControl.Name))
                        {
                            // -1 means the target is the first entry, so it is focused directly.
                            // Zero or more is an index two before the target, passed to SetFocus,
                            // whose simulated Enter lands on the target. -2 means nothing usable
                            // lies earlier, so focus wraps to the last entry (btnCancel). Example:
                            // Shift+Tab in cmbSearch gives 0, and SetFocus("dtpFromDate") moves on
                            // to dtpToDate.
                            control = findPreviouscontrolIndex(count);
                            if (control == -1)
                            { setctrlfocus(this.Controls.Find(CtrlNames[0], true)[0]); }
                            else if (control > -2)
                                SetFocus(CtrlNames[control]);
                            else
                            { setctrlfocus(this.Controls.Find(CtrlNames[CtrlNames.Length - 1], true)[0]); }
                            return true;
                        }
                        count++;
                    }
                }
                else if (keyData.ToString().Trim() == "Tab")
                {
                    count = 0;
                    foreach (string ctrlnm in CtrlNames)
                    {
                        if (ctrlnm.Equals(this.ActiveControl.Name))
                        {
                            // At the last entry, count - (Length - 1) is 0, so focus wraps from
                            // btnCancel to CtrlNames[0]. Otherwise SetFocus on the current name
                            // moves forward one usable entry.
                            if (count == CtrlNames.Length - 1)
                            {
                                ClsGeneral.setctrlfocus(this.Controls.Find(ctrlnm, true)[0], this.Controls.Find(CtrlNames[count - (CtrlNames.Length - 1)], true)[0]);
                                return true;
                            }
                            else
                            {
                                SetFocus(CtrlNames[count]);
                                return true;
                            }
                        }
                        count++;
                    }
                }
                else if (keyData.ToString().Trim() == "PageUp")
                {

                    // Scrolls the grid up one row and never below row 0. Example: first displayed
                    // row 5 becomes 4. Both non-zero branches do the same thing.
                    if (dgvPickedup.Rows.Count > 0)
                    {
                        if (dgvPickedup.FirstDisplayedScrollingRowIndex <= 0)
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = 0;
                        }
                        else if (dgvPickedup.FirstDisplayedScrollingRowIndex >= dgvPickedup.Rows.Count - 1)
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = dgvPickedup.FirstDisplayedScrollingRowIndex - 1;
                        }
                        else
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = dgvPickedup.FirstDisplayedScrollingRowIndex - 1;
                        }
                    }                    
                }
                else if (keyData.ToString().Trim() == "Next")
                {
                    // "Next" is the enum name of PageDown. It scrolls down one row, and at or past
                    // the last row it pins to Rows.Count - 1. Example: 0 becomes 1.
                    if (dgvPickedup.Rows.Count > 0)
                    {
                        if (dgvPickedup.FirstDisplayedScrollingRowIndex <= 0)
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = dgvPickedup.FirstDisplayedScrollingRowIndex + 1;

                        }
                        else if (dgvPickedup.FirstDisplayedScrollingRowIndex >= dgvPickedup.Rows.Count - 1)
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = dgvPickedup.Rows.Count - 1;
                        }
                        else
                        {
                            dgvPickedup.FirstDisplayedScrollingRowIndex = dgvPickedup.FirstDisplayedScrollingRowIndex + 1;
                        }
                    }
                }
            }
            // PageUp, PageDown and all other keys still reach the base handling after any
            // scrolling above.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Returns two less than the index of the nearest earlier visible and enabled entry, to
        /// match SetFocus's one-step-forward behaviour. So -1 means that entry is index 0, and -2
        /// means none exists. Hidden or disabled entries are skipped by recursion. Example: from
        /// btnSearch (6) with txtInsPlan hidden, it recurses to 5, sees txtSearch2 usable and
        /// returns 3. A TabPage entry also steps its TabControl back one page; CtrlNames on this
        /// form lists none.
        /// </summary>
        private int findPreviouscontrolIndex(int currentIndex)
        {
            if (currentIndex == 0)
            {
                return currentIndex - 2;
            }
            else
            {
                Allctrls = this.Controls.Find(CtrlNames[currentIndex - 1], true);
                if (Allctrls[0].Visible && Allctrls[0].Enabled)
                {
                    if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TabPage")
                    {
                        if (((TabControl)Allctrls[0].Parent).SelectedIndex > 0)
                        {
                            ((TabControl)Allctrls[0].Parent).SelectedIndex = ((TabControl)Allctrls[0].Parent).SelectedIndex - 1;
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
        /// Forces the sender's text to upper case and puts the caret at the end, so typing
        /// continues after the converted text.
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
                    ((AdvancedEsign.Controls.SearchCombo)sender).TextBox1.Text = ((AdvancedEsign.Controls.SearchCombo)sender).TextBox1.Text.ToUpper();
                    ((AdvancedEsign.Controls.SearchCombo)sender).TextBox1.Select(((AdvancedEsign.Controls.SearchCombo)sender).TextBox1.Text.Length, 0);
                }
                else if (sender.GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                {
                    ((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.Text = ((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.Text.ToUpper();
                    ((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.Select(((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1.Text.Length, 0);
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("PharmacyInfo", "obj_TextChanged", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Finds CurrentCtrl in CtrlNames and focuses the next entry if it is visible and enabled.
        /// If that entry is not usable, CurrentCtrl becomes its name and the foreach continues, so
        /// the next iteration matches it and tries one step further. Example in All mode after
        /// Enter in cmbSearch: txtRxId is hidden, txtSearch2 is disabled, txtInsPlan is hidden, so
        /// btnSearch gets focus. At the last entry it returns without wrapping.
        /// </summary>
        private void GetFocusOnNextControl(string CurrentCtrl)
        {
            try
            {
                int count = 0;
                int control = 0;
                foreach (string ctrl in CtrlNames)
                {
                    if (ctrl == CurrentCtrl)
                    {
                        control = count + 1;
                        if (CtrlNames.Length <= control)
                        {
                            return;
                        }
                        Allctrls = this.Controls.Find(CtrlNames[control], true);
                        // An entry whose name contains "tab" is treated as a TabPage. It is
                        // selected in its TabControl and then becomes the current name, so the
                        // search continues past it.
                        if (Allctrls[0].Name.Contains("tab"))
                        {
                            ((TabControl)Allctrls[0].Parent).SelectedTab = (TabPage)Allctrls[0];
                            CurrentCtrl = this.Controls.Find(CtrlNames[control], true)[0].Name;
                            count++;
                            continue;
                        }
                        while (true)
                        {
                            control++;
                            if (Allctrls[0].Visible && Allctrls[0].Enabled)
                            {

                                if (Allctrls.Length == 1)
                                {
                                    // The control matched in this iteration is passed as the one
                                    // losing focus.
                                    ClsGeneral.setctrlfocus(this.Controls.Find(ctrl, true)[0], Allctrls[0]);
                                    return;
                                }
                            }
                            else
                            {
                                CurrentCtrl = Allctrls[0].Name;
                                break;
                            }
                        }
                    }
                    count++;
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "GetFocusOnNextControl", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Composite controls get focus on their inner text box, where typing and the key handlers
        /// live. Any other control is focused directly.
        /// </summary>
        private void setctrlfocus(Control ctrl)
        {
            if (ctrl.GetType().ToString() == "System.Windows.Forms.TextBox")
            {
                ((TextBox)ctrl).Focus();
                ((TextBox)ctrl).Select();
            }
            else if (ctrl.GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
            {
                ((MaskedTextBox)ctrl).Focus();
                ((MaskedTextBox)ctrl).Select();
            }
            else if (ctrl.GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
            {
                ((AdvancedEsign.Controls.SearchCombo)ctrl).TextBox1.Focus();
                ((AdvancedEsign.Controls.SearchCombo)ctrl).TextBox1.Select();
            }
            else if (ctrl.GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
            {
                ((AdvancedEsign.Controls.NumHLSCtrl)ctrl).textBox1.Focus();
                ((AdvancedEsign.Controls.NumHLSCtrl)ctrl).textBox1.Select();
            }
            else
            {
                ctrl.Focus();
                ctrl.Select();
            }
        }
        /// <summary>
        /// Only Return is handled. For composite controls the sender is the inner text box, so the
        /// Parent's name is the one found in CtrlNames.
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
                        // While the search control's result grid (SetCtr, dgvSearch on this form)
                        // is visible, Enter does not move focus.
                        if (!((AdvancedEsign.Controls.SearchCombo)((Control)sender).Parent).SetCtr.Visible)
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
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "obj_KeyDown", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        #endregion
        
        #region Form Load
        /// <summary>
        /// CtrlNames must be set before ChangeControlonEnter, which iterates it; ProcessCmdKey
        /// depends on it too. The inner text boxes are widened to their outer controls. Defaults
        /// are then applied: search by All, grid hidden, range from one month back to the current
        /// date. The finally block puts focus on btnSearch even after an error.
        /// </summary>
        private void PickedUpReport_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = AdvancedEsign.Properties.Resources.esign;
                #region Changecontrol Order and Setting
                CtrlNames = new string[] { "dtpFromDate", "dtpToDate", "cmbSearch", "txtRxId", "txtSearch2", "txtInsPlan", "btnSearch", "btnPrint", "btnPrint1","btnCancel" };
                txtInsPlan.TextBox1.Width = txtInsPlan.Width;
                txtSearch2.TextBox1.Width = txtSearch2.Width;
                ChangeControlonEnter();
                #endregion
                #region Bind Data
                
                // Configures the patient search control, and the plan control's query and
                // searchable columns, before any search is made.
                txtSearch2.CtrlType = "patient";
                txtInsPlan.Query = GlobalVariables.InsurancePlanQuery;
                txtInsPlan.SearchingMember = "PlanCode,Plan_Bin,processor_control";
                
                // Moving from no selection to index 0 raises SelectedIndexChanged, which runs
                // SetData and hides and clears the search inputs. The repeated assignment below
                // does not change the index, so it raises nothing, and the following lines restate
                // the All-mode state.
                cmbSearch.SelectedIndex = 0;
                dgvPickedup.Visible = false;
                dtpToDate.Value = GlobalVariables.CurrentDate;
                // The default range runs from one month before the current date to the current date.
                dtpFromDate.Value = GlobalVariables.CurrentDate.AddMonths(-1);
                cmbSearch.SelectedIndex = 0;
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled =false ;
               
                #endregion
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("PickedUpReport", "PickedUpReport_Load", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
            finally
            {
                btnSearch.Focus();
                btnSearch.Select();
            }
        }
        #endregion
        
        #region Clear and Set Data 
        /// <summary>
        /// Clears all three search inputs and their Tags, because GetData sends the Tags and the Rx
        /// text as filters and unused ones must be blank. It then shows only the input for the
        /// chosen mode. All three sit at the same position, so only one is visible at a time. In
        /// All mode the patient box is shown disabled and no filter is used.
        /// </summary>
        private void SetData()
        {
            dgvSearch.DataSource = null;          
            txtRxId.Visible = false;
            txtInsPlan.Visible = false;
            txtSearch2.Visible = false;
            txtRxId.Text = "";
            txtInsPlan.TextBox1.Text = "";
            txtSearch2.TextBox1.Text = "";
            txtSearch2.Tag = "";
            txtInsPlan.Tag  = "";
            if (cmbSearch.SelectedIndex == 0)           // All
            {
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled = false;
                btnSearch.Focus();
                btnSearch.Select();
            }
            else if (cmbSearch.SelectedIndex == 1)           // Patient
            {
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled = true;
                txtSearch2.Focus();
                txtSearch2.Select();

            }
            else if (cmbSearch.SelectedIndex == 2)      //Plan
            {
                lblName.Text = "Plan";
                txtInsPlan.Visible = true;                
                txtInsPlan.Focus();
                txtInsPlan.Select();
            }
            else if (cmbSearch.SelectedIndex == 3)      //Rx#
            {
                lblName.Text = "Rx #";
                txtRxId.Visible = true;              
                txtRxId.Focus();
                txtRxId.Select();
            }   
        }
        #endregion
        
        #region Search Setting
        /// <summary>
        /// Every change of search mode resets and rebuilds the input area through SetData.
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetData();
        }        
        /// <summary>
        /// Only digits and backspace (8) reach the box. Enter (13) is blocked by the first test,
        /// but it still starts a search.
        /// </summary>
        private void txtRxId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar) == false & e.KeyChar != 8)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 13)
            {
                btnSearch_Click(btnSearch, new EventArgs());
            }
        }
        /// <summary>
        /// In All mode only the date range is sent. Other modes send the patient Tag, plan Tag and
        /// Rx text together, relying on SetData having blanked the ones not in use. Dates are
        /// formatted with the invariant culture, so they always use slashes.
        /// </summary>
        private void GetData()
        {
            try
            {                              
                objParent = new POSParent(GlobalVariables.CurrentDate);
                if (cmbSearch.SelectedIndex == 0)
                {
                    DtPickedUp = objParent.GetPickedUp(dtpFromDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), dtpToDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), "", "", "");
                }
                else
                {
                    // When the plan text is "cash" or "casx", the plan filter sent is 0 whatever
                    // Tag held before.
                    if (txtInsPlan.TextBox1.Text.ToLower().Trim() == "cash" || txtInsPlan.TextBox1.Text.ToLower().Trim() == "casx")
                        txtInsPlan.Tag = 0;
                    DtPickedUp = objParent.GetPickedUp(dtpFromDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), dtpToDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), txtSearch2.Tag.ToString(), txtInsPlan.Tag.ToString(), txtRxId.Text.Trim());
                }
                // The img column added by DgvSetting on the previous search is removed first, so
                // rebinding and calling DgvSetting again leaves only one img column.
                if (dgvPickedup.Columns.Count > 0)
                {
                    dgvPickedup.Columns.Remove("img");
                }
                if (DtPickedUp.Rows.Count > 0)
                {
                    dgvPickedup.Visible = true;
                    // The grid binds to the table returned by AutoNumberedTable, not to DtPickedUp
                    // directly; DgvSetting then indexes an SNo column in it.
                    dgvPickedup.DataSource = ClsGeneral.AutoNumberedTable(DtPickedUp);                    
                    DgvSetting();
                    btnPrint1.Focus();
                    btnPrint1.Select();
                }
                else
                {
                    // When nothing is found, the grid is hidden and focus returns to the
                    // search-mode box.
                    Validation.v.MsgBox("Record not Found");
                    dgvPickedup.DataSource = null;
                    dgvPickedup.Visible = false;
                    cmbSearch.Focus();
                    cmbSearch.SelectAll();
                }
            }
            catch (Exception ex)
            {
                // Errors here are only shown, not logged.
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Appends an unbound image column, then sizes and hides columns by name. Each name must
        /// exist in the bound table, because looking up a missing name yields null and setting its
        /// property fails. It then fills each row's img cell from the signature files, using a
        /// shared bitmap cache.
        /// </summary>
        private void DgvSetting()
        {
            // add as column
            DataGridViewImageColumn dgvImg = new DataGridViewImageColumn();
            dgvImg.Name = "img";
            dgvImg.HeaderText = "Signature";
            dgvImg.ImageLayout = DataGridViewImageCellLayout.Stretch;
            dgvPickedup.Columns.Add(dgvImg);

            ClsGeneral.DgvSetting(dgvPickedup, false, "Qty,", "");
            dgvPickedup.Columns["SNo"].HeaderText = "";

            dgvPickedup.Columns["Recordid"].Visible = false;
            
            dgvPickedup.Columns["SNo"].Width = 25;
            dgvPickedup.Columns["Rx#"].Width = 60;
            dgvPickedup.Columns["FillDate"].Width = 60;
            dgvPickedup.Columns["PickUpDate"].Width = 80;
            dgvPickedup.Columns["Time"].Width = 60;
            dgvPickedup.Columns["PatientName"].Width = 150;
            dgvPickedup.Columns["Drug"].Width = 150;            
            dgvPickedup.Columns["Qty"].Width = 60;
            dgvPickedup.Columns["PlanName"].Width = 80;
            dgvPickedup.Columns["img"].Width = 100;

            dgvPickedup.Columns["Sign"].Visible = false;
            dgvPickedup.Columns["Dispense_Status"].Visible = false;
            dgvPickedup.Columns["Sign"].Visible = false;
            dgvPickedup.Columns["RxS"].Width = 40;
            dgvPickedup.Columns["DisS"].Width = 40;
            
            // The placeholder is stored once under the key "noSign" in the shared AllImagesBitmap
            // cache, so later rows and later searches reuse it.
            Bitmap noSign = global::AdvancedEsign.Properties.Resources.noSign;
            if (global::AdvancedEsign.ClsGeneral.AllImagesBitmap["noSign"] == null)
            {
                global::AdvancedEsign.ClsGeneral.AllImagesBitmap["noSign"] = noSign;
            }
            for (int i = 0; i < dgvPickedup.Rows.Count; i++)
            {
                // A blank Sign is rewritten to "noSign", so the file path and the cache key both
                // point at the placeholder. Example: Sign "" looks for EsignImage\noSign.jpg under
                // BarcodededRxPath and otherwise falls back to the cached placeholder.
                if (dgvPickedup.Rows[i].Cells["Sign"].Value.ToString().Trim() == "")
                {
                    dgvPickedup.Rows[i].Cells["Sign"].Value = "noSign";
                }
                signFilePath = GlobalVariables.BarcodededRxPath + "\\EsignImage\\" + dgvPickedup.Rows[i].Cells["Sign"].Value.ToString() + ".jpg";
                if (System.IO.File.Exists(signFilePath))
                {
                    try
                    {
                        // The bitmap is loaded once and kept in the shared AllImagesBitmap cache
                        // under its Sign key; later searches show the cached copy.
                        img = (Bitmap)ClsGeneral.AllImagesBitmap[dgvPickedup.Rows[i].Cells["Sign"].Value.ToString()] ?? new Bitmap(signFilePath);
                        ClsGeneral.AllImagesBitmap[dgvPickedup.Rows[i].Cells["Sign"].Value.ToString()] = img;
                        dgvPickedup.Rows[i].Cells["img"].Value = (Bitmap)ClsGeneral.AllImagesBitmap[dgvPickedup.Rows[i].Cells["Sign"].Value.ToString()];
                    }
                    catch
                    {
                        // If loading the file fails, the cell gets whatever the cache already
                        // holds for that key, which may be nothing.
                        dgvPickedup.Rows[i].Cells["img"].Value = (Bitmap)ClsGeneral.AllImagesBitmap[dgvPickedup.Rows[i].Cells["Sign"].Value.ToString()];
                    }
                }
                else
                {
                    // With no file on disk, the row shows the cached placeholder.
                    dgvPickedup.Rows[i].Cells["img"].Value = (Bitmap)ClsGeneral.AllImagesBitmap["noSign"];
                }
            }
        }
        #endregion
        
        #region Control Event
        /// <summary>
        /// Checks run in order: date range, then the input for the chosen mode, and the first
        /// failure returns with focus on the field concerned. Equal dates pass; From after To
        /// fails. Patient and plan modes require a non-null Tag other than "0" plus non-blank text,
        /// and Rx mode requires non-blank text. The wait cursor is restored in finally, even after
        /// an error.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (DateTime.Compare(dtpFromDate.Value, dtpToDate.Value) > 0)
                {
                    Validation.v.MsgBox("From Date should be less than To Date");
                    dtpFromDate.Focus();
                    dtpFromDate.Select();
                    return;
                }                
                if (cmbSearch.SelectedIndex == 1)
                {
                    if (txtSearch2.Tag == null || txtSearch2.Tag.ToString() == "0"  || txtSearch2.TextBox1.Text.Trim()=="")
                    {
                        Validation.v.MsgBox("Invalid Patient");
                        txtSearch2.TextBox1.Focus();
                        txtSearch2.TextBox1.Select();
                        return;
                    }
                }
                if (cmbSearch.SelectedIndex == 2)
                {
                    if (txtInsPlan.Tag == null || txtInsPlan.Tag.ToString() == "0"  || txtInsPlan.TextBox1.Text.Trim()=="")
                    {
                        Validation.v.MsgBox("Invalid Insurance Plan");
                        txtInsPlan.TextBox1.Focus();
                        txtInsPlan.TextBox1.Select();
                        return;
                    }
                   
                }
                if (cmbSearch.SelectedIndex == 3)
                {
                    if ( txtRxId.Text.Trim()=="")
                    {
                        Validation.v.MsgBox("Invalid Rx#");
                        txtRxId.Focus();
                        txtRxId.Select();
                        return;
                    }
                }
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
                GetData();

            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnGetList_Click", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
            finally
            {
               Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// InitializeComponent also makes this the form's CancelButton, so Esc closes the form too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            
            this.Close();
        }
        /// <summary>
        /// Keyboard focus reuses the mouse-hover look, so a focused button is highlighted the same
        /// way as a hovered one.
        /// </summary>
        private void btnSearch_Enter(object sender, EventArgs e)
        {
            btnSearch_MouseEnter(sender, e);

        }
        private void btnSearch_Leave(object sender, EventArgs e)
        {
            btnSearch_MouseLeave(sender, e);
        }
        /// <summary>
        /// These four handlers are shared by all four buttons, so sender is always cast to Button.
        /// </summary>
        private void btnSearch_MouseEnter(object sender, EventArgs e)
        {
            ClsGeneral.MouseHoverSelect((Button)sender);
        }
        private void btnSearch_MouseLeave(object sender, EventArgs e)
        {
            // Restores the button's normal appearance according to whether it is enabled.
            ClsGeneral.EnabledButton(new Button[] { (Button)sender }, ((Button)sender).Enabled);
        }
        #endregion
        
        #region Print Setting
        /// <summary>
        /// checkPrint is the grid height plus 20 pixels per row. Example: a 578-pixel grid with 10
        /// rows gives 778. The print then renders that height in printDocument1_PrintPage.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            count = dgvPickedup.Rows.Count;
            checkPrint = dgvPickedup.Height + (count * 20);
            printDocument1.Print();
        }
        /// <summary>
        /// Draws the grid as it currently appears on screen into a bitmap and places it 30 by 50
        /// pixels from the page origin. Only the client rectangle is captured, so rows scrolled out
        /// of view do not appear. The bitmap is disposed once drawn.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Bitmap bmp = new Bitmap(dgvPickedup.Width, checkPrint);
            dgvPickedup.DrawToBitmap(bmp, dgvPickedup.ClientRectangle);
            e.Graphics.DrawImage(bmp, new Point(30, 50));
            bmp.Dispose();
        }
        #endregion
        
        #region Preview
        /// <summary>
        /// Builds and shows the report preview. Focus always returns to the patient text box
        /// afterwards.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
                PrintReport();
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnGetList_Click", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default; 
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }
        /// <summary>
        /// Shared by preview and direct print. The previous report document is closed before a new
        /// one replaces it.
        /// </summary>
        DsPickedUp ds;
        CrystalDecisions.CrystalReports.Engine.ReportDocument crReportDocument;
        /// <summary>
        /// Builds the report from the last search and opens it in the viewer. An empty result only
        /// shows a message and returns.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (DtPickedUp.Rows.Count <= 0)
                {
                    AdvancedEsign.Validation.v.MsgBox("No Record Found");
                    if (cmbSearch.SelectedIndex == 0)
                    {
                        txtSearch2.TextBox1.Focus();
                        txtSearch2.TextBox1.Select();
                        return;
                    }
                    else if (cmbSearch.SelectedIndex == 1)
                    {
                        txtInsPlan.TextBox1.Focus();
                        txtInsPlan.TextBox1.Select();
                    }
                    else if (cmbSearch.SelectedIndex == 2)
                    {
                        txtRxId.Focus();
                        txtRxId.Select();
                        return;
                    }
                    return;
                }

                // A copy of DtPickedUp is used, so adding the Image column leaves the search table
                // and the grid untouched. The merge ignores columns the typed Rxv_PickedUpReport
                // table lacks, so signatures reach the report only if that table defines Image.
                // Otherwise loadImage's writes fail silently inside LoadImage's empty catch.
                ds = new DsPickedUp();
                DataTable tblLog = new DataTable();
                tblLog = DtPickedUp.Copy();
                DataColumn column = new DataColumn("Image", System.Type.GetType("System.Byte[]"));
                tblLog.Columns.Add(column);
               
                ds.Tables["Rxv_PickedUpReport"].Rows.Clear();
                ds.Tables["Rxv_PickedUpReport"].Merge(tblLog, true, MissingSchemaAction.Ignore);
                // Fills the Image bytes after the merge, because only rows in ds are written.
                loadImage();
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                // The typed report receives the data first. Its FileName is then used to load a
                // fresh ReportDocument, which receives the same dataset and the three parameters
                // before the viewer is switched to it. Parameter names must match those defined in
                // the report.
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;
                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);
                // Dates here use the current culture's format, unlike the invariant format used
                // for the query. The preview joins them with "to"; direct print uses "To".
                crReportDocument.SetParameterValue("DateRange", "Report Date : " + dtpFromDate.Value.ToString("MM/dd/yyyy") + " to " + dtpToDate.Value.ToString("MM/dd/yyyy"));
                crReportDocument.SetParameterValue("PharmacyName", GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo", GlobalVariables.PharmacyInfo);
                objReportview.Rpt.ReportSource = crReportDocument;
                objReportview.Rpt.Show();            
                ClsGeneral.BackGroundPopup(objReportview);
            }
            catch (Exception ex)
            {
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
        }
        #endregion
        
        #region loading Signature Images
        /// <summary>
        /// Reads the file's bytes into the given field. When the file is missing, the embedded
        /// placeholder bitmap is converted to bytes through its type converter. Any exception is
        /// swallowed and leaves the field unset.
        /// </summary>
        private void LoadImage(DataRow objDataRow, string strImageField, string FilePath)
        {
            try
            {
                byte[] Imgdata;
                if (System.IO.File.Exists(FilePath))
                {

                    Imgdata = System.IO.File.ReadAllBytes(FilePath);
                }
                else
                {
                    Bitmap noSign = global::AdvancedEsign.Properties.Resources.noSign;
                    Imgdata = (byte[])(TypeDescriptor.GetConverter(noSign).ConvertTo(noSign, typeof(byte[])));
                }
                objDataRow[strImageField] = Imgdata;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same blank-to-"noSign" rule as DgvSetting, but writes image bytes into the
        /// dataset rows for the report. When the file is absent, "NoSign" is passed as a relative
        /// path; if no such file exists there, LoadImage falls back to the placeholder bytes.
        /// </summary>
        private void loadImage()
        {
            string id = "";
            string imagePath = "";
            for (int k = 0; k < ds.Tables["Rxv_PickedUpReport"].Rows.Count; k++)
            {
                if (ds.Tables["Rxv_PickedUpReport"].Rows[k]["Sign"].ToString().Trim() == "")
                {
                    ds.Tables["Rxv_PickedUpReport"].Rows[k]["Sign"] = "noSign";
                }
                id = ds.Tables["Rxv_PickedUpReport"].Rows[k]["Sign"].ToString();
                imagePath = GlobalVariables.BarcodededRxPath + "\\EsignImage\\" + ds.Tables["Rxv_PickedUpReport"].Rows[k]["Sign"].ToString() + ".jpg";
                if (System.IO.File.Exists(imagePath))
                {
                    LoadImage(ds.Tables["Rxv_PickedUpReport"].Rows[k], "Image", imagePath);
                }
                else
                {
                    LoadImage(ds.Tables["Rxv_PickedUpReport"].Rows[k], "Image", "NoSign");
                }
            }
        }
        #endregion
        
        #region Print Setting
        /// <summary>
        /// Prints without preview. The cursor is reset and focus returns to the patient text box
        /// whether or not printing worked.
        /// </summary>
        private void btnPrint1_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                DirectPrintReport();
            }
            catch (Exception ex)
            {
                Validation.v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint_Click", ex.Message, ex);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }
        /// <summary>
        /// Builds the same dataset and report as PrintReport, but sends them to a printer instead
        /// of showing the viewer.
        /// </summary>
        private void DirectPrintReport()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (DtPickedUp.Rows.Count <= 0)
                {
                    Validation.v.MsgBox("No Record Found");
                    if (cmbSearch.SelectedIndex == 0)
                    {
                        txtSearch2.TextBox1.Focus();
                        txtSearch2.TextBox1.Select();
                        return;
                    }

                    else if (cmbSearch.SelectedIndex == 1)
                    {
                        txtInsPlan.TextBox1.Focus();
                        txtInsPlan.TextBox1.Select();
                    }
                    else if (cmbSearch.SelectedIndex == 2)
                    {
                        txtRxId.Focus();
                        txtRxId.Select();
                        return;
                    }
                    return;
                }
                ds = new DsPickedUp();
                DataTable tblLog = new DataTable();
                tblLog = DtPickedUp.Copy();
                DataColumn column = new DataColumn("Image", System.Type.GetType("System.Byte[]"));
                tblLog.Columns.Add(column);
                ds.Tables["Rxv_PickedUpReport"].Rows.Clear();
                ds.Tables["Rxv_PickedUpReport"].Merge(tblLog, true, MissingSchemaAction.Ignore);
                loadImage();
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;
                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);
                crReportDocument.SetParameterValue("DateRange", "Report Date : " + dtpFromDate.Value.ToString("MM/dd/yyyy") + " To " + dtpToDate.Value.ToString("MM/dd/yyyy"));
                crReportDocument.SetParameterValue("PharmacyName", GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo", GlobalVariables.PharmacyInfo);
                objReportview.Rpt.ReportSource = crReportDocument;
                // On the first print, the dialog bound to printDocument1 supplies the printer,
                // copies and page range, which are passed to PrintToPrinter uncollated. The
                // printer name is remembered for later prints. If printing throws, the name is
                // cleared so the next attempt shows the dialog again, and the rethrown error is
                // shown by the outer catch. Cancelling the dialog prints nothing.
                if (PrinterName == "")
                {
                    printDialog1.Document = printDocument1;
                    DialogResult result = printDialog1.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        int copies = printDocument1.PrinterSettings.Copies;
                        int fromPage = printDocument1.PrinterSettings.FromPage;
                        int toPage = printDocument1.PrinterSettings.ToPage;
                        PrinterName = printDocument1.PrinterSettings.PrinterName;
                        try
                        {
                            crReportDocument.PrintOptions.PrinterName = PrinterName;
                            crReportDocument.PrintToPrinter(copies, false, fromPage, toPage);
                        }
                        catch
                        {
                            PrinterName = "";
                            throw;
                        }
                    }

                }
                else
                {
                    // Later prints skip the dialog. Copies and page range come from
                    // printDocument1.PrinterSettings, which keep the values chosen in the last
                    // dialog because the same PrintDocument is reused.
                    printDialog1.Document = printDocument1;
                    int copies = printDocument1.PrinterSettings.Copies;
                    int fromPage = printDocument1.PrinterSettings.FromPage;
                    int toPage = printDocument1.PrinterSettings.ToPage;

                    crReportDocument.PrintOptions.PrinterName = PrinterName;
                    crReportDocument.PrintToPrinter(copies, false, fromPage, toPage);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including one rethrown from the first print, is only shown as a
                // message.
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
        }
        #endregion
    }
}
