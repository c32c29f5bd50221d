/*
 * Two modal pickers built on frmSelect. Each reads rows through Tools.GetData on the Native
 * connection, puts them in the picker's tree with each DataRow in its node's Tag, shows the window
 * and, on OK, copies values from the picked row into the ref arguments. Both return 1 on OK, 0 on
 * Cancel and -1 on any error, which is logged and shown in a message box. A GetData result below 1
 * becomes an exception carrying its error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace Search
{
    /// <summary>
    /// Pickers that list genealogies and projects from the database.
    /// </summary>
    public class CommomSearch
    {
        #region Private Variables

        private Tools oTools = null;

        #endregion

        #region Construcor & Destructor

        public CommomSearch(ref Tools roTools)
        {
            oTools = roTools;
        }

        #endregion

        #region Search

        /// <summary>
        /// Shows the genealogy tree of the object type in 'Select from Heirarchy'. On OK hands back the
        /// picked node's key, its path from the root joined with " --> ", the genealogy rows and the
        /// node's revision series.
        /// </summary>
        public int Get_Genealogy(Enumerators.Objects eObject, bool bMultiSelect, ref int iGenoKey,
            ref string sGenealogy, ref DataTable dtHeirarchy, ref string sRevSeries)
        {
            string sErr = string.Empty;
            DataSet oDs = null;
            Dictionary<int, TreeNode> oNodes = new Dictionary<int, TreeNode>();

            try
            {
                if (oTools.GetData(oTools.Native, new string[] { "*,SELECT GENO_KEY, PARENT_KEY, NODE_NAME, REV_SERIES_ID" +
                    " FROM BOM_GENEALOGY WHERE OBJECT_TYPE = @p0 ORDER BY NODE_NAME" }, ref oDs, ref sErr,
                    new object[] { (int)eObject }) < 1)
                    throw new Exception(sErr);

                using (frmSelect ofrmSelect = new frmSelect("Select from Heirarchy"))
                {
                    // The first pass makes a node for every key, so the second pass can attach a
                    // child even when its parent's row comes later in the name order.
                    foreach (DataRow oRow in oDs.Tables[0].Rows)
                        oNodes[Convert.ToInt32(oRow["GENO_KEY"])] = new TreeNode(oRow["NODE_NAME"].ToString()) { Tag = oRow };
                    foreach (DataRow oRow in oDs.Tables[0].Rows)
                    {
                        TreeNode oParent = null;
                        // A null PARENT_KEY, or one not among the rows, makes the node a root;
                        // Plant with no parent and Unit A under Plant give the path Plant --> Unit
                        // A.
                        if (oRow["PARENT_KEY"] != DBNull.Value && oNodes.TryGetValue(Convert.ToInt32(oRow["PARENT_KEY"]), out oParent))
                            oParent.Nodes.Add(oNodes[Convert.ToInt32(oRow["GENO_KEY"])]);
                        else
                            ofrmSelect.tvwItems.Nodes.Add(oNodes[Convert.ToInt32(oRow["GENO_KEY"])]);
                    }
                    ofrmSelect.tvwItems.ExpandAll();

                    // Cancel returns 0 and leaves every ref argument as it was.
                    if (ofrmSelect.ShowDialog() != DialogResult.OK)
                        return 0;

                    DataRow oPicked = (DataRow)ofrmSelect.oPickedNode.Tag;
                    iGenoKey = Convert.ToInt32(oPicked["GENO_KEY"]);
                    sGenealogy = ofrmSelect.sPickedPath;
                    // A node without a series has DBNull here, which gives an empty string.
                    sRevSeries = oPicked["REV_SERIES_ID"].ToString();
                    // The whole table for the object type is handed back, not only the picked row.
                    dtHeirarchy = oDs.Tables[0];
                }
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "Get_Genealogy", "CommomSearch", "Search");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
        }

        /// <summary>
        /// Lists the projects. On OK the DataSet's first table holds the picked project's row and
        /// sRevSeries its revision series; on Cancel the DataSet has no rows.
        /// </summary>
        public int Get_Order(ref DataSet roDsOrder, bool bMultiSelect, ref string sRevSeries, string sFilter, bool bShowAll)
        {
            string sErr = string.Empty;
            DataSet oDs = null;

            try
            {
                // Replaced first, so on Cancel or error the caller gets a DataSet with no tables.
                roDsOrder = new DataSet();
                if (oTools.GetData(oTools.Native, new string[] { "*,SELECT ORDER_ID, ORDER_NO, REV_SERIES_ID" +
                    " FROM ORDER_MASTER ORDER BY ORDER_NO" }, ref oDs, ref sErr) < 1)
                    throw new Exception(sErr);

                using (frmSelect ofrmSelect = new frmSelect("Select Project"))
                {
                    // Projects form a flat list of root nodes.
                    foreach (DataRow oRow in oDs.Tables[0].Rows)
                        ofrmSelect.tvwItems.Nodes.Add(new TreeNode(oRow["ORDER_NO"].ToString()) { Tag = oRow });

                    if (ofrmSelect.ShowDialog() != DialogResult.OK)
                        return 0;

                    DataRow oPicked = (DataRow)ofrmSelect.oPickedNode.Tag;
                    // Clone copies only the columns; ImportRow then adds a copy of the picked row,
                    // so the result holds that one row.
                    roDsOrder.Tables.Add(oDs.Tables[0].Clone());
                    roDsOrder.Tables[0].ImportRow(oPicked);
                    sRevSeries = oPicked["REV_SERIES_ID"].ToString();
                }
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "Get_Order", "CommomSearch", "Search");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
        }

        #endregion
    }
}
