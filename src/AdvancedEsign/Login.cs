/*
 * Runs the sign-in window. The user picks an account from a search box, types a password, and can
 * choose a technician and a working date. When the credentials check out, the form fills shared
 * settings in GlobalVariables, hides itself and opens MDIEsign. Keyboard movement follows the
 * CtrlNames list: ChangeControlonEnter wires Enter-key handlers, ProcessCmdKey turns Tab and
 * Shift+Tab into the same Enter logic, and GetFocusOnNextControl walks the list past hidden or
 * disabled entries. Login_Load must run first, since it fills CtrlNames and the search query. A
 * forgotten-password path makes a new password, mails it and only then stores its encrypted form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AdvancedPOS.BLL;
using System.Configuration;
using AdvancedEsign.BLL;
using System.Collections;
using GlobalData;
using TemplateParser;
using System.IO;
using System.Threading;
using AdvancedPOS.Utils;

namespace AdvancedEsign
{
    public class Login : Form
    {
        private Label lblText;
        private TextBox txtPassword;
        private System.Windows.Forms.Timer timerLogin;
        private Label lblTime;
        private Label lblDisplayTime;
        private DateTimePicker dtpDate;
        private ToolTip toolTip1;
        private ComboBox cmbTech;
        private Button btnLogin;
        private Button btnCancel;
        private DataGridView dgvSearch;
        private AdvancedEsign.Controls.SearchCombo txtUsername;
        private Button btnForgetPass;
        /// <summary>
        /// Started once in Login_Load at Highest priority, and never joined or awaited in this
        /// form.
        /// </summary>
        private Thread thread_FillLoadDrug;
        private Thread thread_FillLoadPatient;
        private Thread thread_FillLoadFamily;
        private Thread thread_FillLoadInsurance;
        /// <summary>
        /// Holds the result of Controls.Find and is shared by nearly every navigation method. Each
        /// call overwrites it, so its content is only meaningful right after the Find that set it.
        /// </summary>
        private Control[] Allctrls;
        /// <summary>
        /// Ordered control names that define Enter and Tab movement. It is null until EnterChange
        /// runs in Login_Load, and every navigation method indexes into it.
        /// </summary>
        private string[] CtrlNames;

        IContainer components = null;
        Validation objValidation = new Validation();
        DataTable dtPharmacyInfo = new DataTable();
        /// <summary>
        /// SendMail fills these and btnForgetPass_Click reads them: the recipient address, the
        /// encrypted new password and the failure message shown when SendMail returns false.
        /// </summary>
        string UserEmail = "";
        string Password = "";
        string msg = "";
        string fromemail = "";
        public Login()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.lblText = new System.Windows.Forms.Label();
            this.timerLogin = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnForgetPass = new System.Windows.Forms.Button();
            this.lblDisplayTime = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.cmbTech = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.dgvSearch = new System.Windows.Forms.DataGridView();
            this.txtUsername = new AdvancedEsign.Controls.SearchCombo();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(21, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(0, 13);
            this.lblText.TabIndex = 4;
            // 
            // timerLogin
            // 
            this.timerLogin.Enabled = true;
            this.timerLogin.Interval = 1000;
            this.timerLogin.Tick += new System.EventHandler(this.timerLogin_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(213, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 29);
            this.btnCancel.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnCancel, "Exit\r\nAlt + C");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogin.Location = new System.Drawing.Point(128, 277);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(76, 28);
            this.btnLogin.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnLogin, "Login Alt + L");
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnLogin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnLogin_KeyPress);
            // 
            // btnForgetPass
            // 
            this.btnForgetPass.BackColor = System.Drawing.Color.Transparent;
            this.btnForgetPass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForgetPass.FlatAppearance.BorderSize = 0;
            this.btnForgetPass.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnForgetPass.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnForgetPass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForgetPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForgetPass.Location = new System.Drawing.Point(298, 278);
            this.btnForgetPass.Name = "btnForgetPass";
            this.btnForgetPass.Size = new System.Drawing.Size(131, 27);
            this.btnForgetPass.TabIndex = 56678;
            this.toolTip1.SetToolTip(this.btnForgetPass, "ForgetPassword Alt + F");
            this.btnForgetPass.UseVisualStyleBackColor = false;
            this.btnForgetPass.Click += new System.EventHandler(this.btnForgetPass_Click);
            // 
            // lblDisplayTime
            // 
            this.lblDisplayTime.AutoSize = true;
            this.lblDisplayTime.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayTime.Location = new System.Drawing.Point(295, 232);
            this.lblDisplayTime.Name = "lblDisplayTime";
            this.lblDisplayTime.Size = new System.Drawing.Size(38, 13);
            this.lblDisplayTime.TabIndex = 56675;
            this.lblDisplayTime.Text = "Time:";
            // 
            // dtpDate
            // 
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(129, 230);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(136, 20);
            this.dtpDate.TabIndex = 7;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(337, 232);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(30, 13);
            this.lblTime.TabIndex = 56671;
            this.lblTime.Text = "time";
            // 
            // cmbTech
            // 
            this.cmbTech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbTech.FormattingEnabled = true;
            this.cmbTech.Location = new System.Drawing.Point(130, 188);
            this.cmbTech.Name = "cmbTech";
            this.cmbTech.Size = new System.Drawing.Size(295, 21);
            this.cmbTech.TabIndex = 4;
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(130, 146);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(294, 16);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // dgvSearch
            // 
            this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearch.Location = new System.Drawing.Point(128, 128);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.Size = new System.Drawing.Size(297, 151);
            this.dgvSearch.TabIndex = 56676;
            // 
            // txtUsername
            // 
            this.txtUsername.AllowThreading = 0;
            this.txtUsername.BackColor = System.Drawing.Color.Transparent;
            this.txtUsername.CtrlType = "";
            this.txtUsername.DatabaseName = "";
            this.txtUsername.DisplayMember = "RPH";
            this.txtUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsername.HidenMember = "Recordid,RPH,Name1";
            this.txtUsername.Location = new System.Drawing.Point(129, 98);
            this.txtUsername.Margin = new System.Windows.Forms.Padding(5);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Password = "";
            this.txtUsername.QueryName = "";
            this.txtUsername.SearchingMember = "RPH";
            this.txtUsername.ServerName = "";
            this.txtUsername.SetCtr = this.dgvSearch;
            this.txtUsername.Size = new System.Drawing.Size(296, 26);
            this.txtUsername.TabIndex = 56677;
            this.txtUsername.Tag = "";
            this.txtUsername.ThreadPriority = AdvancedEsign.Controls.SearchCombo.ThreadingPriority.Normal;
            this.txtUsername.UserId = "";
            this.txtUsername.ValueMember = "Recordid";
            this.txtUsername.x = 50;
            this.txtUsername.XMLFieldDisplay = "";
            this.txtUsername.XmlFilePath = "";
            this.txtUsername.y = 40;
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Chocolate;
            this.BackgroundImage = global::AdvancedEsign.Properties.Resources.esign_new;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(491, 333);
            this.ControlBox = false;
            this.Controls.Add(this.btnForgetPass);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.dgvSearch);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDisplayTime);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cmbTech);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Login_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Walks CtrlNames once and attaches obj_KeyDown to each named control, plus colour
        /// handlers for plain text and combo boxes. It picks a branch by exact runtime type name,
        /// so a subclass matches no branch. TabStop is cleared on each control so movement comes
        /// from CtrlNames through ProcessCmdKey, not from TabIndex values. Running this twice would
        /// attach every handler twice.
        /// </summary>
        private void ChangeControlonEnter()
        {
            try
            {
                foreach (String s in CtrlNames)
                {
                    this.Allctrls = this.Controls.Find(s, true);
                    // Names beginning with btn or tab get no handlers. Substring(0, 3) assumes
                    // every listed name is at least three characters long.
                    if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "btn")
                    {
                        continue;
                    }
                    else if (Allctrls[0].Name.Substring(0, 3).ToLower().Trim() == "tab")
                    {
                        continue;
                    }
                    else if (Allctrls.Length == 1)
                    {
                        // A plain TextBox gets Enter-key movement, forced upper case, and
                        // highlighting while focused through the Enter and Leave handlers.
                        if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.TextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            (((TextBox)Allctrls[0])).CharacterCasing = CharacterCasing.Upper;
                            Allctrls[0].Enter += new System.EventHandler(this.obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.ComboBox")
                        {
                            // A ComboBox gets the same movement and highlighting, but its casing
                            // is not changed.
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new System.EventHandler(this.obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
                        }
                        else if (Allctrls[0].GetType().ToString() == "System.Windows.Forms.MaskedTextBox")
                        {
                            Allctrls[0].TabStop = false;
                            Allctrls[0].KeyDown += new KeyEventHandler(obj_KeyDown);
                            Allctrls[0].Enter += new System.EventHandler(this.obj_KeyDown_Enter);
                            Allctrls[0].Leave += new System.EventHandler(this.obj_KeyDown_Leave);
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
                            // Date pickers, check boxes and Date controls get only Enter movement,
                            // with no colour or casing handlers.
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
                // The error is shown and logged under the labels passed here. The exception ends
                // the loop, so later names in the list stay unwired.
                Validation.v.MsgBox(ex.Message);
                Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks the sender up again by name, so if two controls share that name the first match is
        /// coloured. The colour itself comes from ClsGeneral.
        /// </summary>
        private void obj_KeyDown_Enter(object sender, EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronCurrentControl(Allctrls[0]);
        }
        /// <summary>
        /// Restores the control's normal colour through ClsGeneral when focus leaves.
        /// </summary>
        private void obj_KeyDown_Leave(object sender, EventArgs e)
        {
            Allctrls = this.Controls.Find(((Control)sender).Name, true);
            ClsGeneral.setctrlbackcoloronControl(Allctrls[0]);
        }
        /// <summary>
        /// Does not focus str itself. It simulates Return on that control so obj_KeyDown moves
        /// focus to the entry after it in CtrlNames. ProcessCmdKey relies on this: it passes the
        /// current name for Tab, and the name one before the target for Shift+Tab. For composite
        /// controls the inner text box is passed, because obj_KeyDown uses the sender's Parent to
        /// find the list entry. Controls of any other type are ignored.
        /// </summary>
        private void SetFocus(string str)
        {

            try
            {
                Allctrls = this.Controls.Find(str, true);
                // Buttons and tab entries are sent as themselves. Their Parent is not a composite
                // control, so obj_KeyDown uses their own name.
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
                Errorlog.WriteError("Patient", "ChangeControlonEnter", ex.Message, ex);
            }
        }
        /// <summary>
        /// Intercepts keys before the focused control sees them. 0x100 and 0x104 are the Win32
        /// key-down and system-key-down messages; the latter arrives for Alt combinations. Keys are
        /// matched through Keys.ToString(), so Shift+Tab appears as "Tab, Shift". Returning true
        /// swallows the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int i = 0, findpreviousIndex = 0;
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                // Shift+Tab finds the active control's position i and calls
                // findPreviouscontrolIndex. A result of -1 means the target is the first entry,
                // which is focused directly. A result of 0 or more is the entry before the target,
                // handed to SetFocus so the Enter logic lands one step later. A result of -2 means
                // there is no earlier entry, so focus wraps to the last name. Example: from
                // cmbTech (i = 2) with txtPassword visible, it returns 0, and
                // SetFocus("txtUsername") moves focus to txtPassword.
                if (keyData.ToString().Trim() == "Tab, Shift")
                {
                    i = 0;
                    foreach (string s in this.CtrlNames)
                    {
                        if (s.Equals(this.ActiveControl.Name))
                        {
                            findpreviousIndex = findPreviouscontrolIndex(i);
                            if (findpreviousIndex == -1)
                            {
                                setctrlfocus(this.Controls.Find(CtrlNames[0], true)[0]);
                            }
                            else if (findpreviousIndex > -2)
                            {
                                SetFocus(CtrlNames[findpreviousIndex]);
                            }
                            else
                            {
                                setctrlfocus(this.Controls.Find(CtrlNames[(this.CtrlNames.Length - 1)], true)[0]);
                            }
                            return true;
                        }
                        i++;
                    }
                    // If the active control's name is not in the list, the key is still swallowed
                    // and focus stays put.
                    return true;
                }
                else if (keyData.ToString().Trim() == "Tab")
                {
                    i = 0;
                    foreach (string s in this.CtrlNames)
                    {
                        if (s.Equals(this.ActiveControl.Name))
                        {
                            if (i == this.CtrlNames.Length - 1)
                            {
                                ClsGeneral.setctrlfocus(this.Controls.Find(s, true)[0], this.Controls.Find(CtrlNames[i - (this.CtrlNames.Length - 1)], true)[0]);
                                return true;
                            }
                            else
                            {
                                SetFocus(CtrlNames[i]);
                            }
                            return true;
                        }
                        i++;
                    }
                    return true;
                }
                else if (keyData.ToString().Trim() == "L, Alt")
                {
                    this.btnLogin_Click(this.btnLogin, new System.EventArgs());
                    return true;
                }
                else if (keyData.ToString().Trim() == "C, Alt")
                {
                    this.Close();
                    return true;
                }
                else if (keyData.ToString().Trim() == "F, Alt")
                {
                    this.btnForgetPass_Click(this.btnForgetPass, new System.EventArgs());
                    return true;
                }
            }
            // Any other key, and every non-key-down message, gets normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Returns the index whose next entry is the nearest visible, enabled entry before
        /// currentIndex, that is, target minus one. So -1 means the target is entry 0, and -2 means
        /// no such entry exists. It walks down by recursion, skipping hidden or disabled entries. A
        /// TabPage on the way is not a target: its TabControl is switched one page back when
        /// possible and the walk continues. Example: with currentIndex 3, entry 2 hidden and entry
        /// 1 shown, it recurses to 2 and returns 0.
        /// </summary>
        private int findPreviouscontrolIndex(int currentIndex)
        {
            if (currentIndex == 0) return currentIndex - 2;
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
        /// <summary>
        /// Upper-cases the sender's text and puts the caret at the end, so typing continues after
        /// the rewritten text. The sender is matched by exact type name, and for SearchCombo its
        /// inner TextBox1 is rewritten.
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
                Errorlog.WriteError("PharmacyInfo", "obj_TextChanged", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Moves focus from CurrentCtrl to the next visible, enabled entry of CtrlNames. At the
        /// last entry it returns without wrapping; wrapping on Tab happens in ProcessCmdKey. A
        /// hidden or disabled next entry is skipped by making it the new CurrentCtrl, so the
        /// foreach matches it on the next pass. Example: with cmbTech hidden, Enter in txtPassword
        /// sets CurrentCtrl to "cmbTech", the next iteration matches it, and focus goes to
        /// btnLogin.
        /// </summary>
        private void GetFocusOnNextControl(string CurrentCtrl)
        {
            try
            {
                int idx = 0, ctrlIdx = 0;
                foreach (string s in CtrlNames)
                {
                    if (s == CurrentCtrl)
                    {
                        ctrlIdx = idx + 1;
                        // Nothing follows the current entry, so focus stays where it is.
                        if (CtrlNames.Length <= ctrlIdx) return;
                        Allctrls = this.Controls.Find(CtrlNames[ctrlIdx], true);
                        // If the next entry's name contains tb, this pass ends without moving
                        // focus.
                        if (Allctrls[0].Name.Contains("tb"))
                        {
                            continue;
                        }
                        while (true)
                        {
                            ctrlIdx++;
                            if (Allctrls[0].Visible && Allctrls[0].Enabled)
                            {
                                if (Allctrls.Length == 1)
                                {
                                    // ClsGeneral.setctrlfocus receives both the control being left
                                    // and the one being entered.
                                    ClsGeneral.setctrlfocus(this.Controls.Find(s, true)[0], Allctrls[0]);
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
                    idx++;
                }
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("ProcessRx", "GetFocusOnNextControl", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Focuses a control. For the two composite controls it focuses the inner text box, where
        /// the KeyDown handlers are attached. ProcessCmdKey uses this for the first-entry and
        /// wrap-to-last cases of Shift+Tab.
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
        /// Only Return moves focus. Handlers on inner text boxes see a Parent of the composite
        /// type, so the composite's name is the CtrlNames key. For SearchCombo, Return does not
        /// move focus while its result grid (SetCtr, dgvSearch here) is visible.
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
                        if (((AdvancedEsign.Controls.SearchCombo)((Control)sender).Parent).SetCtr.Visible == false)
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
                Errorlog.WriteError("ProcessRx", "obj_KeyDown", ex.Message, ex);
                Validation.v.MsgBox(ex.Message);
            }
        }
        /// <summary>
        /// Fixes the navigation order: username, password, technician, then the three buttons. This
        /// must run before any key is handled, since ProcessCmdKey and the handlers index this
        /// array. ClsGeneral.MandatioryCtlName is cleared before wiring.
        /// </summary>
        private void EnterChange()
        {
            this.CtrlNames = new string[] { "txtUsername", "txtPassword", "cmbTech", "btnLogin", "btnCancel", "btnForgetPass" };
            ClsGeneral.MandatioryCtlName = "";
            ChangeControlonEnter();
        }
        #region Load Event
        /// <summary>
        /// Order matters here. The search query and CtrlNames are set before wiring, and the four
        /// worker threads start after the cross-thread check is turned off. The focus calls in
        /// finally run even when a step throws, so the username box always ends up focused.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = Properties.Resources.esign;
                // Falls back to a default display name when none was set before this form loaded.
                GlobalVariables.PharmacyName = GlobalVariables.PharmacyName == null ? "Advanced Esign" : GlobalVariables.PharmacyName.ToString();
                GetUserName();
                EnterChange();
                // Turns off the WinForms debug check on control access from other threads. It is a
                // static setting, so it applies to the whole application, not just this form.
                Control.CheckForIllegalCrossThreadCalls = false;
                // Rx_Master is read synchronously into a global table before any worker starts.
                GlobalVariables.DTRxMaster = DB.GetData("Select * from  Rx_Master");
                // Each worker runs at Highest priority. LoadPatient and LoadInsurance only store
                // query text in GlobalVariables, and none of the threads is joined.
                thread_FillLoadDrug = new Thread(new ThreadStart(LoadDrug));
                thread_FillLoadDrug.Priority = ThreadPriority.Highest;
                thread_FillLoadDrug.Start();
                thread_FillLoadPatient = new Thread(new ThreadStart(LoadPatient));
                thread_FillLoadPatient.Priority = ThreadPriority.Highest;
                thread_FillLoadPatient.Start();
                thread_FillLoadFamily = new Thread(new ThreadStart(LoadFamily));
                thread_FillLoadFamily.Priority = ThreadPriority.Highest;
                thread_FillLoadFamily.Start();
                thread_FillLoadInsurance = new Thread(new ThreadStart(LoadInsurance));
                thread_FillLoadInsurance.Priority = ThreadPriority.Highest;
                thread_FillLoadInsurance.Start();
                // Shows the server time immediately; timerLogin refreshes it every second after
                // that.
                lblTime.Text = ClsGeneral.ServerDate().ToLongTimeString();
                DefaultSettings();
                GetTechType();
                txtUsername.TextBox1.BorderStyle = BorderStyle.None;
                txtUsername.TextBox1.Size = new Size(300, 30);
                cmbTech.Font = new Font(cmbTech.Font, FontStyle.Bold);
                txtPassword.Font = new Font(txtPassword.Font, FontStyle.Bold);
                txtUsername.Font = new Font(txtUsername.Font.FontFamily, 9F, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                txtUsername.TextBox1.Focus();
                txtUsername.TextBox1.Select();
            }
        }
        /// <summary>
        /// Lists active (status 1) users of type 1, other than admin, as technicians, showing
        /// Username and returning RecordId. With no rows the combo stays unbound, so SelectedValue
        /// is null and login records TechId "0".
        /// </summary>
        private void GetTechType()
        {
            DataTable dtTech = DB.GetData("select * from rx_user where usertype = 1 and status = 1 and username != 'admin'");
            if (dtTech.Rows.Count > 0)
            {
                cmbTech.DataSource = dtTech;
                cmbTech.DisplayMember = "Username";
                cmbTech.ValueMember = "RecordId";
            }
        }
        
        /// <summary>
        /// Sets the search box's query to active type-2 users. Recordid is converted to text and
        /// becomes the value (ValueMember from the designer), RPH is the username shown, and 'User
        /// Name' joins initials, last name and first name. The SearchingMember set here replaces
        /// the designer's "RPH".
        /// </summary>
        private void GetUserName()
        {
            txtUsername.Query = "select convert(varchar(50),Recordid) as Recordid,Rph_Initials as Name1,username as 'RPH',(Rph_Initials+' : '+ LastName +','+ FirstName) as 'User Name' from rx_user where status = 1 and usertype = 2";
            txtUsername.SearchingMember = "Rph_Initials,username,LastName,FirstName";
        }
        #endregion

        /// <summary>
        /// Builds GlobalVariables.PharmacyInfo from the first pharmacy row whose status is not 2,
        /// using the state code from rx_master. The address is joined with + in SQL, so under SQL
        /// Server's default null handling one null part makes the whole Address null, which
        /// ToString turns into an empty string. The result is the address, a newline, then "Phone
        /// :" with the phone and " Fax :" with the fax. The local table hides the field of the same
        /// name.
        /// </summary>
        private void PharmacyInfo()
        {
            DataTable dtPharmacyInfo = DB.GetData("select p.Name,(p.Address + ' , ' + p.City + ' , ' + m.code + ' , ' + P.Zip) as Address,p.Phone,p.Fax from rx_pharmacy p left join rx_master m on m.recordid = p.state where p.status != 2");
            if (dtPharmacyInfo.Rows.Count > 0)
            {
                GlobalVariables.PharmacyInfo = dtPharmacyInfo.Rows[0]["Address"].ToString() + Environment.NewLine + "Phone :" + dtPharmacyInfo.Rows[0]["Phone"].ToString() + " Fax :" + dtPharmacyInfo.Rows[0]["Fax"].ToString();
            }
        }
        /// <summary>
        /// Copies printer names and trays from the first active RX_Printing row, and file paths
        /// from RX_PhrmRxProsessing, into GlobalVariables; a missing row leaves earlier values in
        /// place. It then resets the theme and looks up the user's RecordID with the same trimmed
        /// credentials given to Auth. It stores the untrimmed username text as UserId. Errors are
        /// shown but not rethrown, so btnLogin_Click still goes on to open the main window.
        /// </summary>
        private void LoadGlobalVariable()
        {
            try
            {
                DataTable dtTemp = DB.GetData("SELECT DefaultPrinter,RxLabelPrinter,POSPrinter,RxMARPrinter,FaxMachine,IsMsgPrint,DefaultPrinterTray,LabelPrinterTray,MarPrinterTray FROM RX_Printing where status!=2");
                if (dtTemp.Rows.Count > 0)
                {
                    GlobalVariables.DefaultPrinter = dtTemp.Rows[0]["DefaultPrinter"].ToString();
                    GlobalVariables.RxLabelPrinter = dtTemp.Rows[0]["RxLabelPrinter"].ToString();
                    GlobalVariables.POSPrinter = dtTemp.Rows[0]["POSPrinter"].ToString();
                    GlobalVariables.RxMARPrinter = dtTemp.Rows[0]["RxMARPrinter"].ToString();
                    GlobalVariables.FaxMachine = dtTemp.Rows[0]["FaxMachine"].ToString();
                    GlobalVariables.DefaultPrinterTray = dtTemp.Rows[0]["DefaultPrinterTray"].ToString();
                    GlobalVariables.LabelPrinterTray = dtTemp.Rows[0]["LabelPrinterTray"].ToString();
                    GlobalVariables.MarPrinterTray = dtTemp.Rows[0]["MarPrinterTray"].ToString();
                }
                dtTemp = DB.GetData("SELECT ScanRxPath,BarCodeRxPath,DrugImagePath,LineDisplayPort,DataBaseBackupPath FROM RX_PhrmRxProsessing where [status]!=2");
                if (dtTemp.Rows.Count > 0)
                {
                    GlobalVariables.SaveScanRxPath = dtTemp.Rows[0]["ScanRxPath"].ToString();
                    GlobalVariables.BarcodededRxPath = dtTemp.Rows[0]["BarCodeRxPath"].ToString();
                    GlobalVariables.DrugImagePath = dtTemp.Rows[0]["DrugImagePath"].ToString();
                    GlobalVariables.LineDisplayPort = dtTemp.Rows[0]["LineDisplayPort"].ToString();
                    GlobalVariables.DataBaseBackupPath = dtTemp.Rows[0]["DataBaseBackupPath"].ToString();
                }
                ClsGeneral.Theme = new CuurentTheme();
                dtTemp = new Admins().GetUserData(txtUsername.TextBox1.Text.Trim(), txtPassword.Text.Trim());

                if (dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    GlobalVariables.UserRID = dtTemp.Rows[0]["RecordID"].ToString();
                }
                GlobalVariables.UserId = txtUsername.TextBox1.Text.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void LoadFamily()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only composes the patient lookup query and stores it for later screens; nothing runs
        /// here. Rows are numbered by PName, and statuses 0 and 1 are included. DOB is given as
        /// mm/dd/yyyy (style 101) plus a digits-only copy, so 01/02/1990 becomes 01021990. Phone
        /// also has a copy with its dashes removed.
        /// </summary>
        private void LoadPatient()
        {
            try
            {
                GlobalVariables.PatientQuery = "select convert(varchar(50),Row_Number() over(order by p.PName )) AS 'SNo',";
                GlobalVariables.PatientQuery += "cast(p.RecordId as varchar(50)) as RecordId,p.status,convert(int, isnull(p.ChargeAccount,0)) ChargeAccount ,p.PName,p.fname,p.lname,";
                GlobalVariables.PatientQuery += "replace(convert(varchar(15),p.DOB ,101),'/','') as DOB_Hidden,Replace(p.phone,'-','') phone_hidden,";
                GlobalVariables.PatientQuery += "convert(varchar(15),p.DOB ,101) as DOB,(p.Address + ' , ' + p.City + ' , ' + isnull(m1.Code,'') + ',' + p.Phone) as Address";
                GlobalVariables.PatientQuery += " from rx_patient p left join rx_master m1 on m1.RecordID = State where p.status in (1,0)";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Errorlog.WriteError("Login", "LoadPatient()", ex.Message, ex);
            }
        }
        /// <summary>
        /// Stores the insurance-plan query. Plan_Bin is returned twice, once as BinNo. Plans whose
        /// active flag is 2 are excluded, and a null flag counts as 0.
        /// </summary>
        private void LoadInsurance()
        {
            try
            {
                GlobalVariables.InsurancePlanQuery = "select cast(RecordId as varchar(50)) as RecordId,PlanCode,Plan_Bin,Plan_Bin BinNo,processor_control as PCN from rx_insurance where isnull(active,0) != 2 ";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Errorlog.WriteError("Login", "LoadInsurance()", ex.Message, ex);
            }
        }
        private void LoadDrug()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Advanced Rx", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Both boxes upper-case as the user types. The password sent to Auth is therefore always
        /// upper case, matching the upper-case passwords SendMail generates.
        /// </summary>
        private void DefaultSettings()
        {
            txtUsername.TextBox1.CharacterCasing = CharacterCasing.Upper;
            txtPassword.CharacterCasing = CharacterCasing.Upper;
        }
        /// <summary>
        /// Checks that both boxes are filled and the search box's Tag is non-blank, then calls
        /// Admins.Auth. Its string result is compared with Result.Success, Result.Error, "1" (bad
        /// username) and "2" (bad password); any other value does nothing visible. On success it
        /// records the technician, loads settings and takes pharmacy identity from the first
        /// RX_Pharmacy row. It then opens MDIEsign while this form stays hidden rather than closed.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtUsername.TextBox1.Text != "" && txtPassword.Text != "")
                {
                    // Tag starts as an empty string from the designer. A blank Tag is rejected
                    // before any credentials are checked.
                    if (string.IsNullOrEmpty(txtUsername.Tag.ToString().Trim()))
                    {
                        Validation.v.MsgBox("Invaild username.");
                        txtUsername.TextBox1.Focus();
                        txtUsername.TextBox1.SelectAll();
                        return;
                    }

                    Admins Log = new Admins();
                    String Message = Log.Auth(this.txtUsername.TextBox1.Text.Trim(), this.txtPassword.Text.Trim());
                    // The working date is pushed to the globals before the result is examined, and
                    // again in finally.
                    setCurrentDate();
                    if (Message == Result.Success.ToString())
                    {
                        GlobalVariables.TechId = "";
                        GlobalVariables.TechName = "";
                        // If no technician is selected, TechId is "0"; TechName is whatever text
                        // the combo shows.
                        GlobalVariables.TechId = cmbTech.SelectedValue == null ? "0" : cmbTech.SelectedValue.ToString();
                        GlobalVariables.TechName = cmbTech.Text.ToString();
                        LoadGlobalVariable();
                        // The form is hidden before the pharmacy lookup. If no pharmacy row
                        // exists, it is shown again with a message.
                        this.Hide();
                        dtPharmacyInfo = DB.GetData("Select * from RX_Pharmacy");
                        if (dtPharmacyInfo.Rows.Count > 0)
                        {
                            GlobalVariables.PharmacyRID = dtPharmacyInfo.Rows[0]["RecordID"].ToString();
                            GlobalVariables.PharmacyName = dtPharmacyInfo.Rows[0]["Name"].ToString().ToUpper();
                            // RX_Pharmacy must have an EzMarFacilityID column; otherwise the row
                            // indexer throws and the catch reports the error.
                            GlobalVariables.PharmacyCode = dtPharmacyInfo.Rows[0]["EzMarFacilityID"].ToString();
                            PharmacyInfo();
                            this.Hide();
                            MDIEsign tmmdi = new MDIEsign();
                            tmmdi.Show();
                        }
                        else
                        {
                            this.Show();
                            Validation.v.MsgBox("Pharmacy information not found.");
                        }
                    }
                    else if (Message == Result.Error.ToString())
                    {
                        Validation.v.MsgBox("Invaild username & password.");
                        txtUsername.TextBox1.Focus();
                        txtUsername.TextBox1.SelectAll();
                        return;
                    }
                    else if (Message == "1")
                    {
                        Validation.v.MsgBox("Invaild username");
                        txtUsername.TextBox1.Focus();
                        txtUsername.TextBox1.SelectAll();
                        return;
                    }
                    else if (Message == "2")
                    {
                        Validation.v.MsgBox("Invaild password.");
                        txtPassword.Focus();
                        txtPassword.SelectAll();
                        return;

                    }

                }
                else
                {
                    Validation.v.MsgBox("Invaild username & password.");
                    txtUsername.TextBox1.Focus();
                    txtUsername.TextBox1.SelectAll();
                    return;
                }
            }
            catch (Exception ex)
            {
                objValidation.MsgBox(ex.Message);
            }
            finally
            {
                // Runs on every path, including validation failures and exceptions, so the date
                // globals always reflect dtpDate.
                setCurrentDate();
            }
        }

        /// <summary>
        /// Parses the picker's Short-format display text with the current culture and stores it as
        /// GlobalVariables.CurrentDate. It then copies GlobalVariables.CurrentDateTime into DB, and
        /// from DB into ClsGeneral, so both read the same value.
        /// </summary>
        private void setCurrentDate()
        {
            GlobalVariables.CurrentDate = Convert.ToDateTime(dtpDate.Text.ToString());
            DB.CurrentDateTime = GlobalVariables.CurrentDateTime;
            ClsGeneral.CurrentDateTime = DB.CurrentDateTime;
        }
        /// <summary>
        /// Ends the whole application, not just this form. Escape also reaches this through
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Pressing Enter on the focused Login button runs the same click logic.
        /// </summary>
        private void btnLogin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') { btnLogin_Click(sender, e); }
        }
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Fires every 1000 ms (the designer interval) and refreshes the clock label from
        /// ClsGeneral.ServerDate.
        /// </summary>
        private void timerLogin_Tick(object sender, EventArgs e)
        {
            lblTime.Text = ClsGeneral.ServerDate().ToLongTimeString();
        }
        /// <summary>
        /// Sets the working date like setCurrentDate, but updates only GlobalVariables and DB, not
        /// ClsGeneral, and then shows a confirmation.
        /// </summary>
        private void btnChangeDate_Click(object sender, EventArgs e)
        {
            GlobalVariables.CurrentDate = Convert.ToDateTime(dtpDate.Text.ToString());
            DB.CurrentDateTime = GlobalVariables.CurrentDateTime;
            objValidation.MsgBox("Data Change Successfully");
        }
        /// <summary>
        /// Returns focus to the username box with its text selected.
        /// </summary>
        private void btnChangeDate_Leave(object sender, EventArgs e)
        {
            txtUsername.TextBox1.Focus();
            txtUsername.TextBox1.SelectAll();

        }
        /// <summary>
        /// Needs both typed username text and a non-blank GetID from the search box; with text but
        /// a blank GetID, nothing is shown. After a Yes confirmation it calls SendMail under a wait
        /// cursor. It then reports either the address mailed or SendMail's msg, and finally sets
        /// the cursor back to the arrow.
        /// </summary>
        private void btnForgetPass_Click(object sender, EventArgs e)
        {
            if (this.txtUsername.TextBox1.Text.Trim() != "" || this.txtUsername.TextBox1.Text.Trim() != string.Empty)
            {
                if (this.txtUsername.GetID.Trim() != "" || this.txtUsername.GetID.Trim() != string.Empty)
                {

                    if (Validation.v.MsgBoxWarningYesNo("Are you sure you want to reset your password") == DialogResult.No) return;
                    this.Cursor = Cursors.WaitCursor;
                    if (SendMail())
                    {
                        Validation.v.MsgBox("Password has been reset and the same has been sent to your email - " + this.UserEmail);
                        txtUsername.TextBox1.Focus();
                        txtUsername.TextBox1.SelectAll();
                    }
                    else
                    {
                        txtUsername.TextBox1.Focus();
                        txtUsername.TextBox1.Select();
                        // SendMail clears msg before showing its own message boxes, so those
                        // failures are not reported twice.
                        if (msg != "") Validation.v.MsgBox(msg);
                    }
                }
            }
            else
            {
                Validation.v.MsgBox("Invaild username.");
                txtUsername.TextBox1.Focus();
                txtUsername.TextBox1.SelectAll();
            }
            this.Cursor = Cursors.Arrow;

        }

        /// <summary>
        /// Resets the password of the user selected in the search box and mails it. It returns true
        /// only when the mail was sent and the new encrypted password stored. It reads the user's
        /// row, and requires an EmailID and an EmailFrom setting from the first RX_Miscellaneous
        /// row. It fills ResetPassword.htm with the username and the plain new password. It sends
        /// through the SMTP server, port, SSL flag and decoded password held in that same row.
        /// </summary>
        private bool SendMail()
        {
            long userRecordId;
            // Only an id that parses as a whole number goes into the query text below; anything
            // else sets msg and fails.
            if (!long.TryParse(txtUsername.GetID, out userRecordId))
            {
                msg = "Invaild username.";
                return false;
            }
            DataTable dt = DB.GetData("Select * from Rx_user where recordid = " + userRecordId.ToString());
            if (dt.Rows.Count > 0)
            {
                // Clears the shared fields before use. this.Name is the form's own Name property,
                // here overwritten with the account's username for the template.
                UserEmail = ""; this.Name = ""; Password = ""; this.msg = "";
                UserEmail = dt.Rows[0]["EmailID"].ToString();
                this.Name = dt.Rows[0]["Username"].ToString();
                // If no email is on file, the message is shown here and msg stays empty.
                if (UserEmail == "")
                {
                    Validation.v.MsgBox("Invalid User '" + txtUsername.TextBox1.Text + "'");
                    txtUsername.TextBox1.Focus();
                    txtUsername.TextBox1.Select();
                    return false;
                }
                DataTable dtMis = DB.GetData("Select * from dbo.RX_Miscellaneous");
                fromemail = ClsGeneral.GetDataField(dtMis, "EmailFrom", 0);
                if (fromemail == "")
                {
                    Validation.v.MsgBox("Invalid Email Setting, Please Contact your Adminstrator");
                    txtUsername.TextBox1.Focus();
                    txtUsername.TextBox1.Select();
                    return false;
                }
                // The new password is the first five characters of ClsGeneral.GetUniqueKey,
                // upper-cased. Only its encrypted form is written to the database, while the plain
                // text goes into the mail.
                string strPassword = ClsGeneral.GetUniqueKey().Substring(0, 5).ToUpper();
                Password = AdvancedPOS.Utils.Encrypt.encryptPassword(strPassword.ToUpper().Trim());
                // This is a relative path, so the template is looked up in the process's current
                // working directory.
                string templatePath = "ResetPassword.htm";
                if (File.Exists(templatePath))
                {
                    Hashtable hasTable = new Hashtable();
                    hasTable.Add("username", this.Name);
                    hasTable.Add("password", strPassword);
                    TemplateParser.Parser ObjParser = new Parser(templatePath, hasTable);
                    string outXsl = ObjParser.Parse();
                    // The stored password changes only after the send reports success, so a failed
                    // mail leaves the old password usable.
                    if (!ClsGeneral.SendMyMail(UserEmail, ClsGeneral.GetDataField(dtMis, "EmailFrom", 0), "Advanced Rx Password reset for " + txtUsername.TextBox1.Text.Trim(), "", "", outXsl, true, ClsGeneral.DecodePassword(ClsGeneral.GetDataField(dtMis, "EmailPassword", 0)), ClsGeneral.GetDataField(dtMis, "SMTPServer", 0), ClsGeneral.GetDataField(dtMis, "SMTPPort", 0), ClsGeneral.GetDataField(dtMis, "EnableSSL", 0), new string[] { "" }))
                    {
                        msg = "Mail send fail.due to some network issue.";
                    }
                    else
                    {
                        // The update statement runs through DB.GetData, and its result is ignored.
                        DB.GetData("update Rx_user set Pass = '" + Password.ToString() + "' where recordid= " + userRecordId.ToString());
                        return true;
                    }
                }
                else
                {
                    msg = "Password reset template " + templatePath + " not found.";
                }
            }
            return false;
        }
        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
