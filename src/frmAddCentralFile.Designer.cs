namespace PeldeVex
{
    partial class frmAddCentralFile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddCentralFile));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblSheetSize = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.txtSheetNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNoOfSheets = new System.Windows.Forms.TextBox();
            this.cmbSheetSize = new System.Windows.Forms.ComboBox();
            this.btnProject = new System.Windows.Forms.Button();
            this.lblSavedPath = new System.Windows.Forms.Label();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.btnGenealogy = new System.Windows.Forms.Button();
            this.lblDocDesc = new System.Windows.Forms.Label();
            this.txtDocDescription = new System.Windows.Forms.TextBox();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.lblDocGen = new System.Windows.Forms.Label();
            this.txtGenealogy = new System.Windows.Forms.TextBox();
            this.lblProjectID = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rbtnLocal = new System.Windows.Forms.RadioButton();
            this.rbnWrench = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRevSeries = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.splitContainer1.Location = new System.Drawing.Point(0, 36);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.cmbRevSeries);
            this.splitContainer1.Panel1.Controls.Add(this.lblSheetSize);
            this.splitContainer1.Panel1.Controls.Add(this.lblSheetNo);
            this.splitContainer1.Panel1.Controls.Add(this.txtSheetNo);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.txtNoOfSheets);
            this.splitContainer1.Panel1.Controls.Add(this.cmbSheetSize);
            this.splitContainer1.Panel1.Controls.Add(this.btnProject);
            this.splitContainer1.Panel1.Controls.Add(this.lblSavedPath);
            this.splitContainer1.Panel1.Controls.Add(this.txtSavePath);
            this.splitContainer1.Panel1.Controls.Add(this.btnGenealogy);
            this.splitContainer1.Panel1.Controls.Add(this.lblDocDesc);
            this.splitContainer1.Panel1.Controls.Add(this.txtDocDescription);
            this.splitContainer1.Panel1.Controls.Add(this.lblDocNo);
            this.splitContainer1.Panel1.Controls.Add(this.txtDocNo);
            this.splitContainer1.Panel1.Controls.Add(this.lblDocGen);
            this.splitContainer1.Panel1.Controls.Add(this.txtGenealogy);
            this.splitContainer1.Panel1.Controls.Add(this.lblProjectID);
            this.splitContainer1.Panel1.Controls.Add(this.txtOrderNo);
            this.splitContainer1.Panel1.Controls.Add(this.lblFileName);
            this.splitContainer1.Panel1.Controls.Add(this.txtFileName);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Size = new System.Drawing.Size(419, 368);
            this.splitContainer1.SplitterDistance = 325;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblSheetSize
            // 
            this.lblSheetSize.AutoSize = true;
            this.lblSheetSize.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSheetSize.Location = new System.Drawing.Point(4, 264);
            this.lblSheetSize.Name = "lblSheetSize";
            this.lblSheetSize.Size = new System.Drawing.Size(64, 13);
            this.lblSheetSize.TabIndex = 19;
            this.lblSheetSize.Text = "Sheet Size :";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSheetNo.Location = new System.Drawing.Point(4, 233);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(88, 13);
            this.lblSheetNo.TabIndex = 18;
            this.lblSheetNo.Text = "Sheet Number* :";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSheetNo.Location = new System.Drawing.Point(128, 230);
            this.txtSheetNo.MaxLength = 16;
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(108, 21);
            this.txtSheetNo.TabIndex = 17;
            this.txtSheetNo.Text = "1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.Location = new System.Drawing.Point(4, 202);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Number Of Sheets* :";
            // 
            // txtNoOfSheets
            // 
            this.txtNoOfSheets.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtNoOfSheets.Location = new System.Drawing.Point(129, 199);
            this.txtNoOfSheets.MaxLength = 250;
            this.txtNoOfSheets.Name = "txtNoOfSheets";
            this.txtNoOfSheets.Size = new System.Drawing.Size(107, 21);
            this.txtNoOfSheets.TabIndex = 15;
            this.txtNoOfSheets.Text = "1";
            // 
            // cmbSheetSize
            // 
            this.cmbSheetSize.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbSheetSize.FormattingEnabled = true;
            this.cmbSheetSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbSheetSize.Location = new System.Drawing.Point(128, 261);
            this.cmbSheetSize.Name = "cmbSheetSize";
            this.cmbSheetSize.Size = new System.Drawing.Size(108, 21);
            this.cmbSheetSize.TabIndex = 14;
            // 
            // btnProject
            // 
            this.btnProject.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnProject.Location = new System.Drawing.Point(370, 79);
            this.btnProject.Name = "btnProject";
            this.btnProject.Size = new System.Drawing.Size(34, 20);
            this.btnProject.TabIndex = 13;
            this.btnProject.Text = "...";
            this.btnProject.UseVisualStyleBackColor = true;
            this.btnProject.Click += new System.EventHandler(this.btnProject_Click);
            // 
            // lblSavedPath
            // 
            this.lblSavedPath.AutoSize = true;
            this.lblSavedPath.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSavedPath.Location = new System.Drawing.Point(4, 296);
            this.lblSavedPath.Name = "lblSavedPath";
            this.lblSavedPath.Size = new System.Drawing.Size(85, 13);
            this.lblSavedPath.TabIndex = 12;
            this.lblSavedPath.Text = "File Saved Path:";
            // 
            // txtSavePath
            // 
            this.txtSavePath.Enabled = false;
            this.txtSavePath.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSavePath.Location = new System.Drawing.Point(128, 293);
            this.txtSavePath.MaxLength = 500;
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(275, 21);
            this.txtSavePath.TabIndex = 11;
            // 
            // btnGenealogy
            // 
            this.btnGenealogy.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnGenealogy.Location = new System.Drawing.Point(370, 48);
            this.btnGenealogy.Name = "btnGenealogy";
            this.btnGenealogy.Size = new System.Drawing.Size(34, 20);
            this.btnGenealogy.TabIndex = 10;
            this.btnGenealogy.Text = "...";
            this.btnGenealogy.UseVisualStyleBackColor = true;
            this.btnGenealogy.Click += new System.EventHandler(this.btnGenealogy_Click);
            // 
            // lblDocDesc
            // 
            this.lblDocDesc.AutoSize = true;
            this.lblDocDesc.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocDesc.Location = new System.Drawing.Point(4, 145);
            this.lblDocDesc.Name = "lblDocDesc";
            this.lblDocDesc.Size = new System.Drawing.Size(115, 13);
            this.lblDocDesc.TabIndex = 9;
            this.lblDocDesc.Text = "Document Description:";
            // 
            // txtDocDescription
            // 
            this.txtDocDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtDocDescription.Location = new System.Drawing.Point(128, 142);
            this.txtDocDescription.MaxLength = 250;
            this.txtDocDescription.Name = "txtDocDescription";
            this.txtDocDescription.Size = new System.Drawing.Size(236, 21);
            this.txtDocDescription.TabIndex = 8;
            // 
            // lblDocNo
            // 
            this.lblDocNo.AutoSize = true;
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocNo.Location = new System.Drawing.Point(5, 114);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(108, 13);
            this.lblDocNo.TabIndex = 7;
            this.lblDocNo.Text = "Document Number* :";
            // 
            // txtDocNo
            // 
            this.txtDocNo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtDocNo.Location = new System.Drawing.Point(128, 111);
            this.txtDocNo.MaxLength = 100;
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.Size = new System.Drawing.Size(236, 21);
            this.txtDocNo.TabIndex = 6;
            // 
            // lblDocGen
            // 
            this.lblDocGen.AutoSize = true;
            this.lblDocGen.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocGen.Location = new System.Drawing.Point(4, 51);
            this.lblDocGen.Name = "lblDocGen";
            this.lblDocGen.Size = new System.Drawing.Size(122, 13);
            this.lblDocGen.TabIndex = 5;
            this.lblDocGen.Text = "Document Genealogy* :";
            // 
            // txtGenealogy
            // 
            this.txtGenealogy.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtGenealogy.Location = new System.Drawing.Point(128, 48);
            this.txtGenealogy.Name = "txtGenealogy";
            this.txtGenealogy.ReadOnly = true;
            this.txtGenealogy.Size = new System.Drawing.Size(236, 21);
            this.txtGenealogy.TabIndex = 4;
            // 
            // lblProjectID
            // 
            this.lblProjectID.AutoSize = true;
            this.lblProjectID.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblProjectID.Location = new System.Drawing.Point(5, 83);
            this.lblProjectID.Name = "lblProjectID";
            this.lblProjectID.Size = new System.Drawing.Size(75, 13);
            this.lblProjectID.TabIndex = 3;
            this.lblProjectID.Text = "Project Name:";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtOrderNo.Location = new System.Drawing.Point(129, 80);
            this.txtOrderNo.MaxLength = 98;
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.ReadOnly = true;
            this.txtOrderNo.Size = new System.Drawing.Size(236, 21);
            this.txtOrderNo.TabIndex = 2;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblFileName.Location = new System.Drawing.Point(4, 21);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(66, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "File Name* :";
            // 
            // txtFileName
            // 
            this.txtFileName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtFileName.Location = new System.Drawing.Point(128, 18);
            this.txtFileName.MaxLength = 198;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(236, 21);
            this.txtFileName.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnOk.Location = new System.Drawing.Point(245, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(326, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.rbtnLocal);
            this.pnlHeader.Controls.Add(this.rbnWrench);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(419, 36);
            this.pnlHeader.TabIndex = 2;
            this.pnlHeader.Visible = false;
            // 
            // rbtnLocal
            // 
            this.rbtnLocal.AutoSize = true;
            this.rbtnLocal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbtnLocal.Location = new System.Drawing.Point(147, 11);
            this.rbtnLocal.Name = "rbtnLocal";
            this.rbtnLocal.Size = new System.Drawing.Size(84, 17);
            this.rbtnLocal.TabIndex = 1;
            this.rbtnLocal.Text = "Save Locally";
            this.rbtnLocal.UseVisualStyleBackColor = true;
            this.rbtnLocal.CheckedChanged += new System.EventHandler(this.rbtnLocal_CheckedChanged);
            // 
            // rbnWrench
            // 
            this.rbnWrench.AutoSize = true;
            this.rbnWrench.Checked = true;
            this.rbnWrench.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbnWrench.Location = new System.Drawing.Point(17, 12);
            this.rbnWrench.Name = "rbnWrench";
            this.rbnWrench.Size = new System.Drawing.Size(100, 17);
            this.rbnWrench.TabIndex = 0;
            this.rbnWrench.TabStop = true;
            this.rbnWrench.Text = "Save in Wrench";
            this.rbnWrench.UseVisualStyleBackColor = true;
            this.rbnWrench.CheckedChanged += new System.EventHandler(this.rbnWrench_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.Location = new System.Drawing.Point(5, 172);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Revision Series";
            // 
            // cmbRevSeries
            // 
            this.cmbRevSeries.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbRevSeries.FormattingEnabled = true;
            this.cmbRevSeries.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbRevSeries.Location = new System.Drawing.Point(129, 169);
            this.cmbRevSeries.Name = "cmbRevSeries";
            this.cmbRevSeries.Size = new System.Drawing.Size(108, 21);
            this.cmbRevSeries.TabIndex = 20;
            // 
            // frmAddCentralFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 404);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAddCentralFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddCentralFile_FormClosing);
            this.Load += new System.EventHandler(this.frmAddCentralFile_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }        

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnGenealogy;
        private System.Windows.Forms.Label lblDocDesc;
        private System.Windows.Forms.TextBox txtDocDescription;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.Label lblDocGen;
        private System.Windows.Forms.TextBox txtGenealogy;
        private System.Windows.Forms.Label lblProjectID;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Label lblSavedPath;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnProject;

        private System.Windows.Forms.Label lblSheetSize;
        private System.Windows.Forms.Label lblSheetNo;
        private System.Windows.Forms.TextBox txtSheetNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNoOfSheets;
        private System.Windows.Forms.ComboBox cmbSheetSize;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.RadioButton rbtnLocal;
        private System.Windows.Forms.RadioButton rbnWrench;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbRevSeries;
    }
}
