using System;
using System.Data;
using Shared;

namespace WSecurity
{
    /// <summary>
    /// Checks a login's rights on an object against the USER_RIGHTS table.
    /// </summary>
    public class CSecurity
    {
        #region Enums

        public enum SecurityAccess
        {
            Write = 1
        };

        #endregion

        #region Private Variables

        private Tools oTools = null;

        #endregion

        #region Construcor & Destructor

        public CSecurity(ref Tools roTools)
        {
            oTools = roTools;
        }

        #endregion

        #region Check Security

        /// <summary>
        /// True when the login has been granted that access on that object.
        /// </summary>
        public bool SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects eObject, int iObjectID, string sLoginName,
            SecurityAccess eAccess, ref string sErr)
        {
            DataSet oDs = null;
            string[] sSql = new string[] { "*,SELECT COUNT(*) AS RIGHTCOUNT FROM USER_RIGHTS WHERE OBJECT_TYPE = @p0" +
                " AND OBJECT_ID = @p1 AND LOGIN_NAME = @p2 AND ACCESS_RIGHT = @p3" };

            if (oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr,
                new object[] { (int)eObject, iObjectID, sLoginName, (int)eAccess }) < 1)
                return false;
            return Convert.ToInt32(oDs.Tables[0].Rows[0]["RIGHTCOUNT"]) > 0;
        }

        #endregion
    }
}
