using System.Data;
using System.Linq;
using HtmlAgilityPack;

namespace HorseRacing.DbfFramework.Common
{
    /// <summary>
    /// Reads a rate .HTM file: its first table holds the jockeys and its second the trainers. The
    /// first row of each table gives the column names, and each later row one record.
    /// </summary>
    public static class HtmlReader
    {
        public static DataTable DataSetGet(string path, out DataTable trainerTable)
        {
            var document = new HtmlDocument();
            document.Load(path);
            var tables = document.DocumentNode.Descendants("table").Select(ReadTable).ToList();
            trainerTable = tables.Count > 1 ? tables[1] : new DataTable();
            return tables.Count > 0 ? tables[0] : new DataTable();
        }

        private static DataTable ReadTable(HtmlNode table)
        {
            var result = new DataTable();
            var rows = table.Descendants("tr").ToList();
            if (rows.Count == 0) return result;
            foreach (var cell in rows[0].Elements("th").Concat(rows[0].Elements("td")))
            {
                result.Columns.Add(HtmlEntity.DeEntitize(cell.InnerText).Trim(), typeof(string));
            }
            foreach (var row in rows.Skip(1))
            {
                var cells = row.Elements("td").Select(cell => HtmlEntity.DeEntitize(cell.InnerText).Trim()).Take(result.Columns.Count).ToArray();
                result.Rows.Add(cells);
            }
            return result;
        }
    }
}
