/*
 * Shows a list of file jobs and carries them out one at a time on a background thread. Start, on
 * the UI thread, adds each row to the list and to a blocking queue; the worker started in Load
 * takes rows in order until Dispose cancels the token. Each job downloads for CHECK_OUT and
 * PUT-uploads otherwise, then reports through the list, the events and Tools. Status changes reach
 * the list through BeginInvoke, while both events are raised on the worker thread.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Shared;

namespace MultiThreadControl
{
    /// <summary>
    /// Lists the file jobs and carries them out in order on a worker thread: CHECK_OUT downloads the
    /// file that the document server holds under ServerURL for the job's FILE_ID, CHECK_IN uploads it.
    /// </summary>
    public class DownloadContainer : Form
    {
        /// <summary>
        /// Both events fire on the worker thread, so handlers that touch controls have to marshal
        /// to the UI thread themselves.
        /// </summary>
        public delegate void JobCompleted(DataRow oDrowObject);
        public event JobCompleted evtJobCompleted;
        public delegate void Download_statusUpdate(Enumerators.DownloadStatus eStatus, DataRow oDrowValue);
        public event Download_statusUpdate evtDownload_Status;

        private System.ComponentModel.IContainer components = null;
        private ListView lvwJobs;
        private ColumnHeader colFileName;
        private ColumnHeader colStatus;
        private Tools oTools;
        /// <summary>
        /// Shared by Start and the worker; taking from an empty queue blocks instead of ending, so
        /// rows added by a later Start still run.
        /// </summary>
        private BlockingCollection<DataRow> oJobs = new BlockingCollection<DataRow>();
        private CancellationTokenSource oStop = new CancellationTokenSource();

        public DownloadContainer(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        /// <summary>
        /// Adds the rows of the first table to the queue and returns at once.
        /// </summary>
        public void Start(DataSet voDsInfo)
        {
            foreach (DataRow oDrow in voDsInfo.Tables[0].Rows)
            {
                // The Tag holds the row itself, and SetStatus finds the item by comparing Tag with
                // the row reference.
                this.lvwJobs.Items.Add(new ListViewItem(new string[] { oDrow["ORIGINAL_F_NAME"].ToString(), "Waiting" }) { Tag = oDrow });
                oJobs.Add(oDrow);
            }
        }

        /// <summary>
        /// The worker starts once the window exists, so the job events can be marshalled to it.
        /// </summary>
        private void DownloadContainer_Load(object sender, EventArgs e)
        {
            Thread oWorker = new Thread(RunJobs);
            oWorker.IsBackground = true;
            oWorker.Start();
        }

        private void RunJobs()
        {
            try
            {
                // The loop has no natural end, because adding is never marked complete; only
                // cancelling the token ends it, through the OperationCanceledException caught
                // below.
                foreach (DataRow oDrow in oJobs.GetConsumingEnumerable(oStop.Token))
                {
                    try
                    {
                        SetStatus(oDrow, "In progress");
                        using (WebClient oClient = new WebClient())
                        {
                            if (oTools.oCredentials != null)
                                oClient.Credentials = oTools.oCredentials;
                            if (!string.IsNullOrEmpty(oTools.ProxyURL))
                                oClient.Proxy = new WebProxy(oTools.ProxyURL, true, null, new NetworkCredential(oTools.ProxyUserName, oTools.ProxyPassword));

                            string sUrl = oTools.ServerURL.TrimEnd('/') + "/" + oDrow["FILE_ID"].ToString();
                            if (Convert.ToInt32(oDrow["FILE_OPERATION_TYPE"]) == (int)Tools.FILE_OPERATION_TYPE.CHECK_OUT)
                                oClient.DownloadFile(sUrl, oDrow["CLIENT_FILE_PATH"].ToString());
                            else
                                oClient.UploadFile(sUrl, "PUT", oDrow["CLIENT_FILE_PATH"].ToString());
                        }
                        SetStatus(oDrow, "Completed");
                        if (evtJobCompleted != null)
                            evtJobCompleted(oDrow);
                        oTools.Refresh_CheckOutStatus();
                    }
                    catch (Exception ex)
                    {
                        // A failed job is logged and marked, and the loop moves on to the next
                        // row; evtJobCompleted and the check-out refresh happen only on success.
                        oTools.ErrorLog(ex.ToString(), ex.Message, "RunJobs", "DownloadContainer", "MultiThreadControl");
                        SetStatus(oDrow, "Failed");
                        if (evtDownload_Status != null)
                            evtDownload_Status(Enumerators.DownloadStatus.FinishedNotSuccessfully, oDrow);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Shows a job's state in the list from the worker thread.
        /// </summary>
        private void SetStatus(DataRow oDrow, string sStatus)
        {
            try
            {
                // BeginInvoke queues the change without waiting for the UI; it throws when the
                // window handle is not there, which the catch swallows.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    foreach (ListViewItem oItem in this.lvwJobs.Items)
                        if (oItem.Tag == oDrow)
                            oItem.SubItems[1].Text = sStatus;
                }));
            }
            catch
            {
                // The window is already closing.
            }
        }

        /// <summary>
        /// Disposing the container stops its worker.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelling ends the wait for more rows and drops any still queued; a transfer
                // already running is not interrupted.
                oStop.Cancel();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvwJobs = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            this.lvwJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colFileName, this.colStatus });
            this.lvwJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwJobs.Name = "lvwJobs";
            this.lvwJobs.View = System.Windows.Forms.View.Details;
            this.colFileName.Text = "File Name";
            this.colFileName.Width = 180;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 90;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.lvwJobs);
            this.Name = "DownloadContainer";
            this.Text = "Jobs";
            this.Load += new System.EventHandler(this.DownloadContainer_Load);
            this.ResumeLayout(false);
        }
    }
}
