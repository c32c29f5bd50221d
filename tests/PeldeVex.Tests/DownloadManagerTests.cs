/*
 * Each test creates a temp folder and points ServerURL at its "store" subfolder. It then opens the
 * manager on an STA thread through an InterFaceThread entry point and waits for status events.
 * After closing the window, it checks the events, the copied files, the watch-list XML and the
 * refresh count. Open must come first, because it sets oUiThread and subscribes to the window.
 * Close must come last, because it joins that thread. Afterwards CDocLibrary.ofrmDownloadManager
 * is null again for the next test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using Shared;
using Xunit;

namespace PeldeVex.Tests
{
    /// <summary>
    /// Hands job tables to InterFaceThread and watches the real manager window carry them out
    /// against a local folder that stands in for the document server's file store.
    /// </summary>
    public class DownloadManagerTests : TestBase, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own uniquely named folder.
        /// </summary>
        private string sFolder = Path.Combine(Path.GetTempPath(), "peldevex-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The watch list sits beside the test binaries and is shared by all tests, so the
        /// constructor deletes it first.
        /// </summary>
        private string sWatchList = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WrenchFileWatcher.xml");
        private List<string> oHeard = new List<string>();
        /// <summary>
        /// The refresh event is raised off the test thread, hence the Interlocked increment.
        /// </summary>
        private int iRefreshed = 0;
        private Thread oUiThread;

        public DownloadManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(sFolder, "store"));
            Directory.CreateDirectory(Path.Combine(sFolder, "checkout"));
            // Check-ins read this file, and check-outs are expected to come back with its text
            // "central file".
            File.WriteAllText(Path.Combine(sFolder, "Tower.rvt"), "central file");
            File.Delete(sWatchList);
            oTools.ServerURL = new Uri(Path.Combine(sFolder, "store")).AbsoluteUri;
            oTools.oRefreshCheckOutStatus += delegate { Interlocked.Increment(ref iRefreshed); };
        }

        public void Dispose()
        {
            Directory.Delete(sFolder, true);
        }

        /// <summary>
        /// All columns are untyped strings, and each row's values must follow the column order
        /// listed here.
        /// </summary>
        private DataSet Jobs(params object[][] oRows)
        {
            DataSet oDs = new DataSet();
            oDs.Tables.Add("JOBS");
            foreach (string sColumn in new string[] { "FILE_ID", "ORIGINAL_F_NAME", "CLIENT_FILE_PATH", "FILE_OPERATION_TYPE", "TO_BE_WATCHED" })
                oDs.Tables[0].Columns.Add(sColumn);
            foreach (object[] oRow in oRows)
                oDs.Tables[0].Rows.Add(oRow);
            return oDs;
        }

        private object[] CheckIn(int iFileID, string sPath)
        {
            // TO_BE_WATCHED is 0, so a check-in never adds a row to the watch list.
            return new object[] { iFileID, Path.GetFileName(sPath), sPath, (int)Tools.FILE_OPERATION_TYPE.CHECK_IN, 0 };
        }

        private object[] WatchedCheckOut(int iFileID, string sPath)
        {
            return new object[] { iFileID, Path.GetFileName(sPath), sPath, (int)Tools.FILE_OPERATION_TYPE.CHECK_OUT, 1 };
        }

        /// <summary>
        /// Starts the manager modally on its own UI thread, as a caller does, and listens to it.
        /// </summary>
        private frmDownloadManager Open(Action<DataSet> start, DataSet oDsJobs)
        {
            // The start delegate shows the manager modally, so this thread stays blocked until the
            // window closes.
            oUiThread = new Thread(() => start(oDsJobs));
            oUiThread.SetApartmentState(ApartmentState.STA);
            oUiThread.Start();
            // Polls the static manager reference for up to 30 seconds.
            Assert.True(SpinWait.SpinUntil(() => CDocLibrary.ofrmDownloadManager != null, 30000), "no manager opened");
            frmDownloadManager oManager = CDocLibrary.ofrmDownloadManager;
            // Events arrive off the test thread, so the list is locked. Each entry reads "FILE_ID
            // status", e.g. "5 FinishedSuccessfully".
            oManager.evtDownload_Status += (eStatus, oDrow) => { lock (oHeard) oHeard.Add(oDrow["FILE_ID"] + " " + eStatus); };
            return oManager;
        }

        private void Close(frmDownloadManager oManager)
        {
            oManager.CloseDownloadWIndow();
            // The join proves the modal loop on the UI thread really ended.
            Assert.True(oUiThread.Join(30000));
        }

        private void WaitForHeard(int iCount)
        {
            WaitUntil(() => { lock (oHeard) return oHeard.Count >= iCount; });
        }

        [Fact]
        public void StartThread_ChecksInAndOutAndRecordsTheWatchedFile()
        {
            string sCheckOut = Path.Combine(sFolder, "checkout", "Tower.rvt");
            frmDownloadManager oManager = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(CheckIn(5, Path.Combine(sFolder, "Tower.rvt")), WatchedCheckOut(5, sCheckOut)));
            WaitForHeard(2);
            Close(oManager);

            // Both jobs report success in the order they were handed over.
            Assert.Equal(new[] { "5 FinishedSuccessfully", "5 FinishedSuccessfully" }, oHeard);
            Assert.Equal("central file", File.ReadAllText(sCheckOut));
            DataSet oWatched = new DataSet();
            oWatched.ReadXml(sWatchList);
            // Only the check-out was marked TO_BE_WATCHED, so exactly one FILE_INFO row exists,
            // and it holds the check-out path.
            Assert.Single(oWatched.Tables["FILE_INFO"].Rows);
            Assert.Equal(sCheckOut, oWatched.Tables["FILE_INFO"].Rows[0]["CHECKOUT_PATH"]);
            // Two successful jobs give two refreshes.
            Assert.Equal(2, iRefreshed);
        }

        [Fact]
        public void FailedJob_IsReportedAndTheNextStillRuns()
        {
            frmDownloadManager oManager = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(WatchedCheckOut(8, Path.Combine(sFolder, "checkout", "Missing.rvt")), CheckIn(5, Path.Combine(sFolder, "Tower.rvt"))));
            WaitForHeard(2);
            Close(oManager);

            // Nothing was stored under id 8, so its check-out fails, yet the check-in of 5 still
            // runs afterwards.
            Assert.Equal(new[] { "8 FinishedNotSuccessfully", "5 FinishedSuccessfully" }, oHeard);
            // The only watched job failed, so no watch list was written.
            Assert.False(File.Exists(sWatchList));
            // Only the successful check-in triggered a refresh.
            Assert.Equal(1, iRefreshed);
        }

        [Fact]
        public void StartThread_WhileOpen_HandsTheJobsAndTokenToTheSameWindow()
        {
            frmDownloadManager oManager = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(CheckIn(5, Path.Combine(sFolder, "Tower.rvt"))));
            WaitForHeard(1);

            // The token is renewed before the second call, to show it reaches the window already
            // open.
            oTools.sToken = "renewed";
            new InterFaceThread(ref oTools).StartThread(Jobs(WatchedCheckOut(5, Path.Combine(sFolder, "checkout", "Tower.rvt"))));
            WaitForHeard(2);
            // The window's private oTools field is read by reflection, to compare its token.
            Tools oManagerTools = (Tools)typeof(frmDownloadManager).GetField("oTools", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oManager);
            frmDownloadManager oOpen = CDocLibrary.ofrmDownloadManager;
            Close(oManager);

            Assert.Same(oManager, oOpen);
            Assert.Equal("renewed", oManagerTools.sToken);
            Assert.True(File.Exists(sWatchList));
        }

        [Fact]
        public void CloseDownloadWIndow_FromAnotherThread_ClosesAndDisposesTheContainer()
        {
            Thread oClosedOn = null;
            frmDownloadManager oManager = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(CheckIn(5, Path.Combine(sFolder, "Tower.rvt"))));
            // Records which thread the FormClosed handler runs on.
            oManager.FormClosed += delegate { oClosedOn = Thread.CurrentThread; };
            WaitForHeard(1);
            Close(oManager);

            // CloseDownloadWIndow was called from the test thread, but the close ran on the
            // manager's own UI thread.
            Assert.Same(oUiThread, oClosedOn);
            // The private dwncntr field is a Form, and closing the manager disposed it.
            Assert.True(((System.Windows.Forms.Form)typeof(frmDownloadManager).GetField("dwncntr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oManager)).IsDisposed);
        }

        [Fact]
        public void StartThread_AfterTheWindowClosed_OpensANewManagerForTheJobs()
        {
            frmDownloadManager oFirst = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(CheckIn(5, Path.Combine(sFolder, "Tower.rvt"))));
            WaitForHeard(1);
            Close(oFirst);

            frmDownloadManager oSecond = Open(new InterFaceThread(ref oTools).StartThread,
                Jobs(WatchedCheckOut(5, Path.Combine(sFolder, "checkout", "Tower.rvt"))));
            WaitForHeard(2);
            Close(oSecond);

            // The static reference was cleared on close, so the second call built a new window.
            Assert.NotSame(oFirst, oSecond);
            Assert.Equal(new[] { "5 FinishedSuccessfully", "5 FinishedSuccessfully" }, oHeard);
            Assert.Equal("central file", File.ReadAllText(Path.Combine(sFolder, "checkout", "Tower.rvt")));
            Assert.Null(CDocLibrary.ofrmDownloadManager);
        }

        [Fact]
        public void StartReplicationThread_CarriesOutTheJobs()
        {
            frmDownloadManager oManager = Open(new InterFaceThread(ref oTools).StartReplicationThread,
                Jobs(CheckIn(6, Path.Combine(sFolder, "Tower.rvt"))));
            WaitForHeard(1);
            Close(oManager);

            Assert.Equal(new[] { "6 FinishedSuccessfully" }, oHeard);
            // Replication stores the file under store/FILE_ID, e.g. id 6 becomes store/6.
            Assert.Equal("central file", File.ReadAllText(Path.Combine(sFolder, "store", "6")));
        }
    }
}
