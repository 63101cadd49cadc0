namespace Esign
{
    partial class Hipaa_Remark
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
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new AdvancedEsign.Date();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new AdvancedEsign.Date();
            this.lblName = new System.Windows.Forms.Label();
            this.txtSearch2 = new AdvancedEsign.Controls.SearchCombo();
            this.btnGetList = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.DgvsearchGrid = new System.Windows.Forms.DataGridView();
            this.dgvSearch = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvsearchGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Controls.Add(this.dtpFrom);
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.dtpTo);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.txtSearch2);
            this.groupBox1.Controls.Add(this.btnGetList);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Location = new System.Drawing.Point(13, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(987, 63);
            this.groupBox1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Text = "HIPAA Remarks";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(5, 38);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "From";
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "MM/dd/yyyy";
            this.dtpFrom.Direction = "right";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(37, 36);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(91, 20);
            this.dtpFrom.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(134, 38);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To";
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "MM/dd/yyyy";
            this.dtpTo.Direction = "right";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(154, 35);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(93, 20);
            this.dtpTo.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(260, 38);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Patient";
            // 
            // txtSearch2
            // 
            this.txtSearch2.BackColor = System.Drawing.Color.Transparent;
            this.txtSearch2.DisplayMember = "PName";
            this.txtSearch2.HidenMember = "RecordID,ChargeAccount";
            this.txtSearch2.Location = new System.Drawing.Point(310, 33);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.SetCtr = this.DgvsearchGrid;
            this.txtSearch2.Size = new System.Drawing.Size(250, 23);
            this.txtSearch2.TabIndex = 3;
            this.txtSearch2.Tag = "";
            this.txtSearch2.TotalRowAllowed = ((byte)(10));
            this.txtSearch2.ValueMember = "RecordId";
            // 
            // btnGetList
            // 
            this.btnGetList.Location = new System.Drawing.Point(818, 30);
            this.btnGetList.Name = "btnGetList";
            this.btnGetList.Size = new System.Drawing.Size(79, 27);
            this.btnGetList.TabIndex = 4;
            this.btnGetList.Text = "&Search";
            this.btnGetList.UseVisualStyleBackColor = true;
            this.btnGetList.Click += new System.EventHandler(this.btnGetList_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(900, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DgvsearchGrid
            // 
            this.DgvsearchGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvsearchGrid.Location = new System.Drawing.Point(323, 66);
            this.DgvsearchGrid.Name = "DgvsearchGrid";
            this.DgvsearchGrid.Size = new System.Drawing.Size(577, 112);
            this.DgvsearchGrid.TabIndex = 6;
            this.DgvsearchGrid.Visible = false;
            // 
            // dgvSearch
            // 
            this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearch.Location = new System.Drawing.Point(13, 74);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.RowTemplate.Height = 50;
            this.dgvSearch.Size = new System.Drawing.Size(987, 584);
            this.dgvSearch.TabIndex = 7;
            // 
            // Hipaa_Remark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1030, 683);
            this.Controls.Add(this.DgvsearchGrid);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Hipaa_Remark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HIPAA Remarks";
            this.Load += new System.EventHandler(this.Hipaa_Remark_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvsearchGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblFrom;
        private AdvancedEsign.Date dtpFrom;
        private System.Windows.Forms.Label lblTo;
        private AdvancedEsign.Date dtpTo;
        private System.Windows.Forms.Label lblName;
        private AdvancedEsign.Controls.SearchCombo txtSearch2;
        private System.Windows.Forms.Button btnGetList;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView DgvsearchGrid;
        private System.Windows.Forms.DataGridView dgvSearch;
    }
}
