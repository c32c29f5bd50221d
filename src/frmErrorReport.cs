using System;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeVex
{
    public partial class frmErrorReport : Form
    {
        #region <<Constructor>>

        /// <summary>
        /// Shows the given error lines with the caller's icon.
        /// </summary>
        public frmErrorReport(string[] sError, Icon wndicon)
        {
            InitializeComponent();
            this.txtError.Lines = sError;
            if (wndicon != null)
                this.Icon = wndicon;
        }

        #endregion

        #region <<Events>>

        /// <summary>
        /// This event closes the error report while clicking the ok button
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
