/*
 * Every test class derives from this base. The constructor runs once per test: it initialises
 * Tools with the "designer" login and resets the database by running Fixture in one ExecuteSQL
 * call. Parallel execution is off for the whole assembly, because tests share the database, the
 * watch-list file and the static manager reference. The helpers drive WinForms from tests.
 * OnUiThread supplies an STA thread, and Answer or AnswerMessage must be called on it before the
 * modal call they are meant to answer. Find and WaitUntil assist with controls and polling.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldeVex.Tests
{
    /// <summary>
    /// Each test starts on fresh test data, with a Tools built from the test config as a caller builds it.
    /// </summary>
    public abstract class TestBase
    {
        protected Tools oTools = new Tools();

        /// <summary>
        /// One TRUNCATE empties every table, then the inserts rebuild identical rows, so no test
        /// sees another test's writes.
        /// </summary>
        private const string Fixture =
            "TRUNCATE SYS_COUNTERS, REV_SERIES_MASTER, REV_SERIES_DETAILS, ORDER_MASTER, BOM_GENEALOGY," +
            " CUSTOM_DOC_EXPORT_MAP, FILE_INDEX, DOC_INFO, USER_RIGHTS;" +
            " INSERT INTO SYS_COUNTERS VALUES (1);" +
            " INSERT INTO REV_SERIES_MASTER VALUES (1, 'Numeric', 1), (2, 'Alphabetic', 0), (3, 'Preliminary', 0);" +
            " INSERT INTO REV_SERIES_DETAILS VALUES (1, 2, '1'), (1, 1, '0'), (2, 1, 'A'), (2, 2, 'B'), (3, 1, 'P1'), (3, 2, 'P2');" +
            " INSERT INTO ORDER_MASTER VALUES (10, 'ORD1', 2);" +
            " INSERT INTO BOM_GENEALOGY VALUES (1, NULL, 'Plant', 1, NULL), (2, 1, 'Unit A', 1, 3), (3, 1, 'Unit B', 1, NULL);" +
            " INSERT INTO CUSTOM_DOC_EXPORT_MAP VALUES (10, 0, 2, 'S:\\Models'), (-2, 0, 2, 'S:\\NonProject');" +
            " INSERT INTO FILE_INDEX VALUES (7, 'Saved.rvt');" +
            " INSERT INTO DOC_INFO (IDOC_ID, FILE_ID, ORDER_ID, DOC_NO, SHEET_NO) VALUES (7, 7, -2, 'D-7', '1');" +
            " INSERT INTO USER_RIGHTS VALUES ('designer', 1, 1, 1);";

        protected TestBase()
        {
            string[] sMessage = null;
            string sErr = string.Empty;
            oTools.ApplicationName = "PeldeVex Tests";
            oTools.LoginName = "designer";
            oTools.Initilise();
            // ExecuteSQL returns 1 on success and -1 on failure, as ToolsTests relies on.
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new string[] { Fixture }, ref sMessage, ref sErr));
        }

        /// <summary>
        /// Runs the body on its own STA thread, as a caller's UI thread, and rethrows what it throws.
        /// </summary>
        protected static void OnUiThread(Action body)
        {
            Exception oError = null;
            // The exception is captured, because an unhandled one on a worker thread would end the
            // process instead of failing the test.
            Thread oThread = new Thread(() => { try { body(); } catch (Exception ex) { oError = ex; } });
            oThread.SetApartmentState(ApartmentState.STA);
            oThread.Start();
            // Allows 60 seconds, then fails rather than hanging the run.
            Assert.True(oThread.Join(60000), "UI thread did not finish");
            if (oError != null)
                throw new Exception("On the UI thread: " + oError.Message, oError);
        }

        /// <summary>
        /// Answers, from inside the next modal loop, the first open form of that type name.
        /// </summary>
        protected static void Answer(string sFormType, Action<Form> act)
        {
            // A WinForms timer ticks only while the creating thread pumps messages, which here
            // means inside the next modal loop.
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 100 };
            oTimer.Tick += delegate
            {
                // ToArray snapshots OpenForms, which act may change. Visible skips forms not yet
                // shown.
                Form oForm = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == sFormType && f.Visible);
                if (oForm == null)
                    return;
                // Disposing the timer before act guarantees one answer, even if act opens another
                // modal loop.
                oTimer.Dispose();
                act(oForm);
            };
            oTimer.Start();
        }

        /// <summary>
        /// Closes the next message box and hands back its text.
        /// </summary>
        protected static Func<string> AnswerMessage()
        {
            string sText = null;
            Answer("MessageBoxForm", f =>
            {
                // The text comes from the private field msgbox_text, read by reflection.
                sText = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.Close();
            });
            // The returned function yields null until the box has been answered.
            return () => sText;
        }

        protected static T Find<T>(Control oParent, string sName) where T : Control
        {
            // Searches all descendants and takes the first match, throwing if no control has that
            // name.
            return (T)oParent.Controls.Find(sName, true)[0];
        }

        protected static void WaitUntil(Func<bool> condition)
        {
            // Up to 300 checks, 100 ms apart, which is about 30 seconds.
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            // The condition is checked once more, so the final state decides the result.
            Assert.True(condition(), "timed out");
        }
    }
}
