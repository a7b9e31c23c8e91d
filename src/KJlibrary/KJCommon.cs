using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Linq;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Data;

namespace KJlibrary
{
    /// <summary>
    /// Általános függvények
    /// </summary>
    public class KJCommon
    {

        /// <summary>
        /// Kitevőre emelés kettő alapon.
        /// </summary>
        /// <param name="exponent">A kitevő</param>
        /// <returns>A 2 param-dik hatványa integerként.</returns>
        public static int PowOf2(uint exponent)
        {
            // Starting at 1 makes exponent 0 return 1; exponent 10 gives 1024. From exponent 31 up
            // the result no longer fits in an int.
            int result = 1;

            for (int i = 0; i < exponent; i++)
                result = result * 2;

            return result;
        }

        /// <summary>
        /// DataTable tárolása TXT állományban
        /// </summary>
        /// <param name="dT">A tárolandó DataTable</param>
        /// <param name="subDirectory">Könyvtár elérési útja</param>
        /// <param name="fileName">Állomány neve</param>
        /// <param name="delimiter">Határoló szimbólum</param>
        /// <param name="append">FALSE: létező file felülírása
        ///                      TRUE: létező file hozzáfűzés</param>
        /// <param name="msg">Üzenet a tárolás eredményéről</param>
        /// <returns>Igaz: tárolás OK, Hamis: tárolási hiba volt</returns>
        public static bool SaveDataTableToTxt(DataTable dT, string subDirectory, string fileName, string delimiter, bool append, out string msg)
        {
            bool result = false;

            StringBuilder row = new StringBuilder();
            StringBuilder message = new StringBuilder("'" + fileName + "'");
            StreamWriter writer = null;
            try
            {
                if (!Directory.Exists(subDirectory))
                {
                    Directory.CreateDirectory(subDirectory);
                }

                // The two header lines are written only when the file starts here: appending to
                // a non-empty file adds the rows alone.
                FileInfo file = new FileInfo(subDirectory + "\\" + fileName);
                bool header = !append || !file.Exists || file.Length == 0;
                writer = new StreamWriter(file.FullName, append);
                foreach (DataColumn col in dT.Columns)
                {
                    row.Append(col.ColumnName + delimiter);
                }
                // Drops the trailing delimiter. With no columns and a non-empty delimiter this
                // throws, which ends up in msg and returns false.
                row.Remove(row.Length - delimiter.Length, delimiter.Length);
                if (header) writer.Write(row.ToString() + "\r\n");

                row.Remove(0, row.Length);
                foreach (DataColumn col in dT.Columns)
                {
                    // The second line holds full type names such as System.Double, which
                    // CopyTxtToDataTable turns back into column types with Type.GetType.
                    row.Append(col.DataType.ToString() + delimiter);
                }
                row.Remove(row.Length - delimiter.Length, delimiter.Length);
                if (header) writer.Write(row.ToString() + "\r\n");

                foreach (DataRow r in dT.Rows)
                {
                    row.Remove(0, row.Length);
                    foreach (DataColumn col in dT.Columns)
                    {
                        // Values are written with ToString under the current culture and read back
                        // with Convert under the current culture, so saving and loading should run
                        // under one culture.
                        row.Append(r[col].ToString() + delimiter);
                    }
                    row.Remove(row.Length - delimiter.Length, delimiter.Length);
                    writer.Write(row.ToString() + "\r\n");
                }
                writer.Close();
                // Set only after Close, so any failure while writing or closing leaves the result
                // false.
                result = true;
            }
            catch (Exception errMsg)
            {
                message.Append(" - HIBA: " + errMsg.ToString());
                if (writer != null) writer.Dispose();
            }

            if (result) message.Append(" - Tárolás sikeres");

            msg = message.ToString();
            return result;
        }

        /// <summary>
        /// Txt file tartalmának átmásolása egy DataTable-be
        /// </summary>
        /// <param name="dT">A cél DataTable</param>
        /// <param name="fileName">A txt file neve</param>
        /// <param name="delimiter">Határoló szimbólum</param>
        /// <param name="msg">Üzenet arról wh. hogyan zajlatt az átmásolás</param>
        /// <returns>Igaz: másolás OK, Hamis: másolási hiba</returns>
        public static bool CopyTxtToDataTable(out DataTable dT, string fileName, string delimiter, out string msg)
        {
            bool result = false;
            StringBuilder message = new StringBuilder("BEOLVASANDÓ FILE: " + fileName);

            // The out table is created before the file check, so the caller always gets a table,
            // empty when the file is missing.
            dT = new DataTable(fileName);
            if (File.Exists(fileName))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        // An empty file makes ReadLine return null, so the Split throws and the
                        // error path reports it.
                        string[] columnNames = reader.ReadLine().Split(new string[] { delimiter }, StringSplitOptions.None);
                        string[] typeNames = reader.ReadLine().Split(new string[] { delimiter }, StringSplitOptions.None);

                        for (int i = 0; i < columnNames.Length; i++)
                        {
                            dT.Columns.Add(columnNames[i], Type.GetType(typeNames[i]));
                        }

                        while (reader.Peek() >= 0)
                        {
                            string[] rowData = reader.ReadLine().Split(new string[] { delimiter }, StringSplitOptions.None);
                            object[] row = new object[dT.Columns.Count];
                            foreach (DataColumn c in dT.Columns)
                            {
                                // An empty field is a saved null; a string column keeps it as "".
                                if (rowData[c.Ordinal].Length == 0 && c.DataType != typeof(string)) row[c.Ordinal] = DBNull.Value;
                                else if (c.DataType == typeof(double)) row[c.Ordinal] = Convert.ToDouble(rowData[c.Ordinal]);
                                else if (c.DataType == typeof(DateTime)) row[c.Ordinal] = Convert.ToDateTime(rowData[c.Ordinal]);
                                else if (c.DataType == typeof(bool)) row[c.Ordinal] = Convert.ToBoolean(rowData[c.Ordinal]);
                                else row[c.Ordinal] = Convert.ChangeType(rowData[c.Ordinal], c.DataType);
                            }
                            dT.Rows.Add(row);
                        }
                    }
                    result = true;
                }
                catch (Exception errMsg)
                {
                    message.Append(" HIBA: " + errMsg.ToString());
                }
            }

            if (result)
                message.Append("\r\nTárolás sikeres");
            msg = message.ToString();
            return result;
        }

    }
}
