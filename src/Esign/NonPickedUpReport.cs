/*
 * Runs a date-ranged "non picked up" report: the user picks a From/To range and optionally narrows
 * it to one patient or one plan, a WHERE clause is built from those inputs and passed to
 * HipaaRemark.GetNonPickedUpList, and the returned table is shown in dgvSearch and kept in dtList.
 * Preview and Print copy dtList into a NonPickedUp dataset, bind it to a Crystal report with
 * date-range and pharmacy parameters, and either show it or send it to a printer remembered after
 * the first print dialog. Enter and Tab move focus through the fixed name list CtrlNames, which
 * the Load handler sets. Page Up/Down scroll the grid by one row.
 */
using System;
using System.Windows.Forms;
using AdvancedEsign;
using AdvancedEsign.BLL;
using static AdvancedEsign.Validation;
using System.Drawing.Printing;
using System.Data;
using System.Globalization;

namespace Esign
{
    public partial class NonPickedUpReport : Form
    {
        /// <summary>
        /// Replaced by a fresh instance on every search in getdata.
        /// </summary>
        private AdvancedEsign.BLL.HipaaRemark objHipaa;
        /// <summary>
        /// Scratch result of Controls.Find. Nearly every navigation method overwrites it, so it
        /// holds only the most recent lookup and must not be relied on across calls.
        /// </summary>
        private Control[] Allctrls;
        /// <summary>
        /// Ordered control names that define Enter/Tab navigation. Null until the Load handler
        /// assigns it, so ProcessCmdKey and the Enter handlers depend on Load having run.
        /// </summary>
        private string[] CtrlNames;
        /// <summary>
        /// Rights string returned for this screen. Only "FullAccess" or "ReadOnly" lets the form
        /// open.
        /// </summary>
        public string Flag = "";
        /// <summary>
        /// Rebuilt from scratch by GetDynamicQuery on every search.
        /// </summary>
        private string dynamicquery = string.Empty;
        private Control[] ctrlsearch;
        private AdvancedEsign.Controls.SearchCombo search1;
        /// <summary>
        /// Snapshot of the two date pickers taken when a search starts, used only for the
        /// From-after-To check.
        /// </summary>
        DateTime dtFrom;
        DateTime dtTo;
        /// <summary>
        /// Last search result. PrintReport and DirectPrintReport copy from it, so a print must
        /// follow a successful search; the print buttons ensure this by checking that the grid has
        /// rows.
        /// </summary>
        DataTable dtList;
        Esign.NonPickedUp ds;
        /// <summary>
        /// The Crystal report currently bound to the viewer. It is closed before being replaced, so
        /// each preview or print starts from a newly loaded document.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument crReportDocument;
        /// <summary>
        /// Comma-joined names of the columns PrintReport1 hid for grid printing, read back by the
        /// EndPrint handler to show them again.
        /// </summary>
        private string AllVisibleColumns = "";
        /// <summary>
        /// Created once per form and reused by every preview and print. Its FileName is the path
        /// the live report document is loaded from.
        /// </summary>
        AdvancedEsign.Esign.RptNonPickedUp objRpt = new AdvancedEsign.Esign.RptNonPickedUp();
        AdvancedEsign.Reportview objReportview = new AdvancedEsign.Reportview();
        /// <summary>
        /// Printer chosen in the first successful print dialog. While it is non-empty,
        /// DirectPrintReport prints without asking again; a failed print resets it to empty.
        /// </summary>
        String PrinterName = "";
        /// <summary>
        /// Checks the user's rights before building any controls. On denial the form is closed
        /// without InitializeComponent running; on success it is initialised normally. Any
        /// exception is logged and shown rather than thrown to the caller.
        /// </summary>
        public NonPickedUpReport()
        {
            try
            {
                // Tag holds the boxed bool result, so the cast on the next line is always valid.
                Tag = CheckUserRights();
                if ((bool)Tag == false)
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
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "Rx_Esign", ex.Message, ex);
                v.MsgBox(ex.Message);
            }

        }
        /// <summary>
        /// Reads the rights for this screen's code and accepts only the two values shown; an empty
        /// string or any other value shows the not-authorized message. ReadOnly gets the same
        /// access as FullAccess here. If the lookup throws, the error is logged and shown and the
        /// method returns false, which closes the form.
        /// </summary>
        private bool CheckUserRights()
        {
            try
            {
                Flag = ClsGeneral.GetUserRights("51");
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
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "CheckUserRights", ex.Message, ex);
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Wires Enter-key navigation for every name in CtrlNames. Names beginning "btn" or "tab"
        /// are skipped, and so are names that resolve to anything other than exactly one control.
        /// For this form the two Date pickers, cmbSearch and the inner text boxes of both
        /// SearchCombos get obj_KeyDown, while the four buttons keep their own handlers. Handlers
        /// are added with +=, so a second call would attach each one again.
        /// </summary>
        private void ChangeControlonEnter()
        {
            try
            {
                foreach (String ctrlnm in CtrlNames)
                {
                    Allctrls = Controls.Find(ctrlnm, true);
                    // The prefix test takes the first three characters of the name, so every name
                    // in CtrlNames must be at least three characters long or Substring throws.
                    if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn")
                    {
                    }
                    else if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                    {
                    }
                    else if (Allctrls.Length == 1)
                    {
                        // Matching is on the exact runtime type name, so a subclass of one of
                        // these types falls through to the empty else and gets no handlers.
                        if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TextBox")
                        {
                            // Turning TabStop off takes the control out of the built-in tab order;
                            // Tab movement then comes from ProcessCmdKey walking CtrlNames.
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
                            // Date-type controls get Enter navigation only. Unlike the text, combo
                            // and masked boxes, they get no Enter/Leave highlight handlers.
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
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }
        }
        /// <summary>
        /// Highlights the control that has just received focus. The sender is looked up again by
        /// name across all nested controls, so the first control with that name is the one
        /// recoloured.
        /// </summary>
        private void obj_KeyDown_Enter(System.Object sender, System.EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronCurrentControl(Allctrls[0]);
        }
        /// <summary>
        /// Restores the normal colour of the control that is losing focus, using the same lookup by
        /// name.
        /// </summary>
        private void obj_KeyDown_Leave(System.Object sender, System.EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronControl(Allctrls[0]);
        }
        /// <summary>
        /// Despite its name, this does not focus the named control. It simulates Enter on it, and
        /// obj_KeyDown then moves focus to the next usable control after it in CtrlNames. Composite
        /// controls pass their inner text box, whose parent name obj_KeyDown then uses.
        /// </summary>
        private void SetFocus(String str)
        {
            try
            {
                Allctrls = this.Controls.Find(str, true);
                if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.ComboBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                {
                    obj_KeyDown(((AdvancedEsign.Controls.SearchCombo)Allctrls[0]).TextBox1, new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                {
                    obj_KeyDown(((AdvancedEsign.Controls.NumHLSCtrl)Allctrls[0]).textBox1, new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
                else if (Allctrls[0].GetType().ToString() == "AdvancedEsign.Date")
                {
                    obj_KeyDown(Allctrls[0], new KeyEventArgs(Keys.Enter));
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles keydown and system-keydown messages before the focused control sees them. Tab
        /// and Shift+Tab are redirected through CtrlNames and return true so default tab handling
        /// is skipped. Page Up/Page Down scroll dgvSearch and then still fall through to the base
        /// handler. If the active control is not in CtrlNames, the key is left to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {


            int currctrlindex = 0;
            int previndex = 0;
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                // Keys are compared by their ToString text, so only the exact Shift+Tab
                // combination matches; Ctrl+Shift+Tab does not.
                if (keyData.ToString().Trim() == (Keys.Shift | Keys.Tab).ToString().Trim())
                {
                    currctrlindex = 0;
                    foreach (string currctrl in CtrlNames)
                    {
                        if (currctrl.Equals(ActiveControl.Name))
                        {
                            // The returned value chooses the target. For 0 or more, the Enter
                            // simulation starts from that index, so focus lands on the next usable
                            // control after it. For -1 the first control is focused directly, and
                            // for -2 focus wraps round to the last. Example: on cmbSearch (index
                            // 2), dtpTo is usable, so 0 is returned; Enter is simulated on dtpFrom
                            // and focus moves to dtpTo.
                            previndex = findPreviouscontrolIndex(currctrlindex);
                            if (previndex == -1)
                            {
                                setctrlfocus(Controls.Find(CtrlNames[0], true)[0]);
                            }
                            else if (previndex > -2)
                            {
                                SetFocus(CtrlNames[previndex]);
                            }
                            else
                            {
                                setctrlfocus(Controls.Find(CtrlNames[CtrlNames.Length - 1], true)[0]);
                            }
                            return true;
                        }
                        currctrlindex = currctrlindex + 1;
                    }
                }
                else if (keyData.ToString().Trim() == "Tab")
                {
                    currctrlindex = 0;
                    foreach (string currctrl in CtrlNames)
                    {
                        if (currctrl.Equals(ActiveControl.Name))
                        {
                            if (currctrlindex == (CtrlNames.Length - 1))
                            {
                                // On the last name, focus wraps to the first. With nine names, Tab
                                // on btnCancel gives index 8 - (9 - 1) = 0, which is dtpFrom.
                                ClsGeneral.setctrlfocus(Controls.Find(currctrl, true)[0], Controls.Find(CtrlNames[currctrlindex - (CtrlNames.Length - 1)], true)[0]);
                                return true;
                            }
                            else
                            {
                                // Simulating Enter on the current control makes Tab behave exactly
                                // like Enter, including skipping hidden or disabled controls.
                                SetFocus(CtrlNames[currctrlindex]);
                            }
                            return true;
                        }
                        currctrlindex = currctrlindex + 1;
                    }

                }
                else if (keyData.ToString().Trim() == (Keys.PageUp).ToString().Trim())
                {
                    // Scrolls the grid up one row. The top row stays at 0, and the second and
                    // third branches do the same decrement.
                    if (dgvSearch.Rows.Count > 0)
                    {
                        if (dgvSearch.FirstDisplayedScrollingRowIndex <= 0)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = 0;
                        }
                        else if (dgvSearch.FirstDisplayedScrollingRowIndex > dgvSearch.Rows.Count - 1)
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex - 1;
                        }
                        else
                        {
                            dgvSearch.FirstDisplayedScrollingRowIndex = dgvSearch.FirstDisplayedScrollingRowIndex - 1;
                        }
                    }
                }
                else if (keyData.ToString().Trim() == (Keys.Next).ToString().Trim())
                {
                    if (dgvSearch.Rows.Count > 0)
                    {
                        // Scrolls down one row and never past the last row index. With 5 rows and
                        // row 4 already at the top, the row index stays at 4.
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
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Finds the index from which a simulated Enter will land on the usable control just before
        /// currentIndex. A usable predecessor at i-1 gives i-2. A hidden or disabled predecessor,
        /// or a tab page (after stepping its TabControl back one page), makes the search go one
        /// step further back. Reaching index 0 gives -2, which ProcessCmdKey treats as wrap to the
        /// last control. Example: at index 1 with index 0 usable, the result is -1.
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
                if (Allctrls[0].Visible == true && Allctrls[0].Enabled == true)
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
        /// Upper-cases the text as it is typed. Assigning Text moves the caret, so each branch
        /// selects zero characters at the end to put the caret back after the last character.
        /// </summary>
        private void obj_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    TextBox txtObj = ((TextBox)sender);
                    txtObj.Text = txtObj.Text.ToUpper();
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
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Moves focus to the first visible, enabled control after CurrentCtrl in CtrlNames. When
        /// the next one is unusable, CurrentCtrl is set to that name and the foreach carries on, so
        /// the next iteration matches it and tries its successor. Example in All mode: Enter on
        /// cmbSearch finds txtSearch2 disabled, then txtSearch1 hidden, and lands on btnGetList.
        /// Past the last name it returns without moving focus.
        /// </summary>
        private void GetFocusOnNextControl(String CurrentCtrl)
        {
            try
            {
                int currctrlindex = 0;
                int nextctrlindex = 0;
                foreach (string currctrl in CtrlNames)
                {
                    if (currctrl == CurrentCtrl)
                    {
                        nextctrlindex = currctrlindex + 1;
                        if (CtrlNames.Length <= nextctrlindex)
                        {
                            return;
                        }
                        else
                        {
                            Allctrls = this.Controls.Find(CtrlNames[nextctrlindex], true);
                            // A tab page in the list is selected rather than focused, and the scan
                            // continues from it so focus goes to the control after it.
                            if (Allctrls[0].Name.Contains("tab"))
                            {
                                ((TabControl)Allctrls[0].Parent).SelectedTab = (TabPage)Allctrls[0];
                                CurrentCtrl = this.Controls.Find(CtrlNames[nextctrlindex], true)[0].Name;
                                currctrlindex = currctrlindex + 1;
                                continue;
                            }
                            else
                            {
                                // This loop ends only through the return, when exactly one usable
                                // control is found, or through the break, when the control is
                                // hidden or disabled and the outer scan has to move on from it.
                                while (true)
                                {
                                    nextctrlindex++;
                                    if (Allctrls[0].Visible && Allctrls[0].Enabled)
                                    {
                                        if (Allctrls.Length == 1)
                                        {
                                            ClsGeneral.setctrlfocus(Controls.Find(CurrentCtrl, true)[0], Allctrls[0]);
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
                        }
                    }
                    currctrlindex++;
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "GetFocusOnNextControl", ex.Message, ex);
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Focuses a control. For the two composite controls it focuses and selects the inner text
        /// box, because that is where typing and the Enter handler live.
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
        /* to move control using Enter Key*/
        private void obj_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter moves focus. Inner text boxes of NumHLSCtrl and SearchCombo report
                // their parent's name, because CtrlNames holds the composite control's name and
                // not the name of its text box.
                if (e.KeyCode == Keys.Enter)
                {
                    if (((Control)sender).Parent.GetType().ToString() == "AdvancedEsign.Controls.NumHLSCtrl")
                    {
                        GetFocusOnNextControl(((Control)sender).Parent.Name);
                    }
                    else if (((Control)sender).Parent.GetType().ToString() == "AdvancedEsign.Controls.SearchCombo")
                    {
                        // While the dropdown result grid of a search box is showing, Enter is left
                        // to the search box to pick a row, and focus does not move. A box that has
                        // handed the shared grid to the other box has no grid to show.
                        if (((AdvancedEsign.Controls.SearchCombo)((Control)sender).Parent).SetCtr == null || ((AdvancedEsign.Controls.SearchCombo)((Control)sender).Parent).SetCtr.Visible == false)
                        {
                            GetFocusOnNextControl(((Control)sender).Parent.Name);
                        }
                    }
                    else
                        GetFocusOnNextControl(((Control)sender).Name);
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("ProcessRx", "obj_KeyDown", ex.Message, ex);
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
        }
        //Get Query
        private string GetDynamicQuery()
        {
            try
            {
                dynamicquery = " Where convert(datetime,convert(varchar(15),Fill_Date,101)) >=convert(datetime,convert(varchar(15),'" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101)) and " +
                       "convert(datetime,convert(varchar(15),Fill_Date,101)) <= convert(datetime,convert(varchar(15),'" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture).Trim() + "',101)) and dispense_status in (2,4,5) and rxstatus in (1,3,5,8,9,10)";

                /* Patient */
                if (cmbSearch.SelectedIndex == 1)
                {
                    // Filters by patient only in Patient mode, and only when the box holds a pick:
                    // Tag not "0" or empty and the text not blank. Single quotes are doubled so
                    // the ID stays inside its SQL string literal.
                    if (Convert.ToString(txtSearch2.Tag) != "0" && Convert.ToString(txtSearch2.Tag) != "" && txtSearch2.TextBox1.Text != "") dynamicquery = dynamicquery + " and PatientID = '" + Convert.ToString(txtSearch2.Tag).Replace("'", "''") + "' ";
                }
                /* Plan */
                if (cmbSearch.SelectedIndex == 2)
                {
                    // Same rule as the patient filter, using the plan box's Tag as PlanId.
                    if (Convert.ToString(txtSearch1.Tag) != "0" && Convert.ToString(txtSearch1.Tag) != "" && txtSearch1.TextBox1.Text != "") dynamicquery = dynamicquery + " and PlanId = '" + Convert.ToString(txtSearch1.Tag).Replace("'", "''") + "'";
                }
                return dynamicquery;
            }
            catch
            {
                return "";
            }
        }
        //Get Data
        private void btnGetList_Click_1(object sender, EventArgs e)
        {
            try
            {
                dtFrom = dtpFrom.Value;
                dtTo = dtpTo.Value;
                if (DateTime.Compare(dtFrom, dtTo) > 0)
                {
                    v.MsgBox("From Date should be less than To Date");
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    getdata();
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnGetList_Click", ex.Message, ex);
                v.MsgBox(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Runs the query and binds the result. With rows, the grid is shown and its columns sized.
        /// With none, a message is shown, the grid is unbound and hidden, so Rows.Count is 0 and
        /// both print buttons refuse. dtList keeps the returned table either way.
        /// </summary>
        private void getdata()
        {
            try
            {
                objHipaa = new AdvancedEsign.BLL.HipaaRemark();
                dtList = new DataTable();
                dtList = objHipaa.GetNonPickedUpList(GetDynamicQuery());
                if (dtList.Rows.Count > 0)
                {
                    dgvSearch.Visible = true;
                    dgvSearch.DataSource = dtList;
                    SetGridWidth();
                }
                else
                {
                    v.MsgBox("Record not found..");
                    dgvSearch.DataSource = null;
                    dgvSearch.Visible = false;
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "getdata", ex.Message, ex);
                v.MsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Sizes and renames columns by name. The result table must contain every column named
        /// here: a missing name gives a null column, and the exception that follows is caught and
        /// shown by getdata.
        /// </summary>
        private void SetGridWidth()
        {
            AdvancedEsign.ClsGeneral.DgvSetting(dgvSearch, false, "Total,Qty", "SNo,RxS,DisS");
            dgvSearch.ReadOnly = false;
            dgvSearch.Columns["SNo"].Width = 30;
            dgvSearch.Columns["Rx#"].Width = 60;
            dgvSearch.Columns["FillDate"].Width = 60;
            dgvSearch.Columns["PatientName"].Width = 180;
            dgvSearch.Columns["DrugName"].Width = 200;
            dgvSearch.Columns["Qty"].Width = 60;
            dgvSearch.Columns["PlanName"].Width = 60;
            dgvSearch.Columns["PlanName"].HeaderText = "Plan";
            dgvSearch.Columns["Total"].Width = 60;
            dgvSearch.Columns["RxS"].Width = 40;
            dgvSearch.Columns["DisS"].Width = 40;
        }
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Prepares the on-screen grid for printing through printDocument1 and opens a preview.
        /// Visible columns whose names do not appear in visiblecolumns are hidden and remembered in
        /// AllVisibleColumns for the EndPrint handler. The test is a substring match, so any column
        /// whose name occurs inside the list text stays visible.
        /// </summary>
        private void PrintReport1(string visiblecolumns)
        {
            try
            {
                AllVisibleColumns = "";
                foreach (DataGridViewColumn dc in dgvSearch.Columns)
                {

                    if (dgvSearch.Columns[dc.Name].Visible)
                    {
                        if (!visiblecolumns.Contains(dc.Name))
                        {
                            dgvSearch.Columns[dc.Name].Visible = false;
                            AllVisibleColumns = AllVisibleColumns + dc.Name + ",";
                        }
                    }
                }
                ClsGeneral.DgvPrinting(dgvSearch, printDocument1, "Non Picked Up Report");
                ClsGeneral.BackGroundPopup(new PrintPreviewDialog() { Document = printDocument1, Width = 850, Height = 600, PrintPreviewControl = { Zoom = 1 } });
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint", ex.Message, ex);
            }
        }

        /// <summary>
        /// Sets the navigation order, wires Enter handling and resets the filters to All mode:
        /// patient box shown but disabled, plan box hidden, both picks cleared. The two search
        /// boxes sit at almost the same spot, so only the one for the current mode is visible. The
        /// date range defaults to one month before the current date up to the current date. The
        /// explicit Location overrides the centred start position, and finally always puts focus on
        /// Search.
        /// </summary>
        private void NonPickedUpReport_Load(object sender, EventArgs e)
        {
            try
            {
                // This order is the Enter/Tab order. Adding or renaming a control means updating
                // this list, or navigation will skip it or Find will fail.
                CtrlNames = new String[] { "dtpFrom", "dtpTo", "cmbSearch", "txtSearch2", "txtSearch1", "btnGetList", "btnPrint", "btnPrint1", "btnCancel" };
                ChangeControlonEnter();
                dgvSearch.Visible = false;
                this.Icon = AdvancedEsign.Properties.Resources.esign;
                dtpFrom.Value = GlobalData.GlobalVariables.CurrentDate.AddMonths(-1);
                dtpTo.Value = GlobalData.GlobalVariables.CurrentDate;
                txtSearch1.Query = GlobalData.GlobalVariables.InsurancePlanQuery;
                txtSearch1.SearchingMember = "PlanCode,Plan_Bin,processor_control";
                txtSearch2.CtrlType = "patient";
                txtSearch1.TextBox1.Width = txtSearch1.Width;
                txtSearch2.TextBox1.Width = txtSearch2.Width;
                cmbSearch.SelectedIndex = 0;
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled = false;
                txtSearch1.Visible = false;
                txtSearch1.Tag = 0;
                txtSearch1.TextBox1.Text = "";
                txtSearch2.Tag = 0;
                txtSearch2.TextBox1.Text = "";
                Location = new System.Drawing.Point(125, 75);
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "Rx_Esign_Load", ex.Message, ex);
                AdvancedEsign.Validation.v.MsgBox(ex.Message);
            }
            finally
            {
                btnGetList.Focus();
                btnGetList.Select();
            }
        }

        /// <summary>
        /// Both search boxes share DgvsearchGrid as their result list. Clearing both and then
        /// handing it to the sender means only the box being entered fills and shows it, and
        /// BringToFront draws it above dgvSearch, which occupies the same area.
        /// </summary>
        private void txtSearch2_Enter(object sender, EventArgs e)
        {
            try
            {
                txtSearch1.SetCtr = null;
                txtSearch2.SetCtr = null;
                ((AdvancedEsign.Controls.SearchCombo)sender).SetCtr = DgvsearchGrid;
                DgvsearchGrid.BringToFront();
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "txtSearch2_Enter", ex.Message, ex);
            }
        }

        /// <summary>
        /// Same hand-over of the shared result grid as for the patient box.
        /// </summary>
        private void txtSearch1_Enter(object sender, EventArgs e)
        {
            try
            {
                txtSearch1.SetCtr = null;
                txtSearch2.SetCtr = null;
                ((AdvancedEsign.Controls.SearchCombo)sender).SetCtr = DgvsearchGrid;
                DgvsearchGrid.BringToFront();
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "txtSearch1_Enter", ex.Message, ex);
            }
        }

        /// <summary>
        /// Search button handler, wired in the designer. A rejected range returns focus to dtpFrom,
        /// but finally runs afterwards in both cases and asks for focus on the patient box's text
        /// field last.
        /// </summary>
        private void btnGetList_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                dtFrom = dtpFrom.Value;
                dtTo = dtpTo.Value;
                if (DateTime.Compare(dtFrom, dtTo) > 0)
                {
                    v.MsgBox("From Date should be less than To Date");
                    dtpFrom.Focus();
                    dtpFrom.Select();
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    getdata();
                }
            }
            catch (Exception ex)
            {
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnGetList_Click", ex.Message, ex);
                v.MsgBox(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }

        /// <summary>
        /// Preview button handler. The row check guarantees that dtList came from a successful
        /// search before PrintReport copies it.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (dgvSearch.Rows.Count > 0)
                {
                    PrintReport();
                }
                else
                {
                    v.MsgBox("No Record Found");
                    txtSearch2.TextBox1.Focus();
                    txtSearch2.TextBox1.Select();
                }
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint_Click", ex.Message, ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }

        /// <summary>
        /// Raised when a print or preview job finishes. It shows again the columns PrintReport1
        /// hid, so the grid on screen returns to its earlier state; only hidden columns whose names
        /// occur in AllVisibleColumns are shown.
        /// </summary>
        private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            foreach (DataGridViewColumn dc in dgvSearch.Columns)
            {
                if (!dgvSearch.Columns[dc.Name].Visible)
                {
                    if (AllVisibleColumns.Contains(dc.Name))
                    {
                        dgvSearch.Columns[dc.Name].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Draws one page of the grid through the shared printer helper. HasMorePages is set only
        /// when the helper reports more rows, so printing stops on the first page for which it
        /// returns false.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                bool more = ClsGeneral.MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
                if (more == true)
                    e.HasMorePages = true;
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "printDocument1_PrintPage", ex.Message, ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keyboard focus gives a button the same look as mouse hover.
        /// </summary>
        private void btnGetList_Enter(object sender, EventArgs e)
        {
            btnGetList_MouseEnter(sender, e);
        }

        private void btnGetList_Leave(object sender, EventArgs e)
        {
            btnGetList_MouseLeave(sender, e);
        }

        private void btnGetList_MouseEnter(object sender, EventArgs e)
        {
            ClsGeneral.MouseHoverSelect((Button)sender);
        }

        /// <summary>
        /// Restores the button's look, passing its current Enabled state so a disabled button keeps
        /// looking disabled.
        /// </summary>
        private void btnGetList_MouseLeave(object sender, EventArgs e)
        {
            ClsGeneral.EnabledButton(new Button[] { (Button)sender }, ((Button)sender).Enabled);
        }

        /// <summary>
        /// Builds and shows the Crystal preview. The last result is copied into the typed dataset's
        /// Rxv_NonPickedUp table; Merge matches columns by name. The previous report document is
        /// closed before a new one is loaded from objRpt's file and given the data and the three
        /// parameters. The viewer ends up showing that parameterised document. Errors are shown but
        /// not logged.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ds = new NonPickedUp();
                DataTable dt = dtList.Copy();
                ds.Tables["Rxv_NonPickedUp"].Rows.Clear();
                ds.Tables["Rxv_NonPickedUp"].Merge(dt);
               
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;

                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);
                // The dates are formatted with the current culture, so the "/" in the pattern
                // becomes that culture's date separator. GetDynamicQuery uses the invariant
                // culture instead.
                crReportDocument.SetParameterValue("DateRange", "Report Date : " + dtpFrom.Value.ToString("MM/dd/yyyy") + " to " + dtpTo.Value.ToString("MM/dd/yyyy"));
                crReportDocument.SetParameterValue("PharmacyName", GlobalData.GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo", GlobalData.GlobalVariables.PharmacyInfo);
                objReportview.Rpt.ReportSource = crReportDocument;
                objReportview.Rpt.Show();

                ClsGeneral.BackGroundPopup(objReportview);
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Print button handler. Like Preview, it requires grid rows so that dtList holds a search
        /// result.
        /// </summary>
        private void btnPrint1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (dgvSearch.Rows.Count > 0)
                {
                    DirectPrintReport();
                }
                else
                {
                    v.MsgBox("No Record Found");
                    txtSearch2.TextBox1.Focus();
                    txtSearch2.TextBox1.Select();
                }
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
                AdvancedEsign.BLL.Errorlog.WriteError("Rx_Esign", "btnPrint1_Click", ex.Message, ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                txtSearch2.TextBox1.Focus();
                txtSearch2.TextBox1.Select();
            }
        }

        /// <summary>
        /// Prepares the same report as PrintReport but prints it instead of showing it. The first
        /// time, a print dialog picks the printer, copies and page range; after a successful print
        /// the printer name is kept and later prints go straight to it, using the copies and range
        /// left in printDocument1's settings. Cancelling the dialog prints nothing and leaves
        /// PrinterName empty. The DateRange text says "To" with a capital, where the preview says
        /// "to".
        /// </summary>
        private void DirectPrintReport()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ds = new NonPickedUp();
                DataTable dt = dtList.Copy();
                ds.Tables["Rxv_NonPickedUp"].Rows.Clear();
                ds.Tables["Rxv_NonPickedUp"].Merge(dt);
                                
                if (crReportDocument != null) crReportDocument.Close();
                crReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objRpt.SetDataSource(ds);
                objReportview.Rpt.ReportSource = objRpt;

                crReportDocument.Load(objRpt.FileName);
                crReportDocument.SetDataSource(ds);
                crReportDocument.SetParameterValue("DateRange", "Report Date : " + dtpFrom.Value.ToString("MM/dd/yyyy") + " To " + dtpTo.Value.ToString("MM/dd/yyyy"));
                crReportDocument.SetParameterValue("PharmacyName", GlobalData.GlobalVariables.PharmacyName);
                crReportDocument.SetParameterValue("PharmacyInfo", GlobalData.GlobalVariables.PharmacyInfo);
                objReportview.Rpt.ReportSource = crReportDocument;

                if (PrinterName == "")
                {
                    printDialog1.Document = printDocument1;
                    DialogResult result = printDialog1.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Print the report applying the PrinterSettings from the Print dialog
                        Int32 copies = printDocument1.PrinterSettings.Copies;
                        Int32 from = printDocument1.PrinterSettings.FromPage;
                        Int32 to = printDocument1.PrinterSettings.ToPage;
                        // Stored before printing, so the inner catch has to clear it if printing
                        // fails; otherwise later prints would reuse a printer that just failed.
                        PrinterName = printDocument1.PrinterSettings.PrinterName;

                        try
                        {
                            crReportDocument.PrintOptions.PrinterName = PrinterName;
                            crReportDocument.PrintToPrinter(copies, false, from, to);
                        }
                        catch
                        {
                            // Clearing the name makes the next print show the dialog again. The
                            // rethrow sends the error to the outer catch, which shows it.
                            PrinterName = "";
                            throw;
                        }
                    }
                }
                else
                {
                    printDialog1.Document = printDocument1;
                    // Print the report applying the PrinterSettings from the Print dialog
                    Int32 copies = printDocument1.PrinterSettings.Copies;
                    Int32 from = printDocument1.PrinterSettings.FromPage;
                    Int32 to = printDocument1.PrinterSettings.ToPage;

                    crReportDocument.PrintOptions.PrinterName = PrinterName;
                    crReportDocument.PrintToPrinter(copies, false, from, to);
                }
            }
            catch (Exception ex)
            {
                v.MsgBox(ex.Message);
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the filter mode: 0 All, 1 Patient, 2 Plan. In every mode both Tags are reset to
        /// 0 and both texts cleared, so a pick made in an earlier mode cannot reach
        /// GetDynamicQuery. All shows the patient box disabled and moves focus to Search, Patient
        /// enables that box, and Plan shows the plan box in its place. Plan mode leaves the patient
        /// box's Enabled state as it was, because that box is hidden.
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSearch.SelectedIndex == 0)
            {
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled = false;
                txtSearch1.Visible = false;
                txtSearch1.Tag = 0;
                txtSearch1.TextBox1.Text = "";
                txtSearch2.Tag = 0;
                txtSearch2.TextBox1.Text = "";
                btnGetList.Focus();
                btnGetList.Select();
            }
            if (cmbSearch.SelectedIndex == 1)
            {
                lblName.Text = "Patient";
                txtSearch2.Visible = true;
                txtSearch2.Enabled = true;
                txtSearch1.Visible = false;
                txtSearch1.Tag = 0;
                txtSearch1.TextBox1.Text = "";
                txtSearch2.Tag = 0;
                txtSearch2.TextBox1.Text = "";
                txtSearch2.Focus();
                txtSearch2.TextBox1.SelectAll();
            }
            if (cmbSearch.SelectedIndex == 2)
            {
                lblName.Text = "Plan";
                txtSearch1.Visible = true;
                txtSearch2.Visible = false;
                txtSearch1.Tag = 0;
                txtSearch1.TextBox1.Text = "";
                txtSearch2.Tag = 0;
                txtSearch2.TextBox1.Text = "";
                txtSearch1.Focus();
                txtSearch1.TextBox1.SelectAll();
            }
        }
    }
}
