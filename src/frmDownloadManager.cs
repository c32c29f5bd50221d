/*
 * Hosts a download/upload container as a borderless child filling this window, and passes each
 * job's status on to subscribers of evtDownload_Status. The constructor builds a private Tools
 * object from the caller's Tools, and the container is created with that copy. When the container
 * reports a finished job, the handler moves to the UI thread, raises a FinishedSuccessfully
 * status, and for check-out jobs appends a record to an XML watch list beside the executable.
 * Callers start work with startDownload and may end it with CloseDownloadWIndow, which disposes
 * the container while the form is closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Shared; 

namespace PeldeVex
{
    public class frmDownloadManager : Form
    {
        public delegate void CloseForm();
        /// <summary>
        /// Private Tools copy built in the constructor; the container and the document tools all
        /// get this instance, not the caller's.
        /// </summary>
        Shared.Tools oTools;
        MultiThreadControl.DownloadContainer dwncntr;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Subscribers get each job's DataRow with its status, whether the container raised it or
        /// the job-completed handler did.
        /// </summary>
        public delegate void Download_statusUpdate(Enumerators.DownloadStatus eStatus, DataRow oDrowValue);
        public event Download_statusUpdate evtDownload_Status;
        /// <summary>
        /// Copies connection, proxy, login and token values field by field into a new Tools marked
        /// RunningOnThread = 1, and keeps the caller's instance in oToolsShared. Its refresh event
        /// is wired to the caller's Refresh_CheckOutStatus, so check-out refreshes reach the
        /// original. Token changes made later on the caller are not seen here unless
        /// ResetTokenValues is called.
        /// </summary>
        public frmDownloadManager(ref Tools roTools)
        {
            try
            {
                oTools = new Tools();
                oTools.oCredentials = roTools.oCredentials;
                oTools.ApplicationName = roTools.ApplicationName;
                oTools.ApplicationPath = roTools.ApplicationPath;
                oTools.LocalUserAppDataPath = roTools.LocalUserAppDataPath;
                oTools.ServerURL = roTools.ServerURL;
                oTools.ProxyURL = roTools.ProxyURL;
                oTools.ProxyUserName = roTools.ProxyUserName;
                oTools.ProxyPassword = roTools.ProxyPassword;
                oTools.LocalServerID = roTools.LogOnServerID;
                oTools.RunningOnThread = 1;
                oTools.Initilise();
                oTools.LoginName = roTools.LoginName;
                oTools.oRefreshCheckOutStatus += new Tools.RefreshCheckOutStatus(roTools.Refresh_CheckOutStatus);
                oTools.SloginID = roTools.SloginID;
                oTools.ServerID = roTools.ServerID;
                oTools.UserName = roTools.UserName;
                oTools.UserOriginCode = roTools.UserOriginCode;
                oTools.LogID = roTools.LogID;
                oTools.MainServerID = roTools.MainServerID;
                oTools.LogOnServerID = roTools.LogOnServerID;
                oTools.LogOnServerName = roTools.LogOnServerName;
                oTools.ServerConnectionMode = roTools.ServerConnectionMode;
                oTools.sToken = roTools.sToken;
                oTools.oIShowObj = roTools.oIShowObj;
                oTools.oFrmReloginShared = roTools.oFrmReloginShared;
                oTools.oToolsShared = roTools;

                dwncntr = new MultiThreadControl.DownloadContainer(ref oTools);

                InitializeComponent();

                // Removing the handler before adding it leaves exactly one subscription, so a
                // job's completion is not handled twice.
                dwncntr.evtJobCompleted -= dwncntr_evtJobCompleted;
                dwncntr.evtJobCompleted += dwncntr_evtJobCompleted;

                dwncntr.evtDownload_Status -= DownloadStatus;
                dwncntr.evtDownload_Status += DownloadStatus;

                // TopLevel must be false before Parent is set, because WinForms will not add a
                // top-level form to a control; Dock Fill then sizes the container to this window.
                dwncntr.TopLevel = false;
                dwncntr.FormBorderStyle = FormBorderStyle.None;
                dwncntr.Parent = this;
                dwncntr.Dock = DockStyle.Fill;
                dwncntr.BringToFront();
                dwncntr.Show();
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "frmDownloadMgr", "frmDownloadmgr", "Framework");
            }
        }
        /// <summary>
        /// Pushes only a new token into the private Tools copy; any other changed value stays
        /// stale, and exceptions are ignored.
        /// </summary>
        public void ResetTokenValues(ref Tools roTools)
        {
            try
            {
                if (oTools != null)
                {
                    oTools.sToken = roTools.sToken;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Relays the container's status on the thread that raised it, with no Invoke, so UI work
        /// in subscribers may need to marshal.
        /// </summary>
        public void DownloadStatus( Enumerators.DownloadStatus eStatus, DataRow oDrow)
        {
            if (evtDownload_Status != null)
                evtDownload_Status(eStatus, oDrow);
        }
        /// <summary>
        /// Matches MultiThreadControl.DownloadContainer.JobCompleted, which allows it to re-invoke
        /// itself on the UI thread.
        /// </summary>
        private void dwncntr_evtJobCompleted(DataRow oDrowObject)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks the raising thread until the UI-thread call below has
                    // finished, including any XML write done by CheckOut.
                    this.Invoke(new MultiThreadControl.DownloadContainer.JobCompleted(dwncntr_evtJobCompleted), new object[] { oDrowObject });
                }
                else
                {
                    // A completed job is a success; failures come from the container's own
                    // status event.
                    if(evtDownload_Status != null)
                        evtDownload_Status(Enumerators.DownloadStatus.FinishedSuccessfully , oDrowObject);
                    // The operation type is parsed from the row's text, so a numeric string such
                    // as the integer value of CHECK_OUT selects CheckOut. Any other value only
                    // produces the status event, and a non-numeric value throws and reaches the
                    // catch below.
                    if (Convert.ToInt32(oDrowObject["FILE_OPERATION_TYPE"].ToString()) == (int)Tools.FILE_OPERATION_TYPE.CHECK_OUT)
                        CheckOut(oDrowObject);
                    else if(Convert.ToInt32(oDrowObject["FILE_OPERATION_TYPE"].ToString()) == (int)Tools.FILE_OPERATION_TYPE.CHECK_IN)
                        AddDoc(oDrowObject);

                }
            }
            catch (Exception ex)
            {
                // Failures in the status subscribers or in the check-out step end up here, and the
                // user gets a message box on the UI thread.
                oTools.ErrorLog(ex.Message, ex.ToString(), "dwncntr_evtJobCompleted", "Download", "Framework");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information );

            }
        }

        private void AddDoc(DataRow oDrowObject)
        {
        }

        private void CheckOut(DataRow oDrowObject)
        {
            try
            {
                Document.DocumentTools objDMS = new Document.DocumentTools(ref oTools);
                Utilities.DocumentTools objUtiDMS =new Utilities.DocumentTools(ref oTools);
                // Only rows whose TO_BE_WATCHED converts to 1 are recorded; a DBNull value throws
                // InvalidCastException and is reported by the catch.
                if (Convert.ToInt32(oDrowObject["TO_BE_WATCHED"]) == 1)
                {
                            DataSet ofInfo = new DataSet();
                            DataRow ofRow;
                            // The watch list sits in the application's base directory, so every
                            // check-out from this process goes to the same file.
                            string CheckOutFileList = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WrenchFileWatcher.xml");
                            if (File.Exists(CheckOutFileList))
                            {
                                // Loading the existing file first keeps its rows, because WriteXml
                                // below rewrites the whole file.
                                ofInfo.ReadXml(CheckOutFileList);
                            }
                            // When the file is missing or holds no table, a FILE_INFO table is
                            // built with the seven columns filled below.
                            if (ofInfo == null || ofInfo.Tables.Count < 1)
                            {
                                DataTable oDtbl = new DataTable();
                                oDtbl.TableName = "FILE_INFO";
                                ofInfo.Tables.Add(oDtbl);

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("FILE_PATH"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("FILE_PATH", typeof(System.String));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("FILE_NAME"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("FILE_NAME", typeof(System.String));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("CHECKOUT_PATH"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("CHECKOUT_PATH", typeof(System.String));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("SERVER_URL"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("SERVER_URL", typeof(System.String));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("SERVER_ID"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("SERVER_ID", typeof(int));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("FILE_ID"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("FILE_ID", typeof(int));

                                if (!ofInfo.Tables["FILE_INFO"].Columns.Contains("COUT_BY"))
                                    ofInfo.Tables["FILE_INFO"].Columns.Add("COUT_BY", typeof(string));
                            }
                            // Each call appends a new row and does not look for an existing
                            // FILE_ID, so checking out the same file twice gives two entries.
                            if (ofInfo != null && ofInfo.Tables.Count > 0)
                            {
                                ofRow = ofInfo.Tables["FILE_INFO"].NewRow();
                                ofRow["FILE_PATH"] = oDrowObject["CLIENT_FILE_PATH"].ToString();
                                ofRow["FILE_NAME"] = oDrowObject["ORIGINAL_F_NAME"].ToString();
                                // FILE_PATH and CHECKOUT_PATH both take the row's
                                // CLIENT_FILE_PATH.
                                ofRow["CHECKOUT_PATH"] =oDrowObject["CLIENT_FILE_PATH"].ToString();
                                ofRow["SERVER_URL"] = oTools.ServerURL;
                                ofRow["SERVER_ID"] = oTools.ServerID;
                                // FILE_ID goes through ToString and Convert.ToInt32, so an empty
                                // or non-numeric value throws FormatException before anything is
                                // written.
                                ofRow["FILE_ID"] = Convert.ToInt32(oDrowObject["FILE_ID"].ToString());
                                ofRow["COUT_BY"] = oTools.CompileSQL(oTools.LoginName);
                                ofInfo.Tables["FILE_INFO"].Rows.Add(ofRow);
                                // The file is written only after the row is added, so a failure in
                                // any earlier step leaves the file unchanged.
                                ofInfo.WriteXml(CheckOutFileList);

                                ofInfo = null;
                                ofRow = null;
                            }
             }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.Message, ex.ToString(), "CheckOut", "Download", "Framework");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Hands the job set to the container and returns; results come back through
        /// evtJobCompleted and evtDownload_Status.
        /// </summary>
        public void startDownload(DataSet voDsInfo)
        {
            try
            {
                dwncntr.Start(voDsInfo);
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "startDownload", "frmDownloadMgr", "Framework");
            }
        }

        /// <summary>
        /// Can be called from any thread; a call from another thread is marshalled through the
        /// CloseForm delegate, so Close runs on the UI thread.
        /// </summary>
        public void CloseDownloadWIndow()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new CloseForm(CloseDownloadWIndow));
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "frmDownloadManager_FormClosed", "frmDownloadMgr", "Framework");
            }
        }

        /// <summary>
        /// Runs after FormClosing, so the container is already disposed when the shared CDocLibrary
        /// reference is set to null.
        /// </summary>
        private void frmDownloadManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                CDocLibrary.ofrmDownloadManager = null;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "frmDownloadManager_FormClosed", "frmDownloadMgr", "Framework");
            }
        }

        /// <summary>
        /// Disposing the embedded container here, before the form is closed, ends it together with
        /// this window.
        /// </summary>
        private void frmDownloadManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                 dwncntr.Dispose();
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "frmDownloadManager_FormClosing", this.Name, "Framework");
            }

        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadManager));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDownloadManager";
            this.Text = "Download/Upload Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownloadManager_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownloadManager_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
