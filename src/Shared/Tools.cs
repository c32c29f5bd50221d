using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using Npgsql;

namespace Shared
{
    /// <summary>
    /// Session values and the data access that every part of the library goes through.
    /// The document database is reached through the connection string named Native.
    /// </summary>
    public class Tools
    {
        #region Enums & Delegates

        public enum FILE_OPERATION_TYPE
        {
            CHECK_OUT = 1, CHECK_IN = 2
        };

        public delegate void RefreshCheckOutStatus();
        public event RefreshCheckOutStatus oRefreshCheckOutStatus;

        #endregion

        #region Public Variables

        public ICredentials oCredentials = null;
        public string ApplicationName = string.Empty;
        public string ApplicationPath = string.Empty;
        public string LocalUserAppDataPath = string.Empty;
        public string ServerURL = string.Empty;
        public string ProxyURL = string.Empty;
        public string ProxyUserName = string.Empty;
        public string ProxyPassword = string.Empty;
        public int LocalServerID = 0;
        public int LogOnServerID = 0;
        public int RunningOnThread = 0;
        public string LoginName = string.Empty;
        public string SloginID = string.Empty;
        public int ServerID = 0;
        public string UserName = string.Empty;
        public string UserOriginCode = string.Empty;
        public int LogID = 0;
        public int MainServerID = 0;
        public string LogOnServerName = string.Empty;
        public int ServerConnectionMode = 0;
        public string sToken = string.Empty;
        public object oIShowObj = null;
        public object oFrmReloginShared = null;
        public Tools oToolsShared = null;
        public string Native = string.Empty;

        #endregion

        #region Methods

        /// <summary>
        /// Reads the connection string of the main database (Native) from the program's config file.
        /// </summary>
        public int Initilise()
        {
            try
            {
                Native = ConfigurationManager.ConnectionStrings["Native"].ConnectionString;
                return 1;
            }
            catch (Exception ex)
            {
                ErrorLog(ex.ToString(), ex.Message, "Initilise", "Tools", "Shared");
                return -1;
            }
        }

        /// <summary>
        /// Runs each statement and fills one table of the DataSet with its rows.
        /// oValues[i] holds the values of statement i, named @p0, @p1, ...
        /// </summary>
        public int GetData(string sConnection, string[] sSql, ref DataSet roDs, ref string sErr, params object[][] oValues)
        {
            roDs = new DataSet();
            try
            {
                using (NpgsqlConnection oConn = new NpgsqlConnection(sConnection))
                {
                    oConn.Open();
                    for (int i = 0; i < sSql.Length; i++)
                    {
                        DataTable oDt = new DataTable();
                        new NpgsqlDataAdapter(CreateCommand(oConn, null, sSql[i], oValues, i)).Fill(oDt);
                        // The database folds names to lower case; callers use them as written.
                        foreach (DataColumn oCol in oDt.Columns)
                            oCol.ColumnName = oCol.ColumnName.ToUpperInvariant();
                        roDs.Tables.Add(oDt);
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                ErrorLog(ex.ToString(), ex.Message, "GetData", "Tools", "Shared");
                return -1;
            }
        }

        /// <summary>
        /// Runs the statements in one transaction: all of them, or none.
        /// sMessage returns the number of rows each statement affected.
        /// </summary>
        public int ExecuteSQL(string sConnection, string[] sSql, ref string[] sMessage, ref string sErr, params object[][] oValues)
        {
            try
            {
                using (NpgsqlConnection oConn = new NpgsqlConnection(sConnection))
                {
                    oConn.Open();
                    using (NpgsqlTransaction oTrans = oConn.BeginTransaction())
                    {
                        sMessage = new string[sSql.Length];
                        for (int i = 0; i < sSql.Length; i++)
                            sMessage[i] = CreateCommand(oConn, oTrans, sSql[i], oValues, i).ExecuteNonQuery().ToString();
                        oTrans.Commit();
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                ErrorLog(ex.ToString(), ex.Message, "ExecuteSQL", "Tools", "Shared");
                return -1;
            }
        }

        /// <summary>
        /// Current date and time of the database server.
        /// </summary>
        public int GetDate(ref string sDate, ref string sErr)
        {
            DataSet oDs = null;
            if (GetData(Native, new string[] { "*,SELECT LOCALTIMESTAMP AS CURRENT_DATE_TIME" }, ref oDs, ref sErr) < 1)
                return -1;
            sDate = oDs.Tables[0].Rows[0]["CURRENT_DATE_TIME"].ToString();
            return 1;
        }

        /// <summary>
        /// Takes the next value of a counter column and moves the counter on.
        /// </summary>
        public int GetNextID(string sColumn, string sTable, ref int iID, ref string sErr)
        {
            DataSet oDs = null;
            string[] sSql = new string[] { string.Format("*,UPDATE {1} SET {0} = {0} + 1 RETURNING {0} - 1 AS NEXT_ID", sColumn, sTable) };
            if (GetData(Native, sSql, ref oDs, ref sErr) < 1)
                return -1;
            iID = Convert.ToInt32(oDs.Tables[0].Rows[0]["NEXT_ID"]);
            return 1;
        }

        /// <summary>
        /// Makes a value safe inside a quoted SQL string.
        /// </summary>
        public string CompileSQL(string sValue)
        {
            return (sValue ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Appends an entry to ErrorLog.txt under LocalUserAppDataPath, or the program's folder.
        /// </summary>
        public void ErrorLog(string sErrDetail, string sErrMessage, string sMethod, string sClass, string sModule)
        {
            string sFolder = string.IsNullOrEmpty(LocalUserAppDataPath) ? AppDomain.CurrentDomain.BaseDirectory : LocalUserAppDataPath;
            try
            {
                File.AppendAllText(Path.Combine(sFolder, "ErrorLog.txt"), string.Format("{0} {1}.{2}.{3}: {4}{5}{6}{5}{5}",
                    DateTime.Now, sModule, sClass, sMethod, sErrMessage, Environment.NewLine, sErrDetail));
            }
            catch
            {
                // A log that cannot be written must not hide the error being logged.
            }
        }

        /// <summary>
        /// Tells the listeners that a file's check-out status has changed.
        /// </summary>
        public void Refresh_CheckOutStatus()
        {
            if (oRefreshCheckOutStatus != null)
                oRefreshCheckOutStatus();
        }

        /// <summary>
        /// Takes the "*," prefix off a statement and binds its values as @p0, @p1, ...
        /// </summary>
        private NpgsqlCommand CreateCommand(NpgsqlConnection oConn, NpgsqlTransaction oTrans, string sSql, object[][] oValues, int iIndex)
        {
            NpgsqlCommand oCmd = new NpgsqlCommand(sSql.StartsWith("*,") ? sSql.Substring(2) : sSql, oConn, oTrans);
            if (oValues != null && iIndex < oValues.Length && oValues[iIndex] != null)
                for (int i = 0; i < oValues[iIndex].Length; i++)
                    oCmd.Parameters.AddWithValue("p" + i, oValues[iIndex][i] ?? DBNull.Value);
            return oCmd;
        }

        #endregion
    }
}
