// Example of src/KJlibrary (KJCommon): PowOf2, and a DataTable written to a text file and read back.
using System;
using System.Data;
using System.IO;
using KJlibrary;

namespace Examples
{
    static class KJCommonExample
    {
        static void Main()
        {
            Console.WriteLine("PowOf2(10) = " + KJCommon.PowOf2(10));

            DataTable table = new DataTable();
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Pressure", typeof(double));
            table.Columns.Add("Alarm", typeof(bool));
            table.Rows.Add(new DateTime(2026, 12, 14, 8, 0, 0), 2.5, false);
            table.Rows.Add(new DateTime(2026, 12, 14, 8, 15, 0), 7.25, true);

            // SaveDataTableToTxt joins the folder and the name with '\', hence MONO_IOMAP=all.
            string dir = Path.Combine(Path.GetTempPath(), "KJCommonExample");
            string msg;
            KJCommon.SaveDataTableToTxt(table, dir, "table.txt", ";", false, out msg);
            Console.WriteLine(msg);

            DataTable read;
            KJCommon.CopyTxtToDataTable(out read, Path.Combine(dir, "table.txt"), ";", out msg);
            foreach (DataRow row in read.Rows)
            {
                Console.WriteLine(row[0] + " | " + row[1] + " | " + row[2]);
            }
            Console.WriteLine(msg);
        }
    }
}
