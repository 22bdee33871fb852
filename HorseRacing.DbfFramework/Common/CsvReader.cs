/*
 * Turns comma-separated text into a DataTable whose columns all hold strings. The text can come
 * from a file on disk or from an in-memory string. Both entry points split the input into lines
 * and pass them to the string-array overload, which takes column names from the first line and
 * builds one row from each later line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace HorseRacing.DbfFramework.Common
{
    public static class CsvReader
    {
        public const char Separator = ',';

        /// <summary>
        /// A missing file gives an empty table named "StringLocalization". The file is opened with
        /// FileShare.ReadWrite, so it can still be read while another process holds it open for
        /// writing. The table built from the lines has no name.
        /// </summary>
        public static DataTable DataSetGet(string filename)
        {
            var dt = new DataTable("StringLocalization");
            if (!File.Exists(filename))
            {
                return dt;
            }
            string[] lines;
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = new StreamReader(fileStream))
                {
                    var data_lines = new List<string>();
                    string line;
                    while ((line = reader.ReadLine()) != null) { data_lines.Add(line); }
                    lines = data_lines.ToArray();
                }
            }
            return DataSetGet(lines);
        }
        public static DataTable DataSetGetFromContent(string fileContent)
        {
            var dt = new DataTable("StringLocalization");
            if (string.IsNullOrEmpty(fileContent))
            {
                return dt;
            }
            // Only "\r\n" splits lines, so content with bare "\n" breaks arrives as one line.
            // Content ending in "\r\n" yields a final empty line, which becomes a row whose first
            // cell is an empty string.
            string[] lines = Regex.Split(fileContent, "\r\n");
            return DataSetGet(lines);
        }
        public static DataTable DataSetGet(string[] lines)
        {
            if (lines == null || lines.Length == 0)
            {
                return new DataTable();
            }
            // Header cells are trimmed to form column names, but data cells are not trimmed. A
            // repeated header name makes Columns.Add throw DuplicateNameException.
            var cells = lines[0].Split(Separator);
            int count = cells.GetLength(0);
            var dt = new DataTable();
            for (int i = 0; i < count; i++)
            {
                dt.Columns.Add(cells[i].Trim(), typeof(string));
            }
            for (int i = 1; i < lines.GetLength(0); i++)
            {
                cells = lines[i].Split(Separator);
                var dr = dt.NewRow();
                // Cells beyond the header count are dropped, and missing cells stay DBNull. For
                // example, header "a,b,c" with line "1,2" gives a=1, b=2 and c DBNull.
                for (int j = 0; j < count; j++)
                {
                    if (cells.Count() > j)
                        dr[j] = cells[j];
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
