/*
 * Runs revision series lookups on the Native connection of the shared Tools. Each method passes
 * one SQL string to GetData with its values bound to @p0, fills the caller's DataSet and returns
 * GetData's result code. Only GetGenealogyRevisionSeries reads that code itself, taking 1 as
 * success.
 */
using System;
using System.Data;
using Shared;

namespace Document
{
    /// <summary>
    /// Revision series lookups of the document database.
    /// </summary>
    public class DocumentTools
    {
        #region Private Variables

        private Tools oTools = null;

        #endregion

        #region Construcor & Destructor

        public DocumentTools(ref Tools roTools)
        {
            oTools = roTools;
        }

        #endregion

        #region Revision Series

        /// <summary>
        /// The revisions of one revision series, in order.
        /// </summary>
        public int GetRevisionSeriesDetailsForDocument(int iRevSeriesID, ref DataSet roDsRevision, ref string sErr)
        {
            string[] sSql = new string[] { "*,SELECT INTERNAL_REV_NO, EXTERNAL_REV_NO FROM REV_SERIES_DETAILS" +
                " WHERE REV_SERIES_ID = @p0 ORDER BY INTERNAL_REV_NO" };
            return oTools.GetData(oTools.Native, sSql, ref roDsRevision, ref sErr, new object[] { iRevSeriesID });
        }

        /// <summary>
        /// The revision series that a genealogy node names: its id and its revisions.
        /// </summary>
        public int GetGenealogyRevisionSeries(int iGenoKey, ref int iRevSeriesID, ref DataSet roDsRevision, ref string sErr)
        {
            int iReturn = -1;
            string[] sSql = new string[] { "*,SELECT G.REV_SERIES_ID, D.INTERNAL_REV_NO, D.EXTERNAL_REV_NO FROM BOM_GENEALOGY G" +
                " INNER JOIN REV_SERIES_DETAILS D ON D.REV_SERIES_ID = G.REV_SERIES_ID" +
                " WHERE G.GENO_KEY = @p0 ORDER BY D.INTERNAL_REV_NO" };

            iReturn = oTools.GetData(oTools.Native, sSql, ref roDsRevision, ref sErr, new object[] { iGenoKey });
            // iRevSeriesID changes only on a result of 1 with rows; the inner join returns no rows
            // for a node whose series has no details, so in that case the caller's value stays as
            // it was.
            if (iReturn == 1 && roDsRevision.Tables[0].Rows.Count > 0)
                iRevSeriesID = Convert.ToInt32(roDsRevision.Tables[0].Rows[0]["REV_SERIES_ID"]);
            return iReturn;
        }

        /// <summary>
        /// The revisions of the series marked as default.
        /// </summary>
        public int DefaultRevisionSeries(ref DataSet roDsRevision)
        {
            // The error text is local and dropped, so callers of this method only get the result
            // code.
            string sErr = string.Empty;
            string[] sSql = new string[] { "*,SELECT D.INTERNAL_REV_NO, D.EXTERNAL_REV_NO FROM REV_SERIES_MASTER M" +
                " INNER JOIN REV_SERIES_DETAILS D ON D.REV_SERIES_ID = M.REV_SERIES_ID" +
                " WHERE M.IS_DEFAULT = 1 ORDER BY D.INTERNAL_REV_NO" };
            // With more than one series marked IS_DEFAULT = 1, their revisions come back together,
            // ordered only by INTERNAL_REV_NO.
            return oTools.GetData(oTools.Native, sSql, ref roDsRevision, ref sErr);
        }

        #endregion
    }
}
