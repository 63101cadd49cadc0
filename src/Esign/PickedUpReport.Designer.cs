namespace Esign
{
    partial class PickedUpReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.dgvSearch = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRxId = new System.Windows.Forms.TextBox();
            this.dgvPickedup = new System.Windows.Forms.DataGridView();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.lblName = new System.Windows.Forms.Label();
            this.txtSearch2 = new AdvancedEsign.Controls.SearchCombo();
            this.dtpToDate = new AdvancedEsign.Date();
            this.dtpFromDate = new AdvancedEsign.Date();
            this.txtInsPlan = new AdvancedEsign.Controls.SearchCombo();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPickedup)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnPrint1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.cmbSearch);
            this.panel1.Controls.Add(this.txtSearch2);
            this.panel1.Controls.Add(this.dtpToDate);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dtpFromDate);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtRxId);
            this.panel1.Controls.Add(this.txtInsPlan);
            this.panel1.Location = new System.Drawing.Point(12, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1006, 79);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Picked up Report";
            // 
            // btnPrint1
            // 
            this.btnPrint1.Location = new System.Drawing.Point(846, 39);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Size = new System.Drawing.Size(78, 23);
            this.btnPrint1.TabIndex = 753576781;
            this.btnPrint1.Text = "&Print";
            this.toolTip1.SetToolTip(this.btnPrint1, "Direct Print\r\nAlt + P");
            this.btnPrint1.UseVisualStyleBackColor = true;
            this.btnPrint1.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnPrint1.Click += new System.EventHandler(this.btnPrint1_Click);
            this.btnPrint1.Leave += new System.EventHandler(this.btnSearch_Leave);
            this.btnPrint1.Enter += new System.EventHandler(this.btnSearch_Enter);
            this.btnPrint1.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(925, 39);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Leave += new System.EventHandler(this.btnSearch_Leave);
            this.btnCancel.Enter += new System.EventHandler(this.btnSearch_Enter);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(759, 39);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(84, 23);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "Previe&w";
            this.toolTip1.SetToolTip(this.btnPrint, "Print Preview\r\nAlt + W");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.Leave += new System.EventHandler(this.btnSearch_Leave);
            this.btnPrint.Enter += new System.EventHandler(this.btnSearch_Enter);
            this.btnPrint.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(266, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Search By";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(673, 39);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(82, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.Leave += new System.EventHandler(this.btnSearch_Leave);
            this.btnSearch.Enter += new System.EventHandler(this.btnSearch_Enter);
            this.btnSearch.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Items.AddRange(new object[] {
            "All",
            "Patient",
            "Plan",
            "RxNo"});
            this.cmbSearch.Location = new System.Drawing.Point(324, 40);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new System.Drawing.Size(74, 21);
            this.cmbSearch.TabIndex = 4;
            this.cmbSearch.SelectedIndexChanged += new System.EventHandler(this.cmbSearch_SelectedIndexChanged);
            // 
            // dgvSearch
            // 
            this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearch.Location = new System.Drawing.Point(12, 94);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.Size = new System.Drawing.Size(1008, 28);
            this.dgvSearch.TabIndex = 2;
            this.dgvSearch.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(145, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "To";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "From ";
            // 
            // txtRxId
            // 
            this.txtRxId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRxId.Location = new System.Drawing.Point(457, 41);
            this.txtRxId.Name = "txtRxId";
            this.txtRxId.Size = new System.Drawing.Size(210, 20);
            this.txtRxId.TabIndex = 6;
            this.txtRxId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRxId_KeyPress);
            // 
            // dgvPickedup
            // 
            this.dgvPickedup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPickedup.Location = new System.Drawing.Point(12, 97);
            this.dgvPickedup.Name = "dgvPickedup";
            this.dgvPickedup.RowTemplate.Height = 50;
            this.dgvPickedup.Size = new System.Drawing.Size(1006, 578);
            this.dgvPickedup.TabIndex = 3;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(405, 44);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 13);
            this.lblName.TabIndex = 753576782;
            this.lblName.Text = "Patient";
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
            this.txtSearch2.Location = new System.Drawing.Point(457, 41);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.Password = "";
            this.txtSearch2.Query = "";
            this.txtSearch2.QueryName = "";
            this.txtSearch2.SearchingMember = "";
            this.txtSearch2.ServerName = "";
            this.txtSearch2.SetCtr = this.dgvSearch;
            this.txtSearch2.Size = new System.Drawing.Size(210, 23);
            this.txtSearch2.TabIndex = 8;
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
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "MM/dd/yyyy";
            this.dtpToDate.Direction = "right";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(169, 40);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(94, 20);
            this.dtpToDate.TabIndex = 3;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "MM/dd/yyyy";
            this.dtpFromDate.Direction = "right";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(47, 40);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(94, 20);
            this.dtpFromDate.TabIndex = 2;
            // 
            // txtInsPlan
            // 
            this.txtInsPlan.AllowThreading = 0;
            this.txtInsPlan.BackColor = System.Drawing.Color.Transparent;
            this.txtInsPlan.CtrlType = "PatientInsPlan";
            this.txtInsPlan.DatabaseName = "";
            this.txtInsPlan.DirectSearch = true;
            this.txtInsPlan.DisplayMember = "PlanCode";
            this.txtInsPlan.Filter = "";
            this.txtInsPlan.HidenMember = "RecordId,Plan_Bin";
            this.txtInsPlan.LoadProfileData = false;
            this.txtInsPlan.Location = new System.Drawing.Point(457, 41);
            this.txtInsPlan.Name = "txtInsPlan";
            this.txtInsPlan.Password = "";
            this.txtInsPlan.Query = "";
            this.txtInsPlan.QueryName = "";
            this.txtInsPlan.SearchingMember = "";
            this.txtInsPlan.ServerName = "";
            this.txtInsPlan.SetCtr = this.dgvSearch;
            this.txtInsPlan.Size = new System.Drawing.Size(210, 20);
            this.txtInsPlan.TabIndex = 9;
            this.txtInsPlan.Tag = "";
            this.txtInsPlan.ThreadPriority = AdvancedEsign.Controls.SearchCombo.ThreadingPriority.Normal;
            this.txtInsPlan.TotalRowAllowed = 10;
            this.txtInsPlan.UserId = "";
            this.txtInsPlan.ValueMember = "RecordId";
            this.txtInsPlan.x = 0;
            this.txtInsPlan.XMLFieldDisplay = "";
            this.txtInsPlan.XmlFilePath = "";
            this.txtInsPlan.y = 0;
            // 
            // PickedUpReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1032, 766);
            this.ControlBox = false;
            this.Controls.Add(this.dgvSearch);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvPickedup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PickedUpReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PickedUpReport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPickedup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRxId;
        private System.Windows.Forms.DataGridView dgvSearch;
        private AdvancedEsign.Controls.SearchCombo txtSearch2;
        public AdvancedEsign.Controls.SearchCombo txtInsPlan;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgvPickedup;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label4;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private AdvancedEsign.Date dtpToDate;
        private AdvancedEsign.Date dtpFromDate;
        private System.Windows.Forms.Button btnPrint1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Label lblName;
    }
}
