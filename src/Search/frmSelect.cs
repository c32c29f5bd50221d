/*
 * A modal picker: the caller fills tvwItems, shows the window and, after OK, reads oPickedNode and
 * sPickedPath, which are internal so CommomSearch can reach them.
 */
using System;
using System.Windows.Forms;

namespace Search
{
    /// <summary>
    /// Small picker window: a tree of items with OK and Cancel.
    /// </summary>
    public class frmSelect : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal TreeView tvwItems;
        internal TreeNode oPickedNode = null;
        internal string sPickedPath = string.Empty;
        private Button btnOk;
        private Button btnCancel;

        public frmSelect(string sTitle)
        {
            InitializeComponent();
            this.Text = sTitle;
        }

        /// <summary>
        /// OK closes the window only when an item is picked, and keeps the item and its path.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK with nothing selected does nothing and the window stays open; Enter does the same
            // through AcceptButton.
            if (this.tvwItems.SelectedNode != null)
            {
                this.oPickedNode = this.tvwItems.SelectedNode;
                // FullPath joins the node texts from the root down with the tree's PathSeparator,
                // " --> ".
                this.sPickedPath = this.oPickedNode.FullPath;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// HideSelection is off so the picked node stays highlighted while focus is on a button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvwItems = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.tvwItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwItems.HideSelection = false;
            this.tvwItems.Location = new System.Drawing.Point(8, 8);
            this.tvwItems.Name = "tvwItems";
            this.tvwItems.PathSeparator = " --> ";
            this.tvwItems.Size = new System.Drawing.Size(268, 218);
            this.tvwItems.TabIndex = 0;
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(120, 232);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(201, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.tvwItems);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
