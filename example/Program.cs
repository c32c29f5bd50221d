/*
 * Sets up the shared Tools from the app settings, prints the machine IDs, the application data
 * folder and the edit right on WBS 1, then opens the Add Central File dialog. When that dialog
 * hands back a document id of 1 or more, it writes a local file for that document and builds a
 * two-job table: check the file in from the temp folder, then check it out to a checkout subfolder
 * with watching on. The table is zipped and unzipped, as a caller sending it would pass it, and
 * handed to InterFaceThread. Every Tools property and the refresh handler are set before Initilise
 * is called, and any exception ends up in CTool.ShowError.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using PeldeVex;
using Shared;

namespace PeldeVexExample
{
    /// <summary>
    /// Short caller that does what a CAD add-in does with the library.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string sErr = string.Empty;
            CTool oCTool = new CTool();
            Tools oTools = new Tools();

            try
            {
                oTools.ApplicationName = "PeldeVex Example";
                oTools.ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
                oTools.ServerURL = ConfigurationManager.AppSettings["ServerURL"];
                oTools.LoginName = ConfigurationManager.AppSettings["LoginName"];
                oTools.oRefreshCheckOutStatus += delegate { Console.WriteLine("Check-out status refreshed"); };
                oTools.Initilise();

                Console.WriteLine("Machine IDs: " + oCTool.GetMachineIDs());
                Console.WriteLine("Application data folder: " + oCTool.GetAppPath());
                Console.WriteLine("Edit right on WBS 1: " + new Common(ref oTools).CheckWBS_EditRight(1, ref sErr));
                // CheckWBS_EditRight reports failure through sErr, so a message there is rethrown
                // to reach ShowError.
                if (!string.IsNullOrEmpty(sErr))
                    throw new Exception(sErr);

                frmAddCentralFile ofrmAdd = new frmAddCentralFile(true, string.Empty, ref oTools);
                ofrmAdd.ShowDialog();
                Console.WriteLine("iDocID: {0}, filePath: {1}, bWrenchDoc: {2}", ofrmAdd.iDocID, ofrmAdd.filePath, ofrmAdd.bWrenchDoc);
                if (ofrmAdd.iDocID < 1)
                    return;

                // Check the new document's file in, then check it out again to another folder, watched.
                string sFolder = Path.Combine(Path.GetTempPath(), "peldevex");
                string sFileName = Path.GetFileName(ofrmAdd.filePath);
                // new Uri throws when ServerURL is missing or relative; with a file: URL its
                // LocalPath is the server folder, which is created here.
                Directory.CreateDirectory(new Uri(oTools.ServerURL).LocalPath);
                Directory.CreateDirectory(Path.Combine(sFolder, "checkout"));
                File.WriteAllText(Path.Combine(sFolder, sFileName), "Central file of document " + ofrmAdd.iDocID);

                DataSet oDsJobs = new DataSet();
                oDsJobs.Tables.Add("JOBS");
                foreach (string sColumn in new string[] { "FILE_ID", "ORIGINAL_F_NAME", "CLIENT_FILE_PATH", "FILE_OPERATION_TYPE", "TO_BE_WATCHED" })
                    oDsJobs.Tables[0].Columns.Add(sColumn);
                oDsJobs.Tables[0].Rows.Add(ofrmAdd.iDocID, sFileName, Path.Combine(sFolder, sFileName), (int)Tools.FILE_OPERATION_TYPE.CHECK_IN, 0);
                oDsJobs.Tables[0].Rows.Add(ofrmAdd.iDocID, sFileName, Path.Combine(sFolder, "checkout", sFileName), (int)Tools.FILE_OPERATION_TYPE.CHECK_OUT, 1);

                // The jobs travel zipped, as a caller sending them would pass them.
                new InterFaceThread(ref oTools).StartThread(oCTool.UnzipToDataSet(oCTool.ZipDataSet(oDsJobs)));
            }
            catch (Exception ex)
            {
                CTool.ShowError(new string[] { ex.Message }, null);
            }
        }
    }
}
