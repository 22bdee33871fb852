/*
 * Reads fixed-width text tables whose first line is a header. Column positions are taken from
 * where the requested names appear in that header, and every later line is cut at those positions
 * into a DataTable of string columns. GetColumns finds where each name starts, and GetEndIndex
 * stretches each column over the spaces that follow it, up to the next header text.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

#endregion

namespace HorseRacing.DbfFramework.Common
{
    /// <summary>
    /// Character span of one header column. StartIndex is inclusive and EndIndex exclusive; both
    /// are used as the substring bounds for every data line.
    /// </summary>
    public class TextColumn
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public string Value { get; set; }
    }
    public static class TextReader
    {
        public const char Separator = ',';

        /// <summary>
        /// A missing file gives an empty table named "StringLocalization" with no columns. The
        /// array overload's table has no name.
        /// </summary>
        public static DataTable DataSetGet(string filename, List<string> columnNames)
        {
            DataTable dt = new DataTable("StringLocalization");

            if (!File.Exists(filename))
            {
                return dt;
            }
            return DataSetGet(File.ReadAllLines(filename), columnNames);
        }

        /// <summary>
        /// Returns the index of the first non-space character after the name, or the line length if
        /// none follows. For the header "Name  Age" with "Name" at 0, scanning starts at 4; indexes
        /// 4 and 5 are spaces and 6 is 'A', so the column spans 0 to 5.
        /// </summary>
        private static int GetEndIndex(string name, string line, int startIndex)
        {
            // A name reaching past the line end gets the line length as its end, which keeps the
            // scan loop inside the string.
            if (startIndex > line.Length || startIndex + name.Length > line.Length)
                return line.Length;

            for (int iLetter = name.Length + startIndex; iLetter < line.Length; iLetter++)
            {
                if (line[iLetter] != ' ')
                    return iLetter;
            }
            return line.Length;
        }

        private static List<TextColumn> GetColumns(List<string> names, string line)
        {
            List<TextColumn> columns= new List<TextColumn>();
            foreach (var name in names)
            {
                // Contains is case-sensitive but IndexOf ignores case. Columns follow the order of
                // names; names not found whole, with a space or the line end on each side, are skipped.
                if (line.Contains(name))
                {
                    
                    var startindex = line.IndexOf(name, StringComparison.InvariantCultureIgnoreCase);
                    // Skips matches that sit inside a longer word, such as "Age" within "Ages",
                    // and stops at the first match bounded by spaces or the line ends.
                    while (startindex > -1 && (startindex > 0 && line[startindex - 1] != ' '
                        || startindex + name.Length < line.Length && line[startindex + name.Length] != ' '))
                    {
                        startindex = line.IndexOf(name, startindex + 1, StringComparison.InvariantCultureIgnoreCase);
                    }
                    if (startindex > -1)
                        columns.Add(new TextColumn() { Value = name, StartIndex = startindex , EndIndex = GetEndIndex(name, line, startindex)});
                }

            }
            return columns;
        }

        /// <summary>
        /// The header is lines[0]; an empty array gives no columns and no rows. Every later line
        /// becomes a row, so a blank line adds a row of DBNull cells. If the same name is found
        /// twice, adding its second column throws DuplicateNameException.
        /// </summary>
        public static DataTable DataSetGet(string[] lines, List<string> names)
        {
            List<TextColumn> columns = GetColumns(names, lines.Length > 0 ? lines[0] : string.Empty);

            DataTable dt = new DataTable();

            for (int iColumn = 0; iColumn < columns.Count; iColumn++)
            {
                dt.Columns.Add(columns[iColumn].Value.Trim(), typeof (string));
            }

            for (int iLine = 1; iLine < lines.GetLength(0); iLine++)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < columns.Count; i++)
                {
                    // A cell past the end of a shorter line stays DBNull; one the line end cuts short is clipped.
                    if (columns[i].StartIndex >= lines[iLine].Length)
                        continue;

                    dr[i] = lines[iLine].Substring(columns[i].StartIndex, Math.Min(columns[i].EndIndex, lines[iLine].Length) - columns[i].StartIndex).Trim();
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
