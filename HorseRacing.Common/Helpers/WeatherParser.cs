/*
 * Loads a state's track calendar page in a WinForms WebBrowser, waits for it to finish, then
 * parses its HTML with HtmlAgilityPack into a DataTable of strings. The first row's header cells
 * name the columns, and each later row with data cells fills one table row by position. The
 * WebBrowser control needs a single-threaded apartment thread.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace HorseRacing.Common.Helpers
{
    public static class WeatherParser
    {
        public static DataTable GetData(string state)
        {
            var browser = new WebBrowser();
            browser.Navigate(string.Format("http://www.racingaustralia.horse/FreeFields/Calendar_Track.aspx?State={0}", state));
            browser.ScriptErrorsSuppressed = true;
            while (browser.ReadyState != WebBrowserReadyState.Complete)
            {
                // DoEvents pumps messages so the control can keep loading; without it ReadyState
                // would never change on this thread.
                Application.DoEvents();
            }

            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(browser.DocumentText);
            browser.Dispose();
            var table = document.DocumentNode
                .Descendants("table")
                .Where(d => d.Attributes.Contains("class") && d.Attributes["class"].Value == "race-fields")
                .First();

            var returnValue = new DataTable();
            foreach (var row in table.SelectNodes("tr"))
            {
                foreach (var cell in row.SelectNodes("th"))
                {
                    returnValue.Columns.Add(cell.InnerText, typeof(string));
                }
                break;
            }

            foreach (var row in table.SelectNodes("tr"))
            {
                // SelectNodes returns null when nothing matches, so the header row is skipped
                // here.
                if (row.SelectNodes("td") != null)
                {
                    var dataRow = returnValue.NewRow();
                    int index = 0;
                    foreach (var cell in row.SelectNodes("td"))
                    {
                        dataRow[index++] = cell.InnerText;
                    }
                    returnValue.Rows.Add(dataRow);
                }
            }

            return returnValue;
        }
    }
}
