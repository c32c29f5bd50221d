/*
 * Tests Common's edit-right check and three CTool helpers: the modal error report, the DataSet zip
 * round trip, and the machine ID string. Every test starts from the TestBase fixture, where the
 * only USER_RIGHTS row belongs to the login "designer".
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace PeldeVex.Tests
{
    public class CommonAndCToolTests : TestBase
    {
        [Fact]
        public void CheckWBS_EditRight_IsTrueOnlyForAGrantedLoginAndWBS()
        {
            string sErr = string.Empty;
            // The fixture grants "designer" a right on 1, so this passes, while 2 has no row and
            // is refused.
            Assert.True(new Common(ref oTools).CheckWBS_EditRight(1, ref sErr));
            Assert.False(new Common(ref oTools).CheckWBS_EditRight(2, ref sErr));
            oTools.LoginName = "visitor";
            // The same id is refused once the login no longer matches the fixture's row.
            Assert.False(new Common(ref oTools).CheckWBS_EditRight(1, ref sErr));
            // A refusal is a plain false, not an error, so sErr stays empty throughout.
            Assert.Equal(string.Empty, sErr);
        }

        [Fact]
        public void ShowError_ShowsTheLinesAndClosesOnOk()
        {
            string[] sShown = null;
            OnUiThread(() =>
            {
                // Answer must be registered before ShowError, because ShowError blocks in its
                // modal loop and only the timer set up here can reach the dialog.
                Answer("frmErrorReport", f =>
                {
                    sShown = Find<TextBox>(f, "txtError").Lines;
                    Find<Button>(f, "btnOk").PerformClick();
                });
                CTool.ShowError(new string[] { "Check-out failed", "File is locked" }, null);
            });
            Assert.Equal(new[] { "Check-out failed", "File is locked" }, sShown);
        }

        [Fact]
        public void UnzipToDataSet_GivesBackTheZippedDataSet_AndRefusesOtherTypes()
        {
            CTool oCTool = new CTool();
            DataSet oDs = new DataSet();
            oDs.Tables.Add("JOBS").Columns.Add("FILE_ID", typeof(int));
            oDs.Tables[0].Columns.Add("CLIENT_FILE_PATH");
            oDs.Tables[0].Rows.Add(5, "/tmp/Tower.rvt");

            DataSet oBack = oCTool.UnzipToDataSet(oCTool.ZipDataSet(oDs));
            Assert.Equal("JOBS", oBack.Tables[0].TableName);
            Assert.Equal(typeof(int), oBack.Tables[0].Columns["FILE_ID"].DataType);
            Assert.Equal(new object[] { 5, "/tmp/Tower.rvt" }, oBack.Tables[0].Rows[0].ItemArray);

            // A deflated BinaryFormatter stream holding a Hashtable instead of a DataSet, which
            // UnzipToDataSet must reject with a "Type not allowed" message.
            MemoryStream oZipped = new MemoryStream();
            using (DeflateStream oDeflater = new DeflateStream(oZipped, CompressionMode.Compress))
                new BinaryFormatter().Serialize(oDeflater, new System.Collections.Hashtable { { "FILE_ID", 5 } });
            // The using block has ended by now, so the deflater has flushed its final block into
            // oZipped before ToArray.
            Exception oRefused = Assert.ThrowsAny<Exception>(() => oCTool.UnzipToDataSet(oZipped.ToArray()));
            Assert.Contains("Type not allowed", oRefused.Message);
        }

        [Fact]
        public void GetMachineIDs_ListsTheUpAdaptersMacAddresses()
        {
            // Each up, non-loopback adapter becomes colon-joined upper-case hex bytes plus a
            // comma, e.g. "00:1A:2B:3C:4D:5E,".
            string sExpected = string.Concat(NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => string.Join(":", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) + ","));
            // Without an up adapter both sides would be empty and the equality below would prove
            // nothing.
            Assert.NotEqual(string.Empty, sExpected);
            Assert.Equal(sExpected, new CTool().GetMachineIDs());
        }
    }
}
