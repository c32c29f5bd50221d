/*
 * Checks that Tools.ExecuteSQL runs a batch as one unit and that GetData reports database errors,
 * both against the fixture's single order, ORD1.
 */
using System.Data;
using Xunit;

namespace PeldeVex.Tests
{
    public class ToolsTests : TestBase
    {
        [Fact]
        public void ExecuteSQL_RunsAllStatementsOrNone()
        {
            string[] sMessage = null;
            string sErr = string.Empty;
            DataSet oDs = null;

            // The second insert reuses the fixture's ORDER_ID 10. Both statements then fail, with
            // one parameter array each.
            Assert.Equal(-1, oTools.ExecuteSQL(oTools.Native, new string[] {
                "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO) VALUES (@p0, @p1)",
                "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO) VALUES (@p0, @p1)" }, ref sMessage, ref sErr,
                new object[] { 20, "ORD20" }, new object[] { 10, "ORD10 again" }));
            Assert.Contains("order_master_pkey", sErr);

            oTools.GetData(oTools.Native, new string[] { "*,SELECT ORDER_NO FROM ORDER_MASTER ORDER BY ORDER_ID" }, ref oDs, ref sErr);
            // ORD20 is gone, so the first insert was rolled back with the failed one.
            Assert.Single(oDs.Tables[0].Rows);
            Assert.Equal("ORD1", oDs.Tables[0].Rows[0]["ORDER_NO"]);
        }

        [Fact]
        public void GetData_ReturnsTheDatabaseMessageOnFailure()
        {
            string sErr = string.Empty;
            DataSet oDs = null;

            Assert.Equal(-1, oTools.GetData(oTools.Native, new string[] { "*,SELECT NO_SUCH_COLUMN FROM ORDER_MASTER" }, ref oDs, ref sErr));
            // sErr carries the database's own message, which names the column in lower case.
            Assert.Contains("no_such_column", sErr);
            // On failure the DataSet is empty, not null.
            Assert.Empty(oDs.Tables);
        }
    }
}
