/*
 * Builds a list of SortItems pairing each horse's name with the numeric value from the grid's
 * currently sorted column. IsNumericSortField decides whether that column counts as numeric at
 * all. TryParseSortValue turns the cell text into a decimal. CollectSortItems walks the grid rows,
 * skips scratched horses, and keeps only rows whose value parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Horse.Controls;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.Common;
using System.Globalization;

namespace Horse.Services
{
    public static class RaceDataService
    {
        /// <summary>
        /// Matching is case-insensitive through ToUpperInvariant but otherwise exact, so "CR " with
        /// a trailing space is a separate entry from "CR". A null or empty header returns false.
        /// </summary>
        public static bool IsNumericSortField(string headerText)
        {
            if (string.IsNullOrEmpty(headerText)) return false;
            switch (headerText.ToUpperInvariant())
            {
                case "TOTE": case "TN": case "BP": case "WGT": case "EARNINGS": case "API":
                case "DAYS": case "1LS": case "2LS": case "3LS": case "PEAK": case "BASE": case "BRT": case "PRT":
                case "RLEN": case "HCP": case "AAPD": case "AAPW": case "$R": case "WIN": case "PLC":
                case "CIS": case "BRR": case "PRR": case "BSR": case "PKR": case "LSR": case "MPR": case "HCR":
                case "WIN%": case "PLC%": case "DWP": case "DPP": case "TWP": case "TPP": case "GWP": case "GPP":
                case "L3ODDS": case "L2ODDS": case "LSODDS": case "BODDS": case "PODDS": case "MP":
                case "MYCALC": case "CR": case "GAP": case "GAPDIFF": case "GAPPROP": case "AVBASE":
                case "TRT": case "$": case "PRZWON": case "POS": case "MARG": case "SECT": case "SP": case "OP":
                case "CNS1": case "CNS2": case "CNS3": case "CNS4": case "CNS5": case "CNS6": case "CNS7": case "CNS8": case "CNS9": case "CNS10":
                case "SPR": case "SPDIV": case "CR ": case "CR+": case "MR": case "MR+": case "RS": case "CJTR":
                case "UBET": case "CP":
                    return true;
                default: return false;
            }
        }

        public static bool TryParseSortValue(object cellValue, out decimal value)
        {
            value = 0;
            if (cellValue == null) return false;
            // All leading '$' and all trailing 'K' or 'k' characters are stripped. The suffix is
            // removed, not applied: "$12K" becomes "12" and parses as 12.
            var cleaned = cellValue.ToString().TrimStart('$').TrimEnd('K', 'k');
            // NumberStyles.Any under the invariant culture accepts group separators, signs and
            // parentheses, so "1,250" gives 1250. On failure value is 0 and the method returns
            // false.
            return decimal.TryParse(cleaned,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out value);
        }
        
        public static List<SortItem> CollectSortItems(DataGridView dgv)
        {
            var sortItems = new List<SortItem>();
            // A null grid, or a grid with no sorted column, gives an empty list.
            if (dgv == null || dgv.SortedColumn == null) return sortItems;

            var sortedProp = dgv.SortedColumn.DataPropertyName;
            var headerText = dgv.SortedColumn.HeaderText;
            // If the sorted column's header is not one of the numeric fields, the result is an
            // empty list.
            if (!IsNumericSortField(headerText)) return sortItems;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Rows whose scratching value is above zero are left out.
                if (GridColoringService.GetScratching(row) > 0) continue;

                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value == null) continue;

                    // Cells in the Horse column are never treated as the sorted value.
                    if (string.Compare(cell.OwningColumn.DataPropertyName, "Horse", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        continue;
                    }
                    if (cell.OwningColumn.DataPropertyName == sortedProp)
                    {
                        var item = new SortItem();
                        // Second pass over the same row to find the horse name. If no Horse cell
                        // has a value, Name keeps SortItem's default.
                        foreach (DataGridViewCell horseCell in row.Cells)
                        {
                            if (horseCell.Value != null && string.Compare(horseCell.OwningColumn.DataPropertyName, "Horse", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                            {
                                item.Name = horseCell.Value.ToString();
                                break;
                            }
                        }
                        // A row whose sorted cell does not parse is dropped. The break after it
                        // ends the search for that row whether or not parsing succeeded.
                        if (TryParseSortValue(cell.Value, out var parsed))
                        {
                            item.Value = parsed;
                            sortItems.Add(item);
                        }
                        break;
                    }
                }
            }

            return sortItems;
        }
    }
}
