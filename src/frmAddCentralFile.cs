using System;
using System.Windows.Forms;
using Shared;
using Search;
using System.Data;
using System.IO;
namespace PeldeVex
{
    public partial class frmAddCentralFile : Form
    {
        #region <<Local Declarations>>

        Tools oTools = null;
        private string projectID = string.Empty;
        /// <summary>
        /// Stays -1 until a genealogy is picked, and orderID likewise until a project is picked.
        /// Both values are used directly in the lookup queries.
        /// </summary>
        private int iSelectedGenId = -1;
        private int orderID = -1;
        private string sSheetNo = string.Empty;
        private string driveLetter = string.Empty;
        private int iSheetSize = 0;
        private int iNoOfSheets = 0;
        private bool bCentralFile = false;

        #endregion

        #region <<Public Declarations>>

        public int iDocID = 0;
        public DataSet oDsDocMetaData = null;
        public string filePath = string.Empty;
        public bool bWrenchDoc = false;

        #endregion

        #region <<Constructor>>

        /// <summary>
        /// This method will call when creating instance of this class.
        /// </summary>
        public frmAddCentralFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method will call when creating instance of this class.
        /// </summary>
        public frmAddCentralFile(bool centralFile, string vdriveLetter, ref Tools rTools)
        {
            InitializeComponent();
            // This same Tools instance is passed on to CommomSearch and DocumentTools, and the
            // error handlers rely on it being set.
            oTools = rTools;
            bCentralFile = centralFile;
            driveLetter = vdriveLetter;
        }

        #endregion

        #region <<Events>>

        /// <summary>
        /// This event is used to save the document details
        /// while clicking the ok button
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;

            try
            {
                // Only "Save in Wrench" validates and records the document. With the other option
                // selected, OK closes the dialog without recording anything.
                if (this.rbnWrench.Checked.Equals(true))
                {
                    //validate for empty document number
                    if (string.IsNullOrWhiteSpace(this.txtDocNo.Text))
                        throw new Exception("Document number cannot be empty");

                    //validate for empty document genealogy
                    if (string.IsNullOrWhiteSpace(this.txtGenealogy.Text))
                        throw new Exception("Document genealogy cannot be empty");
                    
                    //validate for empty file name
                    if (string.IsNullOrWhiteSpace(this.txtFileName.Text))
                        throw new Exception("File name cannot be empty");

                    //get the shared path mapped for the genealogy and project[refered from frmUploadFiles.cs]
                    this.txtSavePath.Text = this.GetSharedPathDetails(this.orderID, 
                        0, this.iSelectedGenId,ref sErr);

                    //if file path is empty then throw error[refered from frmUploadFiles.cs]
                    if (string.IsNullOrWhiteSpace(this.txtSavePath.Text))
                        throw new Exception("Failed to read file path with respect to the"  
                            + " selected\u00A0genealogy. Please check the 'select path' in genealogy properties.");

                    //if failed to get the file details then throw error
                    if (this.GetFileDetails(ref this.oDsDocMetaData, ref this.filePath, ref sErr) < 1)
                        throw new Exception(sErr);

                    /*
                    * method will check that the file name is not already used
                    * and then save the document meta data
                    */
                    if (ValidateDocumentMetaData(ref this.iDocID, ref sErr) < 1)
                        throw new Exception(sErr);
                }
                // Reached only when nothing above threw, so any failure keeps the dialog open with
                // the entered values.
                this.Close();
            }
            catch (Exception ex)
            {
                // Logging is wrapped separately so a logging failure cannot hide the message from
                // the user.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnOk_Click", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }

                // Skipped when the thrown message is empty, e.g. when sErr came back empty.
                if (!string.IsNullOrWhiteSpace(ex.Message))
                    MessageBox.Show(ex.Message, oTools.ApplicationName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This event is used to close the Add Document
        /// while clicking the cancel button
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try 
	        {
                this.Close();
	        }
	        catch (Exception ex)
	        {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
	        }
        }

        /// <summary>
        /// This event is used to show the bom genealogy 
        /// whle clicking the '...' button
        /// </summary>
        private void btnGenealogy_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            DataTable dtHeirarchy = new DataTable();
            CommomSearch oSearch = null;
            string sRevSeries = string.Empty;

            try
            {
                //create instance for class
                oSearch = new CommomSearch(ref this.oTools);

                /*
                * get the genealogy details from the database,
                * below method will get the genealogy details
                * from the database and display it in the 
                * 'Select from Heirarchy' form
                */
                oSearch.Get_Genealogy(Enumerators.Objects.CAD_BOM, false,
                    ref this.iSelectedGenId, ref sErr, ref dtHeirarchy, ref sRevSeries);

                //assign the selected genealogy to the text box
                this.txtGenealogy.Text = sErr;
                // When the project has no revision series, the genealogy's series is used, so the
                // combo is refilled after the genealogy changes.
                this.FillRevisionSeries(this.orderID, this.iSelectedGenId, ref sRevSeries);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnGenealogy_Click", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSearch = null;
                dtHeirarchy = null;
            }
        }

        /// <summary>
        /// This method will collects all required fields and returns the dataset object 
        /// </summary>
        /// <param name="oDsFiles">Contains the DataSet object that is required to insert data</param>
        /// <param name="filePath">Contains the path where the file exists</param>
        /// <param name="sErr">returns error</param>
        /// <returns>integer</returns>
        private int GetFileDetails(ref DataSet oDsFiles, ref string filePath, ref string sErr)
        {
            try
            {
                // This needs the table built by CreateDataSet, so the form must have loaded first;
                // otherwise the exception is reported through sErr. Each call replaces the rows
                // of earlier attempts with one row.
                oDsFiles.Tables[0].Rows.Clear();
                DataRow oDrow = oDsFiles.Tables[0].NewRow();
                oDrow["ORIGINAL_F_NAME"] = this.txtFileName.Text.Trim();
                oDrow["ORDER_ID"] = this.orderID;
                oDrow["ORDER_NO"] = this.txtOrderNo.Text.Trim();
                oDrow["GENO_KEY"] = this.iSelectedGenId;
                oDrow["DOC_NO"] = this.txtDocNo.Text.Trim();
                oDrow["DOC_DESCRIPTION"] = this.txtDocDescription.Text.Trim();
                oDrow["FILE_PATH"] = this.txtSavePath.Text.Trim();
                oDrow["SHEET_NO"] = this.txtSheetNo.Text;

                // When no sheet size is selected, SHEET_SIZE stays DBNull.
                if (this.cmbSheetSize.SelectedIndex != -1)
                    oDrow["SHEET_SIZE"] = this.cmbSheetSize.SelectedItem.ToString();

                // NO_OF_SHEETS is an int column, so non-numeric text makes this assignment throw,
                // and the message is returned through sErr.
                oDrow["NO_OF_SHEETS"] = this.txtNoOfSheets.Text;
                oDsFiles.Tables[0].Rows.Add(oDrow);

                // These parsed copies fall back to 0 when the text is not a number.
                this.sSheetNo = this.txtSheetNo.Text.Trim();
                if (this.cmbSheetSize.SelectedIndex != -1)
                    int.TryParse(this.cmbSheetSize.SelectedItem.ToString(), out this.iSheetSize);
                int.TryParse(this.txtNoOfSheets.Text, out this.iNoOfSheets);

                // filePath becomes the save path with ".rvt" appended unless the save path
                // already contains .RVT in any case. Its file name part is what
                // ValidateDocumentMetaData checks for duplicates.
                if (!this.txtSavePath.Text.ToUpper().Contains(".RVT"))
                    filePath = this.txtSavePath.Text.Trim() + ".rvt";
                else
                    filePath = this.txtSavePath.Text.Trim();

                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "GetFileDetails", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// This method will create the dataset structure
        /// </summary>
        /// <param name="oDsDocMetaData">contains DataSet object</param>
        private void CreateDataSet(ref DataSet oDsDocMetaData)
        {
            // These column names and types must match the fields written in GetFileDetails.
            // ORDER_ID, GENO_KEY and NO_OF_SHEETS are typed as int.
            oDsDocMetaData = new DataSet();

            oDsDocMetaData.Tables.Add(new DataTable());

            oDsDocMetaData.Tables[0].Columns.Add("ORIGINAL_F_NAME", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("ORDER_ID", typeof(int));

            oDsDocMetaData.Tables[0].Columns.Add("ORDER_NO", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("GENO_KEY", typeof(int));

            oDsDocMetaData.Tables[0].Columns.Add("DOC_NO", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("DOC_DESCRIPTION", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("SHEET_NO", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("SHEET_SIZE", typeof(string));

            oDsDocMetaData.Tables[0].Columns.Add("NO_OF_SHEETS", typeof(int));

            oDsDocMetaData.Tables[0].Columns.Add("FILE_PATH", typeof(string));

            // This leaves the new table with no pending changes, so only rows added later carry
            // the Added state.
            oDsDocMetaData.AcceptChanges();
        }

        /// <summary>
        /// This event will invoke when clicks the btnProject_Click
        /// </summary>
        private void btnProject_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            DataSet oDswrenchOrder = new DataSet();
            string sRevSeries = string.Empty;
            CommomSearch oSearch = null;

            try
            {
                //create instance for class
                oSearch = new CommomSearch(ref this.oTools);

                //below method will display all  the projects created in wrench
                oSearch.Get_Order(ref oDswrenchOrder, false, ref sRevSeries, "", false);

                // If nothing was picked, the previous project number and orderID are kept.
                if (oDswrenchOrder != null
                    && oDswrenchOrder.Tables.Count > 0
                    && oDswrenchOrder.Tables[0].Rows.Count > 0)
                {
                    this.txtOrderNo.Text = oDswrenchOrder.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                    // When the value does not parse, TryParse sets orderID to 0, which sends
                    // GetSharedPathDetails to the negative-ORDER_ID lookup.
                    int.TryParse(oDswrenchOrder.Tables[0].Rows[0]["ORDER_ID"].ToString(), out this.orderID);
                }

                this.txtSavePath.Text = this.GetSharedPathDetails(this.orderID,
                    0, this.iSelectedGenId, ref sRevSeries);

                // The revision series depends on the project, so it is refilled after every
                // project change.
                this.FillRevisionSeries(this.orderID, this.iSelectedGenId, ref sRevSeries);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnProject_Click", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSearch = null;
                oDswrenchOrder = null;
            }
        }

        /// <summary>
        /// This event will invoke when loading the Add Documents Form
        /// </summary>
        private void frmAddCentralFile_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;

            try
            {   //initialize the default selecteditem index
                // Selecting index 0 ("1") means SHEET_SIZE is filled unless the user clears the
                // selection.
                this.cmbSheetSize.SelectedIndex = 0;

                /*
                * method will create the dataset structure
                * which is necessary to insert document metadata records
                * into the database
                */
                this.CreateDataSet(ref this.oDsDocMetaData);

                // With no project or genealogy chosen yet, the lookups run for -1. The combo ends
                // on the default series unless one of those lookups returns rows.
                this.FillRevisionSeries(-1, -1, ref sErr);

            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmAddCentralFile_Load", 
                    "frmAddCentralFile", "PeldeVex"); }
                catch { }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This method will insert file details in the database
        /// </summary>
        /// <param name="iDocID">document id</param>
        /// <param name="sErr">Returns Error</param>
        private int ValidateDocumentMetaData(ref int iDocID, ref string sErr)
        {
            string[] sSql = new string[1];
            string[] sMessage = new string[1];
            int iReturn = -1;
            DataSet oDs = new DataSet();
            int iDocCount = -1;
            string sRevSeries = string.Empty;
            string sCurrentDate = string.Empty;
            try
            {
                //get the current date
                iReturn = this.oTools.GetDate(ref sCurrentDate, ref sErr);

                if (iReturn != 1)
                {
                    //if date is not loaded from the database
                    //then get the current date from the system register
                    sCurrentDate = DateTime.Now.ToString();
                }
                else
                {
                    //formating the datetime
                    sCurrentDate = Convert.ToDateTime(sCurrentDate).ToString("yyyy/MM/dd HH:mm");
                }
            }
            catch
            {
                //if date is not loaded from the database
                //then get the current date from the system register
                sCurrentDate = DateTime.Now.ToString();
            }
            try
            {
                // Duplicates are found by file name only, e.g. S:\Models\Tower.rvt is matched as
                // Tower.rvt. The first query counts only documents stored under ORDER_ID -2, the
                // second only those under any other order.
                if (orderID.Equals(-1))
                    sSql[0] = string.Format("*,SELECT COUNT(IDOC_ID) AS DOCCOUNT FROM DOC_INFO DI" +
                        " INNER JOIN FILE_INDEX FI ON DI.FILE_ID = FI.FILE_ID WHERE FI.ORIGINAL_F_NAME = N'{0}' AND ORDER_ID = -2"
                        , this.oTools.CompileSQL(Path.GetFileName(filePath)));
                else
                    sSql[0] = string.Format("*,SELECT COUNT(IDOC_ID)"  +
                    " AS DOCCOUNT FROM DOC_INFO DI INNER JOIN FILE_INDEX FI" +
                    " ON DI.FILE_ID = FI.FILE_ID WHERE FI.ORIGINAL_F_NAME = N'{0}' AND ORDER_ID <> -2"
                        , this.oTools.CompileSQL(Path.GetFileName(filePath)));

                iReturn = this.oTools.GetData(this.oTools.Native, sSql, ref oDs, ref sErr);

                // If the query returns no rows, iDocCount stays -1 and the name is treated as unused.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    int.TryParse(oDs.Tables[0].Rows[0]["DOCCOUNT"].ToString(), out iDocCount);

                if (iDocCount > 0)
                {
                    sErr = "The file name already exists";
                    iReturn = -1;
                }
                else
                {
                    this.oTools.GetNextID("NEXT_DOC_ID", "SYS_COUNTERS", ref iDocID, ref sErr);
                    if(this.cmbRevSeries.Text!=null)
                       sRevSeries = cmbRevSeries.Text;
                    // A document without a project is saved under the order id that the first
                    // duplicate query counts.
                    sSql = new string[] { "INSERT INTO FILE_INDEX (FILE_ID, ORIGINAL_F_NAME) VALUES (@p0, @p1)",
                        "INSERT INTO DOC_INFO (IDOC_ID, FILE_ID, ORDER_ID, GENO_KEY, DOC_NO, DOC_DESCRIPTION, EXTERNAL_REV_NO," +
                        " SHEET_NO, SHEET_SIZE, NO_OF_SHEETS, CREATED_ON) VALUES (@p0, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)" };
                    /*
                    * execute the sql statement against the database
                    */
                    iReturn = oTools.ExecuteSQL(oTools.Native,sSql, ref sMessage, ref sErr,
                        new object[] { iDocID, Path.GetFileName(filePath) },
                        new object[] { iDocID, orderID.Equals(-1) ? (int)WrenchProject_ID.Clipboard : orderID, iSelectedGenId,
                            txtDocNo.Text.Trim(), txtDocDescription.Text.Trim(), sRevSeries, sSheetNo, iSheetSize, iNoOfSheets,
                            Convert.ToDateTime(sCurrentDate) });
                    //if insertion failed then throw error
                    if (iReturn < 0)
                    {
                        // This is an exact match on the whole message text, so any change in the
                        // database wording lets the raw message through. The checks run in
                        // sequence, and each one sees the text left by the checks before it.
                        if (sErr.Equals("Violation of UNIQUE KEY constraint 'IX_DOC_INFO'. Cannot insert duplicate key in object 'dbo.DOC_INFO'.The statement has been terminated."))
                        {
                            sErr = "A Document with the given Document Number and Sheet Number combination is already existing in Wrench.\r\nSpecify a new Document/Sheet Number.";
                        }
                        if (sErr.Contains("Value cannot be null.\nParameter name:"))
                        {
                            // Keeps only the text after the first colon, e.g. "Value cannot be
                            // null.\nParameter name: DOC_NO" becomes " DOC_NO", with its leading
                            // space.
                            sErr = sErr.Substring(sErr.IndexOf(':') + 1);
                        }
                        if (sErr.Contains("Given document number already exists"))
                        {
                            sErr = "A Document with the given Document Number and Sheet Number combination is already existing in Wrench.\r\nSpecify a new Document/Sheet Number.";
                        }
                        if (sErr.Equals("Object reference not set to an instance of an object."))
                        {
                            sErr = "Unable to process the request.\r\nSpecify a new Document/Sheet Number.";
                        }
                        // The catch below logs the message together with the query text in sSql[0]
                        // and returns -1 to btnOk_Click.
                        throw new Exception(sErr);
                    }
                        
                }
                return iReturn;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message + "\r\n Executed Query : " + 
                    sSql[0], "ValidateDocumentMetaData", "frmAddCentralFile", 
                    "PeldeVex"); }
                catch { }
                return -1;
            }
            finally
            {
                oDs = null;
                sSql = null;
                sMessage = null;
            }
        }

        /// <summary>
        /// This method will create file path where the current file will be saved.
        /// File path will be follows the template [Drive:\[Project Name]\[Genealogy]\WIP\File Name]
        /// </summary>
        /// <param name="sErr">returns error</param>
        /// <returns>integer</returns>
        private int CreateFilePath(ref string sErr)
        {
            string sFileName = string.Empty;
            try
            {
                string sSavePath = string.Empty;
                string sSaveFilePath = string.Empty;
                string sGenealogy = this.txtGenealogy.Text.Trim();
                string[] Sep = new string[] { " --> " };
                // Each " --> " in the genealogy text becomes a folder level, e.g. "Plant --> Unit
                // A --> Pump" becomes "Plant\Unit A\Pump".
                string[] STemp = sGenealogy.Split(Sep, StringSplitOptions.None);
                sGenealogy = string.Join("\\", STemp);

                if (!this.txtFileName.Text.ToUpper().Contains(".RVT"))
                    sFileName = this.txtFileName.Text + ".rvt";
                else
                    sFileName = this.txtFileName.Text;

                //if project name is not empty then proceed
                if (!string.IsNullOrWhiteSpace(this.txtOrderNo.Text))
                {

                    // The save path is used as a prefix with no separator added, so it must end in
                    // "\". For example, "P:\" with project "ORD1" gives "P:\ORD1\Plant\Unit
                    // A\Pump\WIP\Tower.rvt".
                    sSaveFilePath = string.Format("{0}{1}\\{2}\\{3}\\{4}", this.txtSavePath.Text, this.txtOrderNo.Text,
                           sGenealogy, "WIP", sFileName);
                    sSavePath = string.Format("{0}{1}\\{2}\\{3}", this.txtSavePath.Text, this.txtOrderNo.Text,
                           sGenealogy, "WIP");
                }
                else
                {

                    // Without a project, the folder tree is placed under "NON PROJECT" instead of
                    // the project number.
                    sSavePath = string.Format("{0}NON PROJECT\\{1}\\{2}", this.txtSavePath.Text,
                        sGenealogy, "WIP");
                    sSaveFilePath = string.Format("{0}NON PROJECT\\{1}\\{2}\\{3}", this.txtSavePath.Text,
                        sGenealogy, "WIP", sFileName);
                }

                // Only the WIP folder is created here, and CreateDirectory also creates any
                // missing parent folders.
                if (!Directory.Exists(sSavePath))
                    Directory.CreateDirectory(sSavePath);

                //assign the file path to the text box
                this.txtSavePath.Text = sSaveFilePath.Trim();
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "CreateFilePath", "frmAddCentralFile", 
                    "PeldeVex"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Both radio handlers read rbnWrench, so whichever event fires, the panel ends up in the
        /// same state.
        /// </summary>
        private void rbnWrench_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbnWrench.Checked.Equals(false))
            {
                this.splitContainer1.Panel1.Enabled = false;
            }
            else
            {
                this.splitContainer1.Panel1.Enabled = true;
            }
        }

        /// <summary>
        /// This runs on every close, including Cancel and the window's close button, so callers can
        /// read bWrenchDoc after any close.
        /// </summary>
        private void frmAddCentralFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.rbnWrench.Checked.Equals(true))
                this.bWrenchDoc = true;
            else
                this.bWrenchDoc = false;
        }

        /// <summary>
        /// Mirrors rbnWrench_CheckedChanged, so the result does not depend on which of the two
        /// radios raised the event.
        /// </summary>
        private void rbtnLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbnWrench.Checked.Equals(false))
            {
                this.splitContainer1.Panel1.Enabled = false;
            }
            else
            {
                this.splitContainer1.Panel1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the first mapped FILEPATH joined to the raw file name, e.g. "S:\Models" and
        /// "Tower" give "S:\Models\Tower". It returns an empty string when the query fails or finds
        /// no mapping, and callers treat that as an unmapped genealogy.
        /// </summary>
        private string GetSharedPathDetails(int projectID, int areaCodeID, 
            int genoKey, ref string sErr)
        {
            string[] sSql = new string[1];
            DataSet oDsExportMap = new DataSet();
            int iReturn = -1;
            //form the query to get the folder details based on the 
            //project, geno key and area code
            if (projectID > 0)
            {
                sSql[0] = string.Format("*,SELECT FILEPATH FROM CUSTOM_DOC_EXPORT_MAP WHERE ORDER_ID = {0}" +
                    " AND AREACODE_ID = {1} AND GENOKEY = {2}", projectID, areaCodeID, genoKey);
            }
            else
            {
                // With no positive project id, any mapping stored under a negative ORDER_ID for
                // this area code and genealogy is accepted.
                sSql[0] = string.Format("*,SELECT FILEPATH FROM CUSTOM_DOC_EXPORT_MAP WHERE ORDER_ID < 0" +
                    " AND AREACODE_ID = {0} AND GENOKEY = {1}", areaCodeID, genoKey);
            }

            //execute the query and get the folder details
            iReturn = oTools.GetData(oTools.Native, sSql, ref oDsExportMap, ref sErr);

            if (iReturn > 0 && oDsExportMap != null && oDsExportMap.Tables.Count > 0
                && oDsExportMap.Tables[0].Rows.Count > 0)
            {
                //get the savepath[i.e., export path] directly from the dataset
                    return oDsExportMap.Tables[0].Rows[0]["FILEPATH"].ToString() + "\\" + this.txtFileName.Text;

            }

            else
                return string.Empty;
        }

        /// <summary>
        /// get the revision series
        /// </summary>
        /// <param name="iOrderID"></param>
        /// <param name="iDOC_GENO_Key"></param>
        /// <param name="sErr"></param>
        /// <returns></returns>
        private int FillRevisionSeries(int iOrderID, int iDOC_GENO_Key, ref string sErr)
        {
            DataSet Doc_Info_Ds = new DataSet();
            DataSet Doc_Info_Ds_Revision = new DataSet();
            int iReturn = -1;
            int iRev_Series_ID = -1;
            int iInternal_Rev_No = -1;
            int iFound_Rev_Series_ID = -1;
            sErr = string.Empty;
            string sExternal_Rev_No = string.Empty;
            string[] strSQl = new string[1];

            Document.DocumentTools oDoc = new Document.DocumentTools(ref oTools);

            try
            {
                // The series lookup proceeds in order: the project's own series, then the
                // genealogy's, then the default. Each later source is tried only when the earlier
                // one left no table or no rows.
                if (!iOrderID.Equals((int)WrenchProject_ID.Clipboard))
                {
                    strSQl[0] = "*,SELECT REV_SERIES_ID  FROM ORDER_MASTER WHERE ORDER_ID =" + iOrderID;
                    iReturn = oTools.GetData(oTools.Native, strSQl, ref Doc_Info_Ds, ref sErr);

                    if (iReturn == 1 && Doc_Info_Ds != null
                        && Doc_Info_Ds.Tables.Count > 0
                        && Doc_Info_Ds.Tables[0].Rows.Count > 0)
                    {
                        int.TryParse(Doc_Info_Ds.Tables[0].Rows[0]["REV_SERIES_ID"].ToString(), out iRev_Series_ID);

                        //Revision Series Binding

                        iReturn = oDoc.GetRevisionSeriesDetailsForDocument(iRev_Series_ID, ref Doc_Info_Ds_Revision, ref sErr);

                        if (iReturn == 1 && Doc_Info_Ds_Revision != null
                            && Doc_Info_Ds_Revision.Tables.Count > 0
                            && Doc_Info_Ds_Revision.Tables[0].Rows.Count > 0)
                        {
                            sExternal_Rev_No = Doc_Info_Ds_Revision.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
                            int.TryParse(Doc_Info_Ds_Revision.Tables[0].Rows[0]["INTERNAL_REV_NO"].ToString(), out iInternal_Rev_No);
                            iFound_Rev_Series_ID = iRev_Series_ID;
                        }
                    }

                }
                // If the DataSet is null, the first operand short-circuits, so Tables[0] is never
                // read on a null reference.
                if (!(Doc_Info_Ds_Revision != null && Doc_Info_Ds_Revision.Tables.Count != 0)
                    || Doc_Info_Ds_Revision.Tables[0].Rows.Count == 0)
                {
                    if (!iDOC_GENO_Key.Equals((int)BOM_Genoeky.No_Genealogy))
                    {
                        iReturn = oDoc.GetGenealogyRevisionSeries(iDOC_GENO_Key, ref iRev_Series_ID,
                            ref Doc_Info_Ds_Revision, ref sErr);

                        if (Doc_Info_Ds_Revision != null
                            && Doc_Info_Ds_Revision.Tables.Count > 0
                            && Doc_Info_Ds_Revision.Tables[0].Rows.Count > 0)
                        {
                            sExternal_Rev_No =
                                Doc_Info_Ds_Revision.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
                            int.TryParse(
                                Doc_Info_Ds_Revision.Tables[0].Rows[0]["INTERNAL_REV_NO"].ToString(),
                                out iInternal_Rev_No);
                            iFound_Rev_Series_ID = iRev_Series_ID;
                        }
                    }
                    if (!(Doc_Info_Ds_Revision != null && Doc_Info_Ds_Revision.Tables.Count != 0)
                        || Doc_Info_Ds_Revision.Tables[0].Rows.Count == 0)
                    {
                        //Default Revision Series

                        iReturn = oDoc.DefaultRevisionSeries(ref Doc_Info_Ds_Revision);
                        if (Doc_Info_Ds_Revision != null
                            && Doc_Info_Ds_Revision.Tables.Count > 0
                            && Doc_Info_Ds_Revision.Tables[0].Rows.Count > 0)
                        {
                            sExternal_Rev_No =
                                Doc_Info_Ds_Revision.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
                            int.TryParse(
                                Doc_Info_Ds_Revision.Tables[0].Rows[0]["INTERNAL_REV_NO"].ToString(),
                                out iInternal_Rev_No);
                            iFound_Rev_Series_ID = iRev_Series_ID;
                        }
                    }
                }
                cmbRevSeries.ValueMember = "EXTERNAL_REV_NO";
                cmbRevSeries.DisplayMember = "EXTERNAL_REV_NO";

                // If no source produced a table, Tables[0] throws, the method returns -1, and the
                // combo keeps its previous list.
                cmbRevSeries.SelectedIndex = 0;
                // Binding replaces the designer's fixed items with the rows of the chosen series.
                cmbRevSeries.DataSource = Doc_Info_Ds_Revision.Tables[0].DefaultView;

                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillRevisionSeries", "frmAddCentralFile", "PeldeVex");
                }
                catch
                {
                }
                return -1;
            }
            finally
            {
                // Nulling the locals does not release the table, because the combo stays bound to
                // its DefaultView.
                Doc_Info_Ds = null;
                Doc_Info_Ds_Revision = null;
                oDoc = null;
            }
        }


        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

    }
}
