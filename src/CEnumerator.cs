/*
 * Groups shared enumerations as nested types of one class, with no state or behaviour of its own.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;


namespace PeldeVex
{
    public class CEnumerator
    {
        #region ENUM TYPES
        public enum DBTransactionCode
        {
            Begin = 0, Commit, Rollback
        };
        public enum OperationMode
        {
            /// <summary>
            /// Values after View count up from 0, so CheckOut is 1 and UndoCheckOut is 7.
            /// </summary>
            View = 0, CheckOut, CheckIn, AddAsAttachment, AddAsComment, Replace, Send, UndoCheckOut
        };
        public enum ReturnCode
        {
            /// <summary>
            /// Values are fixed explicitly, so Failure casts to -1 instead of following declaration
            /// order.
            /// </summary>
            Empty = 0, Success = 1, Failure = -1
        };
        public enum ButtonOption
        {
            Open = 0, Select = 1
        }
        public enum Application_Name
        {
            MSWord = 0, Autocad, MSExcel, MicroStation, Revit
        }
        #endregion
    }
}
