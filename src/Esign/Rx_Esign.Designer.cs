namespace Esign
{
    partial class Rx_Esign
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.DgvsearchGrid = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRx = new System.Windows.Forms.CheckBox();
            this.txtRxId = new System.Windows.Forms.TextBox();
            this.txtSearch2 = new AdvancedEsign.Controls.SearchCombo();
            this.txtSearch1 = new AdvancedEsign.Controls.SearchCombo();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dtpTo = new AdvancedEsign.Date();
            this.btn__Save = new System.Windows.Forms.Button();
            this.dtpFrom = new AdvancedEsign.Date();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btn__clear = new System.Windows.Forms.Button();
            this.btnUnselectAll = new System.Windows.Forms.Button();
            this.btnGetList = new System.Windows.Forms.Button();
            this.lblPatient = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblStatusToDisplay = new System.Windows.Forms.Label();
            this.dgvSearch = new System.Windows.Forms.DataGridView();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.hippaRemarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nonPickedUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pickedUoReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvsearchGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DgvsearchGrid);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkRx);
            this.groupBox1.Controls.Add(this.txtRxId);
            this.groupBox1.Controls.Add(this.txtSearch2);
            this.groupBox1.Controls.Add(this.txtSearch1);
            this.groupBox1.Controls.Add(this.btnPrint1);
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Controls.Add(this.dtpTo);
            this.groupBox1.Controls.Add(this.btn__Save);
            this.groupBox1.Controls.Add(this.dtpFrom);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btn__clear);
            this.groupBox1.Controls.Add(this.btnUnselectAll);
            this.groupBox1.Controls.Add(this.btnGetList);
            this.groupBox1.Controls.Add(this.lblPatient);
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Location = new System.Drawing.Point(14, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(981, 169);
            this.groupBox1.TabIndex = 0;
            // 
            // DgvsearchGrid
            // 
            this.DgvsearchGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvsearchGrid.Location = new System.Drawing.Point(7, 61);
            this.DgvsearchGrid.Name = "DgvsearchGrid";
            this.DgvsearchGrid.Size = new System.Drawing.Size(110, 53);
            this.DgvsearchGrid.TabIndex = 0;
            this.DgvsearchGrid.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 753576779;
            this.label1.Text = "Rx E-Sign";
            // 
            // chkRx
            // 
            this.chkRx.AutoSize = true;
            this.chkRx.Location = new System.Drawing.Point(106, 69);
            this.chkRx.Name = "chkRx";
            this.chkRx.Size = new System.Drawing.Size(104, 17);
            this.chkRx.TabIndex = 124;
            this.chkRx.Text = "Search by RxNo";
            this.chkRx.UseVisualStyleBackColor = true;
            this.chkRx.Visible = false;
            // 
            // txtRxId
            // 
            this.txtRxId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRxId.Location = new System.Drawing.Point(164, 98);
            this.txtRxId.Name = "txtRxId";
            this.txtRxId.Size = new System.Drawing.Size(183, 20);
            this.txtRxId.TabIndex = 3;
            this.txtRxId.Visible = false;
            this.txtRxId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRxId_KeyPress);
            // 
            // txtSearch2
            // 
            this.txtSearch2.AllowThreading = 0;
            this.txtSearch2.BackColor = System.Drawing.Color.Transparent;
            this.txtSearch2.CtrlType = "";
            this.txtSearch2.DatabaseName = "";
            this.txtSearch2.DirectSearch = true;
            this.txtSearch2.DisplayMember = "PName";
            this.txtSearch2.Filter = "";
            this.txtSearch2.HidenMember = "RecordID,ChargeAccount";
            this.txtSearch2.LoadProfileData = false;
            this.txtSearch2.Location = new System.Drawing.Point(401, 36);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.Password = "";
            this.txtSearch2.Query = "";
            this.txtSearch2.QueryName = "";
            this.txtSearch2.SearchingMember = "";
            this.txtSearch2.ServerName = "";
            this.txtSearch2.Size = new System.Drawing.Size(142, 23);
            this.txtSearch2.TabIndex = 4;
            this.txtSearch2.Tag = "";
            this.txtSearch2.ThreadPriority = AdvancedEsign.Controls.SearchCombo.ThreadingPriority.Normal;
            this.txtSearch2.TotalRowAllowed = 10;
            this.txtSearch2.UserId = "";
            this.txtSearch2.ValueMember = "RecordId";
            this.txtSearch2.x = 50;
            this.txtSearch2.XMLFieldDisplay = "";
            this.txtSearch2.XmlFilePath = "";
            this.txtSearch2.y = 40;
            // 
            // txtSearch1
            // 
            this.txtSearch1.AllowThreading = 0;
            this.txtSearch1.BackColor = System.Drawing.Color.Transparent;
            this.txtSearch1.CtrlType = "";
            this.txtSearch1.DatabaseName = "";
            this.txtSearch1.DirectSearch = true;
            this.txtSearch1.DisplayMember = "DrugName";
            this.txtSearch1.Filter = "";
            this.txtSearch1.HidenMember = "RecordID";
            this.txtSearch1.LoadProfileData = false;
            this.txtSearch1.Location = new System.Drawing.Point(218, 69);
            this.txtSearch1.Name = "txtSearch1";
            this.txtSearch1.Password = "";
            this.txtSearch1.Query = "";
            this.txtSearch1.QueryName = "";
            this.txtSearch1.SearchingMember = "";
            this.txtSearch1.ServerName = "";
            this.txtSearch1.Size = new System.Drawing.Size(144, 23);
            this.txtSearch1.TabIndex = 5;
            this.txtSearch1.Tag = "";
            this.txtSearch1.ThreadPriority = AdvancedEsign.Controls.SearchCombo.ThreadingPriority.Normal;
            this.txtSearch1.TotalRowAllowed = 10;
            this.txtSearch1.UserId = "";
            this.txtSearch1.ValueMember = "RecordId";
            this.txtSearch1.Visible = false;
            this.txtSearch1.x = 50;
            this.txtSearch1.XMLFieldDisplay = "";
            this.txtSearch1.XmlFilePath = "";
            this.txtSearch1.y = 40;
            this.txtSearch1.Enter += new System.EventHandler(this.txtSearch1_Enter);
            // 
            // btnPrint1
            // 
            this.btnPrint1.Location = new System.Drawing.Point(755, 32);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Size = new System.Drawing.Size(109, 27);
            this.btnPrint1.TabIndex = 753576778;
            this.btnPrint1.Text = "&Print";
            this.toolTip1.SetToolTip(this.btnPrint1, "Direct Print\r\nAlt + P");
            this.btnPrint1.UseVisualStyleBackColor = true;
            this.btnPrint1.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnPrint1.Click += new System.EventHandler(this.btnPrint1_Click);
            this.btnPrint1.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnPrint1.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnPrint1.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(658, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(93, 27);
            this.btnPrint.TabIndex = 123;
            this.btnPrint.Text = "Previe&w";
            this.toolTip1.SetToolTip(this.btnPrint, "Print Peview\r\nAlt + W");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnPrint.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnPrint.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "MM/dd/yyyy";
            this.dtpTo.Direction = "right";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(164, 35);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.Value = new System.DateTime(2012, 4, 11, 11, 38, 29, 473);
            // 
            // btn__Save
            // 
            this.btn__Save.BackgroundImage = AdvancedEsign.Properties.Resources.silver_status;
            this.btn__Save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn__Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn__Save.FlatAppearance.BorderSize = 0;
            this.btn__Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn__Save.Location = new System.Drawing.Point(756, 69);
            this.btn__Save.Name = "btn__Save";
            this.btn__Save.Size = new System.Drawing.Size(198, 38);
            this.btn__Save.TabIndex = 753576776;
            this.btn__Save.Text = "Save  &Signature";
            this.btn__Save.UseVisualStyleBackColor = true;
            this.btn__Save.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "MM/dd/yyyy";
            this.dtpFrom.Direction = "right";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(43, 35);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.Value = new System.DateTime(2012, 4, 11, 11, 38, 29, 473);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(868, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 27);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "Close Form\r\nAlt + C");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            this.btnCancel.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnCancel.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // btn__clear
            // 
            this.btn__clear.BackgroundImage = AdvancedEsign.Properties.Resources.silver_status;
            this.btn__clear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn__clear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn__clear.FlatAppearance.BorderSize = 0;
            this.btn__clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn__clear.Location = new System.Drawing.Point(757, 126);
            this.btn__clear.Name = "btn__clear";
            this.btn__clear.Size = new System.Drawing.Size(198, 38);
            this.btn__clear.TabIndex = 124;
            this.btn__clear.Text = "Res&et";
            this.btn__clear.UseVisualStyleBackColor = true;
            this.btn__clear.Click += new System.EventHandler(this.btnclear_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Location = new System.Drawing.Point(147, 137);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(120, 27);
            this.btnUnselectAll.TabIndex = 753576775;
            this.btnUnselectAll.Text = "&Unselect All";
            this.btnUnselectAll.UseVisualStyleBackColor = true;
            this.btnUnselectAll.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            this.btnUnselectAll.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnUnselectAll.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnUnselectAll.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // btnGetList
            // 
            this.btnGetList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetList.Location = new System.Drawing.Point(549, 32);
            this.btnGetList.Name = "btnGetList";
            this.btnGetList.Size = new System.Drawing.Size(105, 27);
            this.btnGetList.TabIndex = 6;
            this.btnGetList.Text = "&Search";
            this.toolTip1.SetToolTip(this.btnGetList, "Search\r\nAlt + S");
            this.btnGetList.UseVisualStyleBackColor = true;
            this.btnGetList.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnGetList.Click += new System.EventHandler(this.btnGetList_Click_1);
            this.btnGetList.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnGetList.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnGetList.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // lblPatient
            // 
            this.lblPatient.AutoSize = true;
            this.lblPatient.Location = new System.Drawing.Point(264, 39);
            this.lblPatient.Name = "lblPatient";
            this.lblPatient.Size = new System.Drawing.Size(116, 13);
            this.lblPatient.TabIndex = 119;
            this.lblPatient.Text = "Search by Patient/Rx#";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(12, 137);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(128, 27);
            this.btnSelectAll.TabIndex = 124;
            this.btnSelectAll.Text = "Select &All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.MouseLeave += new System.EventHandler(this.btnGetList_MouseLeave_1);
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            this.btnSelectAll.Leave += new System.EventHandler(this.btnGetList_Leave_1);
            this.btnSelectAll.Enter += new System.EventHandler(this.btnGetList_Enter_1);
            this.btnSelectAll.MouseEnter += new System.EventHandler(this.btnGetList_MouseEnter_1);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(141, 39);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 118;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(9, 39);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 117;
            this.lblFrom.Text = "From";
            // 
            // lblStatusToDisplay
            // 
            this.lblStatusToDisplay.AutoSize = true;
            this.lblStatusToDisplay.Location = new System.Drawing.Point(18, 19);
            this.lblStatusToDisplay.Name = "lblStatusToDisplay";
            this.lblStatusToDisplay.Size = new System.Drawing.Size(30, 13);
            this.lblStatusToDisplay.TabIndex = 116;
            this.lblStatusToDisplay.Text = "Drug";
            this.lblStatusToDisplay.Visible = false;
            // 
            // dgvSearch
            // 
            this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearch.Location = new System.Drawing.Point(14, 186);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.RowTemplate.Height = 50;
            this.dgvSearch.Size = new System.Drawing.Size(982, 488);
            this.dgvSearch.TabIndex = 1;
            this.dgvSearch.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSearch_CellClick);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hippaRemarksToolStripMenuItem,
            this.nonPickedUpToolStripMenuItem,
            this.pickedUoReportToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1020, 24);
            this.menuStrip1.TabIndex = 2;
            // 
            // hippaRemarksToolStripMenuItem
            // 
            this.hippaRemarksToolStripMenuItem.Name = "hippaRemarksToolStripMenuItem";
            this.hippaRemarksToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.hippaRemarksToolStripMenuItem.Text = "HIPAA Remarks";
            this.hippaRemarksToolStripMenuItem.Click += new System.EventHandler(this.hippaRemarksToolStripMenuItem_Click);
            // 
            // nonPickedUpToolStripMenuItem
            // 
            this.nonPickedUpToolStripMenuItem.Name = "nonPickedUpToolStripMenuItem";
            this.nonPickedUpToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.nonPickedUpToolStripMenuItem.Text = "Non Picked Up";
            this.nonPickedUpToolStripMenuItem.Click += new System.EventHandler(this.nonPickedUpToolStripMenuItem_Click);
            // 
            // pickedUoReportToolStripMenuItem
            // 
            this.pickedUoReportToolStripMenuItem.Name = "pickedUoReportToolStripMenuItem";
            this.pickedUoReportToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.pickedUoReportToolStripMenuItem.Text = "Picked Up";
            this.pickedUoReportToolStripMenuItem.Click += new System.EventHandler(this.pickedUoReportToolStripMenuItem_Click);
            // 
            // Rx_Esign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1020, 714);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblStatusToDisplay);
            this.Controls.Add(this.dgvSearch);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Rx_Esign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Sign";
            this.Load += new System.EventHandler(this.Rx_Esign_Load);
            this.Enter += new System.EventHandler(this.Rx_Esign_Enter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rx_Esign_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvsearchGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.TextBox txtRxId;
        private AdvancedEsign.Controls.SearchCombo txtSearch1;
        private System.Windows.Forms.Label lblPatient;
        private AdvancedEsign.Date dtpTo;
        private System.Windows.Forms.Label lblTo;
        private AdvancedEsign.Date dtpFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblStatusToDisplay;
        private System.Windows.Forms.DataGridView dgvSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGetList;
        private System.Windows.Forms.Button btnPrint;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Button btn__clear;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnUnselectAll;
        private System.Windows.Forms.CheckBox chkRx;
        private System.Windows.Forms.Button btn__Save;
        private System.Windows.Forms.Button btnPrint1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        public AdvancedEsign.Controls.SearchCombo txtSearch2;
        private System.Windows.Forms.DataGridView DgvsearchGrid;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem hippaRemarksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nonPickedUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pickedUoReportToolStripMenuItem;
    }
}
