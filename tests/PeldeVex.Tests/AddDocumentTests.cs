/*
 * Drives frmAddCentralFile on a UI thread through TestBase. A picker is answered by registering a
 * handler for the next frmSelect before clicking the button that opens it, and message boxes are
 * answered by AnswerMessage, whose returned function later gives the text shown. Results are read
 * from the dialog's controls and fields and from the test database.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PeldeVex.Tests
{
    /// <summary>
    /// Drives the Add Document dialog through its buttons against the test database.
    /// </summary>
    public class AddDocumentTests : TestBase
    {
        private frmAddCentralFile OpenDialog()
        {
            frmAddCentralFile oDialog = new frmAddCentralFile(true, string.Empty, ref oTools);
            // Show rather than ShowDialog, so the test keeps running and clicks the buttons
            // itself.
            oDialog.Show();
            return oDialog;
        }

        private static string[] RevisionSeries(frmAddCentralFile oDialog)
        {
            ComboBox oCombo = Find<ComboBox>(oDialog, "cmbRevSeries");
            return oCombo.Items.Cast<object>().Select(o => oCombo.GetItemText(o)).ToArray();
        }

        /// <summary>
        /// Picks the named node in the next picker window and presses OK.
        /// </summary>
        private static void Pick(frmAddCentralFile oDialog, string sButton, string sNode)
        {
            // The handler is set up first because the picker opens modally inside PerformClick,
            // which returns only after the picker closes.
            Answer("frmSelect", f =>
            {
                TreeView oTree = Find<TreeView>(f, "tvwItems");
                // Flatten searches every level, so nested nodes such as Unit A under Plant are
                // found; First throws when the name is absent, which fails the test.
                oTree.SelectedNode = Flatten(oTree.Nodes).First(n => n.Text == sNode);
                Find<Button>(f, "btnOk").PerformClick();
            });
            Find<Button>(oDialog, sButton).PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection oNodes)
        {
            // Depth first: each node, then all its descendants, then the next sibling.
            return oNodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        private static void Fill(frmAddCentralFile oDialog, string sFileName, string sDocNo)
        {
            Find<TextBox>(oDialog, "txtFileName").Text = sFileName;
            Find<TextBox>(oDialog, "txtDocNo").Text = sDocNo;
        }

        [Fact]
        public void Open_ShowsTheDefaultSeries()
        {
            OnUiThread(() =>
            {
                using (frmAddCentralFile oDialog = OpenDialog())
                    Assert.Equal(new[] { "0", "1" }, RevisionSeries(oDialog));
            });
        }

        [Fact]
        public void PickGenealogy_FillsItsPathAndSeries()
        {
            OnUiThread(() =>
            {
                using (frmAddCentralFile oDialog = OpenDialog())
                {
                    Pick(oDialog, "btnGenealogy", "Unit A");
                    // The picked path is joined with frmSelect's separator, and the node's own
                    // series replaces the default one.
                    Assert.Equal("Plant --> Unit A", Find<TextBox>(oDialog, "txtGenealogy").Text);
                    Assert.Equal(new[] { "P1", "P2" }, RevisionSeries(oDialog));
                }
            });
        }

        [Fact]
        public void PickProject_FillsProjectSavePathAndSeries()
        {
            OnUiThread(() =>
            {
                using (frmAddCentralFile oDialog = OpenDialog())
                {
                    Fill(oDialog, "Tower", "D-1");
                    Pick(oDialog, "btnGenealogy", "Unit A");
                    Pick(oDialog, "btnProject", "ORD1");
                    Assert.Equal("ORD1", Find<TextBox>(oDialog, "txtOrderNo").Text);
                    Assert.Equal("S:\\Models\\Tower", Find<TextBox>(oDialog, "txtSavePath").Text);
                    // Picking the project after the genealogy replaces the series again, this time
                    // with the project's.
                    Assert.Equal(new[] { "A", "B" }, RevisionSeries(oDialog));
                }
            });
        }

        [Fact]
        public void Ok_SavesTheDocument()
        {
            DataSet oDs = null;
            string sErr = string.Empty;
            frmAddCentralFile oDialog = null;
            OnUiThread(() =>
            {
                oDialog = OpenDialog();
                Fill(oDialog, "Saved", "D-1");
                Pick(oDialog, "btnGenealogy", "Unit A");
                // The first OK is refused with a message because Saved is an existing name; the
                // file name is then changed and the second OK goes through.
                AnswerMessage();
                Find<Button>(oDialog, "btnOk").PerformClick();
                Fill(oDialog, "Tower.rvt", "D-1");
                ComboBox oSeries = Find<ComboBox>(oDialog, "cmbRevSeries");
                // Index 1 is P2, the second revision of Unit A's series, which shows up below as
                // EXTERNAL_REV_NO.
                oSeries.SelectedIndex = 1;
                oSeries.SelectionLength = 0;
                Find<Button>(oDialog, "btnOk").PerformClick();
            });

            // The dialog's fields stay readable after OK has closed and disposed it.
            Assert.Equal(1, oDialog.iDocID);
            Assert.Equal("Tower.rvt", ((DataRow)Assert.Single(oDialog.oDsDocMetaData.Tables[0].Rows))["ORIGINAL_F_NAME"]);
            // With no project picked, the path is expected under S:\NonProject.
            Assert.Equal("S:\\NonProject\\Tower.rvt", oDialog.filePath);
            Assert.True(oDialog.bWrenchDoc);
            Assert.True(oDialog.IsDisposed);
            oTools.GetData(oTools.Native, new string[] { "*,SELECT ORIGINAL_F_NAME, ORDER_ID, GENO_KEY, DOC_NO, EXTERNAL_REV_NO" +
                " FROM DOC_INFO DI INNER JOIN FILE_INDEX FI ON DI.FILE_ID = FI.FILE_ID WHERE IDOC_ID = 1" }, ref oDs, ref sErr);
            Assert.Equal(new object[] { "Tower.rvt", -2, 2, "D-1", "P2" }, oDs.Tables[0].Rows[0].ItemArray);
        }

        [Fact]
        public void Ok_RefusesBadEntries_AndCancelSavesNothing()
        {
            string sErr = string.Empty;
            DataSet oDs = null;

            OnUiThread(() =>
            {
                frmAddCentralFile oDialog = OpenDialog();
                // Arms the message answer, clicks OK, then checks that the dialog is still open
                // and that the message holds the expected text; sCase names the failing case.
                Action<string, string> Refused = (sCase, sExpected) =>
                {
                    Func<string> sShown = AnswerMessage();
                    Find<Button>(oDialog, "btnOk").PerformClick();
                    Assert.True(oDialog.Visible, sCase);
                    Assert.Contains(sExpected, sShown());
                };

                Fill(oDialog, "Tower", "");
                Pick(oDialog, "btnGenealogy", "Unit A");
                Refused("empty number", "Document number cannot be empty");

                Fill(oDialog, "Tower", "D-1");
                Pick(oDialog, "btnGenealogy", "Unit B");
                Refused("no export path", "Failed to read file path");

                Pick(oDialog, "btnGenealogy", "Unit A");
                Fill(oDialog, "Saved", "D-1");
                Refused("name saved", "The file name already exists");

                Fill(oDialog, "Tower", "D-1");
                Find<TextBox>(oDialog, "txtNoOfSheets").Text = "two";
                // The message repeats the non-numeric sheet count, and the file name typed earlier
                // is kept.
                Refused("sheets", "two");
                Assert.Equal("Tower", Find<TextBox>(oDialog, "txtFileName").Text);

                Find<Button>(oDialog, "btnCancel").PerformClick();
                Assert.True(oDialog.IsDisposed);
            });

            oTools.GetData(oTools.Native, new string[] { "*,SELECT IDOC_ID FROM DOC_INFO" }, ref oDs, ref sErr);
            // There is only one DOC_INFO row, so none of the refused clicks or the Cancel added a
            // document.
            Assert.Single(oDs.Tables[0].Rows);
        }
    }
}
