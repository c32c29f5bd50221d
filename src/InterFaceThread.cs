/*
 * Routes a DataSet describing a download to the single frmDownloadManager stored in
 * CDocLibrary.ofrmDownloadManager. Calls are marshalled onto that form's UI thread when needed.
 */
using System;
using System.Data;
using Shared;
using WSecurity;
using System.Windows.Forms;

namespace PeldeVex
{
	public class InterFaceThread
	{
		private Tools oTools = null;
		#region Construcor & Destructor

		public InterFaceThread(ref Tools roTools)
		{
			oTools = roTools;
		}

		#endregion

		#region delegate Functions
		public delegate void CallParentThread(DataSet voDsInfo);
		#endregion

		#region Methods
		public void StartThread(DataSet voDsInfo)
		{
			try
			{ 

			frmDownloadManager frmdownload = CDocLibrary.ofrmDownloadManager;


			if(frmdownload != null && frmdownload.InvokeRequired)
			{
				// Invoke runs StartThread again on the form's thread and blocks the calling thread
				// until that call returns.
				frmdownload.Invoke(new CallParentThread(StartThread), new object[] { voDsInfo });
			}
			else
			{
				if(frmdownload == null || frmdownload.IsDisposed)
				{
					// A new form is created and stored for reuse. The download starts before
					// ShowDialog, which blocks until the form closes.
					frmdownload = new frmDownloadManager(ref oTools);
					CDocLibrary.ofrmDownloadManager = frmdownload;
					frmdownload.startDownload(voDsInfo);
					frmdownload.WindowState = FormWindowState.Minimized;
					frmdownload.ShowDialog();
				}
				else
				{
					// A form that already exists gets the current token values before the next
					// download starts.
					frmdownload.ResetTokenValues(ref oTools);
					frmdownload.BringToFront();
					frmdownload.startDownload(voDsInfo);
	
				}
			}




			}

			catch(Exception ex)
			{
				// Errors are logged and not rethrown.
				oTools.ErrorLog(ex.ToString(), ex.Message, "StartThread", "InterFaceThread","Framework" );
			}


		}

		public void StartReplicationThread(DataSet voDsInfo)
		{
			StartThread(voDsInfo);
		}

		#endregion
	}
}
