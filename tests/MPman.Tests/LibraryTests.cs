/*
 * Tests library helpers directly, without the form: the power-of-two helper, a DataTable's round
 * trip through a delimited text file, how save and load report failure instead of throwing, and
 * ZedGraph's zoom-state stack. Each file test works under its own GUID-named directory in the temp
 * folder, so runs never share files.
 */
using System;
using System.Data;
using System.IO;
using KJlibrary;
using Xunit;
using ZedGraph;

namespace MPman.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Job19_PowOf2()
        {
            Assert.Equal(1, KJCommon.PowOf2(0));
            Assert.Equal(1024, KJCommon.PowOf2(10));
        }

        [Fact]
        public void Job19_TableIsWrittenAndReadBackTyped()
        {
            DataTable table = new DataTable();
            table.Columns.Add("p", typeof(double));
            table.Columns.Add("t", typeof(DateTime));
            table.Columns.Add("ok", typeof(bool));
            table.Rows.Add(1.25, new DateTime(2026, 12, 14, 10, 30, 0), true);
            table.Rows.Add(-3.5, new DateTime(2025, 1, 2, 3, 4, 5), false);
            // The directory does not exist yet; the test expects the save to create it.
            string dir = Path.Combine(Path.GetTempPath(), "mpman-tests", Guid.NewGuid().ToString("N"));
            string msg;

            Assert.True(KJCommon.SaveDataTableToTxt(table, dir, "tabla.txt", ";", false, out msg), msg);
            DataTable read;
            Assert.True(KJCommon.CopyTxtToDataTable(out read, Path.Combine(dir, "tabla.txt"), ";", out msg), msg);

            // The reader has to restore each declared column type, not just strings, before the
            // item arrays can compare equal.
            Assert.Equal(new[] { typeof(double), typeof(DateTime), typeof(bool) }, new[] { read.Columns[0].DataType, read.Columns[1].DataType, read.Columns[2].DataType });
            Assert.Equal(table.Rows[0].ItemArray, read.Rows[0].ItemArray);
            Assert.Equal(table.Rows[1].ItemArray, read.Rows[1].ItemArray);
        }

        [Fact]
        public void Job19_OtherTypesNullsAndAppendedRowsAreReadBack()
        {
            DataTable table = new DataTable();
            table.Columns.Add("nev", typeof(string));
            table.Columns.Add("db", typeof(int));
            table.Columns.Add("p", typeof(double));
            table.Rows.Add("elso", 7, 1.5);
            table.Rows.Add("masodik", 8, DBNull.Value);
            string dir = Path.Combine(Path.GetTempPath(), "mpman-tests", Guid.NewGuid().ToString("N"));
            string msg;

            Assert.True(KJCommon.SaveDataTableToTxt(table, dir, "tabla.txt", ";", false, out msg), msg);
            // Saving again with append set adds the same two rows after the first two, so four
            // rows are read back. Rows 2 and 3 are the appended copies, and the null double comes
            // back as DBNull.
            Assert.True(KJCommon.SaveDataTableToTxt(table, dir, "tabla.txt", ";", true, out msg), msg);
            DataTable read;
            Assert.True(KJCommon.CopyTxtToDataTable(out read, Path.Combine(dir, "tabla.txt"), ";", out msg), msg);

            Assert.Equal(4, read.Rows.Count);
            Assert.Equal(new object[] { "elso", 7, 1.5 }, read.Rows[2].ItemArray);
            Assert.Equal(new object[] { "masodik", 8, DBNull.Value }, read.Rows[3].ItemArray);
        }

        [Fact]
        public void Job19_FailuresAreReportedNotThrown()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mpman-tests", Guid.NewGuid().ToString("N"));
            string msg;
            DataTable read;

            // A missing file gives false and a non-null table with no columns.
            Assert.False(KJCommon.CopyTxtToDataTable(out read, Path.Combine(dir, "nincs.txt"), ";", out msg));
            Assert.Empty(read.Columns);

            Assert.False(KJCommon.SaveDataTableToTxt(new DataTable(), dir, "ures.txt", ";", false, out msg));
            Assert.Contains(" - HIBA: ", msg);

            // This write only works if the failed save above created the directory, so these steps
            // must stay in this order.
            File.WriteAllText(Path.Combine(dir, "ures2.txt"), "");
            Assert.False(KJCommon.CopyTxtToDataTable(out read, Path.Combine(dir, "ures2.txt"), ";", out msg));
            Assert.Contains(" HIBA: ", msg);
        }

        /// <summary>
        /// Only the X range is set, which is enough to tell the saved states apart.
        /// </summary>
        static void Scale(GraphPane pane, double min, double max)
        {
            pane.XAxis.Scale.Min = min;
            pane.XAxis.Scale.Max = max;
        }

        [Fact]
        public void Job20_ZoomStatesArePushedPoppedAndCloned()
        {
            GraphPane pane = new GraphPane();
            ZoomStateStack stack = new ZoomStateStack();
            // An empty stack pops null and has no top.
            Assert.Null(stack.Pop(pane));
            Assert.Null(stack.Top);

            Scale(pane, 0, 10);
            stack.Push(pane, ZoomState.StateType.Zoom);
            Scale(pane, 2, 5);
            ZoomState second = stack.Push(pane, ZoomState.StateType.Pan);
            Scale(pane, 3, 4);
            Assert.Same(second, stack.Top);

            ZoomStateStack clone = stack.Clone();
            Assert.Equal(2, clone.Count);
            Assert.NotSame(second, clone.Top);

            // Pop returns the newest state and puts back the range it saved. The range was 3–4 and
            // becomes 2–5.
            Assert.Same(second, stack.Pop(pane));
            Assert.Equal(new[] { 2.0, 5.0 }, new[] { pane.XAxis.Scale.Min, pane.XAxis.Scale.Max });
            Assert.Single(stack);

            Scale(pane, 7, 8);
            // PopAll goes back to the oldest state, 0–10, and empties the clone. The original
            // still holds one state, so the clone's states are separate copies.
            clone.PopAll(pane);
            Assert.Empty(clone);
            Assert.Equal(new[] { 0.0, 10.0 }, new[] { pane.XAxis.Scale.Min, pane.XAxis.Scale.Max });
            Assert.Single(stack);
        }
    }
}
