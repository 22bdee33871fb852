/*
 * Colors WinForms DataGridView rows and cells for a horse-racing form grid. It greys out and
 * strikes through scratched runners, puts an image on highlighted horses, bands numeric columns by
 * rank, and tints finishing positions and the jockey, trainer, stable and race-flag cells.
 * ColorGrid and ColorGridSimple are the per-row entry points for a RowPostPaint handler and run
 * the cell routines in turn, each of which first asks GetScratching whether the row is scratched.
 * Two static caches keyed by the grid's hash code hold the header-to-index map and the sorted
 * distinct values of each ranked column. Both are filled on first use and kept until
 * InvalidateCache removes them, so callers must invalidate after rows, values or columns change.
 */
using Horse.Controls;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Horse.Services
{
    // Centralizes DataGridView cell-coloring logic
    public static class GridColoringService
    {
        // Grid caches for ranking colors and column lookups
        private static readonly Dictionary<int, Dictionary<int, List<double>>> _rankingCache = new Dictionary<int, Dictionary<int, List<double>>>();
        /// <summary>
        /// The outer key is the grid's hash code. The inner map takes a header text, compared
        /// ignoring case, to the index of the first column with that header. The ranking cache
        /// above nests column index to sorted distinct values under the same outer key.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, int>> _columnIndexCache = new Dictionary<int, Dictionary<string, int>>();

        /// <summary>
        /// Drops both cached entries for this grid, so the next lookup rebuilds the column map and
        /// every column's ranking from the current rows. Until this is called after the rows, their
        /// values or the columns change, stale rankings keep being used for banding.
        /// </summary>
        public static void InvalidateCache(DataGridView dgv)
        {
            int hash = dgv.GetHashCode();
            _rankingCache.Remove(hash);
            _columnIndexCache.Remove(hash);
        }

        private static Dictionary<string, int> GetColumnIndexMap(DataGridView dgv)
        {
            int hash = dgv.GetHashCode();
            // A cached map is returned as is, so columns added or renamed later are not seen until
            // InvalidateCache runs.
            if (_columnIndexCache.TryGetValue(hash, out var map)) return map;

            map = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                string name = col.HeaderText;
                // When headers are duplicated the lowest-index column wins, and later columns with
                // that header cannot be reached through FindColumnIndex.
                if (!map.ContainsKey(name))
                {
                    map[name] = col.Index;
                }
            }
            _columnIndexCache[hash] = map;
            return map;
        }

        /// <summary>
        /// Builds, once per grid and column, the list of distinct numeric values that
        /// GetColorByColumn ranks against. Rows that GetScratching counts as scratched are left
        /// out, as are cells with null or unparsable text, so they never take a rank.
        /// </summary>
        private static List<double> GetCachedRankings(DataGridView dgv, int columnIndex)
        {
            int hash = dgv.GetHashCode();
            if (!_rankingCache.TryGetValue(hash, out var gridCache))
            {
                gridCache = new Dictionary<int, List<double>>();
                _rankingCache[hash] = gridCache;
            }

            if (gridCache.TryGetValue(columnIndex, out var cachedList)) return cachedList;

            HashSet<double> set = new HashSet<double>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (GetScratching(row) > 0) continue;

                DataGridViewCell cell = row.Cells[columnIndex];
                if (cell.Value == null) continue;

                // Trim removes k, K, $ and F from both ends, so "$12.5k" becomes "12.5" and "45F"
                // becomes "45". The parse then uses the current culture.
                string val = cell.Value.ToString().Trim(new[] { 'k', 'K', '$', 'F' });
                if (double.TryParse(val, out double d))
                {
                    // The set keeps one entry per distinct value, so tied runners share one rank
                    // position: the values 5, 3, 5, 8 give three entries.
                    set.Add(d);
                }
            }

            // The header sets the direction. false sorts descending so the largest value is rank
            // 0, and true sorts ascending so the smallest is rank 0. For example, 5, 3, 8 become
            // 8, 5, 3 or 3, 5, 8.
            bool? isAscending = SortByAscending(dgv.Columns[columnIndex].HeaderText);
            List<double> sortedList = set.ToList();
            
            if (isAscending.HasValue && !isAscending.Value)
            {
                sortedList.Sort((a, b) => b.CompareTo(a));
            }
            else if (isAscending.HasValue)
            {
                sortedList.Sort();
            }
            else
            {
                // Headers that SortByAscending does not know get an empty list, which
                // GetColorByColumn turns into no band.
                sortedList = new List<double>();
            }

            // The list is cached even when empty, so the column is not rescanned on later paints.
            gridCache[columnIndex] = sortedList;
            return sortedList;
        }

        /// <summary>
        /// Returns -1 when no header matches, ignoring case. Callers test for a non-negative index
        /// before touching row.Cells.
        /// </summary>
        private static int FindColumnIndex(DataGridView dgv, string headerText)
        {
            var map = GetColumnIndexMap(dgv);
            return map.TryGetValue(headerText, out int index) ? index : -1;
        }

        /// <summary>
        /// Paints every scratched row light grey with grey text, in both the row default style and
        /// each cell's own style, because a cell style set earlier would otherwise override the row
        /// default. Selection colors get the same pair, so selecting a scratched row does not
        /// change its look. Afterwards it runs the black-book pass over all rows.
        /// </summary>
        public static void ShowScratchingCell(DataGridView dgv)
        {
            Color back = Color.FromArgb(230, 230, 230);
            Color fore = Color.Gray;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (GetScratching(row) > 0)
                {
                    row.DefaultCellStyle.BackColor = back;
                    row.DefaultCellStyle.ForeColor = fore;
                    row.DefaultCellStyle.SelectionBackColor = back;
                    row.DefaultCellStyle.SelectionForeColor = fore;
                    // Only a row with no font of its own gets a regular copy of the grid font; an
                    // existing row font is kept.
                    if (row.DefaultCellStyle.Font == null) row.DefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Regular);

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.BackColor = back;
                        cell.Style.ForeColor = fore;
                        cell.Style.SelectionBackColor = back;
                        cell.Style.SelectionForeColor = fore;
                    }
                }
            }

            ShowBlackBook(dgv);
        }

        /// <summary>
        /// For rows flagged by GetHighlight, puts the blackbook image on the cell of the column
        /// headed exactly "Horse", matched case-sensitively.
        /// </summary>
        private static void ShowBlackBook(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (GetHighlight(row))
                {
                    for (int c = 0; c < row.Cells.Count; c++)
                    {
                        // A TextAndImageColumn's cell takes the image in place.
                        if (row.Cells[c].OwningColumn.HeaderText == "Horse" && row.Cells[c] is TextAndImageCell imageCell)
                        {
                            imageCell.Image = Properties.Resources.blackbook;
                        }
                        else if (row.Cells[c].OwningColumn.HeaderText == "Horse")
                        {
                            // A cell of any other type is replaced. A new TextAndImageCell takes
                            // the old value as a string plus the image, and is assigned into the
                            // row in place of the original.
                            string value = row.Cells[c].Value.ToString();
                            TextAndImageCell cell = new TextAndImageCell();
                            cell.Value = value;
                            cell.Image = Properties.Resources.blackbook;
                            row.Cells[c] = cell;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the runner's scratching number, or 0 when the runner is not scratched. Columns
        /// are matched by DataPropertyName, not header text, ignoring case. A positive integer in
        /// the Scratching column is returned as is; otherwise a Jockey value of "Scratched" in any
        /// case gives 1. For example, Scratching "2" returns 2, Scratching "" with Jockey
        /// "SCRATCHED" returns 1, and "0" with any other jockey returns 0.
        /// </summary>
        public static int GetScratching(DataGridViewRow row)
        {
            // Check "Scratching" column first
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.OwningColumn != null && string.Equals(cell.OwningColumn.DataPropertyName, "Scratching", StringComparison.OrdinalIgnoreCase))
                {
                    if (cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
                    {
                        // A failed parse leaves value at 0, which falls through to the Jockey
                        // check.
                        int.TryParse(cell.Value.ToString(), out int value);
                        if (value > 0) return value;
                    }
                    // Only the first column bound to Scratching is examined, whatever its value.
                    break;
                }
            }

            // Check "Jockey" column for "Scratched" text
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.OwningColumn != null && string.Equals(cell.OwningColumn.DataPropertyName, "Jockey", StringComparison.OrdinalIgnoreCase))
                {
                    if (cell.Value != null && string.Equals(cell.Value.ToString(), "Scratched", StringComparison.OrdinalIgnoreCase))
                    {
                        return 1;
                    }
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// The highlight flag is read from the cell at fixed index 3, not by header, so it depends
        /// on column order. bool.TryParse accepts "True" or "false" in any case; anything else,
        /// including null or empty, gives false.
        /// </summary>
        private static bool GetHighlight(DataGridViewRow row)
        {
            if (row.Cells[3].Value != null && !string.IsNullOrEmpty(row.Cells[3].Value.ToString()))
            {
                bool.TryParse(row.Cells[3].Value.ToString(), out bool value);
                return value;
            }
            return false;
        }

        /// <summary>
        /// During post-paint, draws a 2-pixel DimGray line through the vertical middle of a
        /// scratched row and leaves other rows alone. The line starts at the row's left edge and
        /// runs for the summed width of visible cells, so hidden columns do not lengthen it.
        /// </summary>
        public static void CrossLine(DataGridViewRow row, DataGridViewRowPostPaintEventArgs e)
        {
            if (GetScratching(row) > 0)
            {
                int totalWidth = 0;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible) totalWidth += cell.Size.Width;
                }

                // Example: RowBounds Top 40 and Bottom 62 give y = 40 + 22 / 2 = 51. Integer
                // division rounds an odd height down.
                int y = e.RowBounds.Top + (e.RowBounds.Bottom - e.RowBounds.Top) / 2;
                int xStart = e.RowBounds.Left;
                int xEnd = xStart + totalWidth;

                // The pen is disposed after each draw, since this runs on every row paint.
                using (Pen p = new Pen(Color.DimGray, 2))
                {
                    e.Graphics.DrawLine(p, xStart, y, xEnd, y);
                }
            }
        }

        /// <summary>
        /// Only the first cell whose header is FP is colored.
        /// </summary>
        public static void MakeFinColor(DataGridViewRow row)
        {
            DataGridViewCell finCell = null;
            foreach (DataGridViewCell cell in row.Cells)
            {
                // The finishing-position column is found by header "FP", ignoring case. Back
                // colors and white text are set only for positions 1 to 4.
                if (string.Compare(cell.OwningColumn.HeaderText, "FP", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    finCell = cell;
                    break;
                }
            }

            // Grids without an FP column are left untouched.
            if (finCell == null) return;

            // Values that do not parse as integers, and positions outside 1 to 4, keep whatever
            // style the cell already has; this method clears nothing.
            if (finCell.Value != null && int.TryParse(finCell.Value.ToString(), out int fin))
            {
                if (fin >= 1 && fin <= 4) finCell.Style.ForeColor = Color.White;
                switch (fin)
                {
                    case 1: finCell.Style.BackColor = Color.DarkBlue; break;
                    case 2: finCell.Style.BackColor = Color.Blue; break;
                    case 3: finCell.Style.BackColor = Color.DeepSkyBlue; break;
                    case 4: finCell.Style.BackColor = Color.LightBlue; break;
                }
            }
        }

        /// <summary>
        /// Tells which columns are ranked and in which direction. false means higher values rank
        /// first, true means lower values rank first, and null means the column is not ranked and
        /// gets no band. Apart from the CNS test, headers must match exactly, including case and
        /// trailing spaces.
        /// </summary>
        public static bool? SortByAscending(string columnName)
        {
            // Any header containing CNS, case-sensitive, ranks descending before the switch is
            // consulted.
            if (columnName.Contains("CNS")) return false;

            switch (columnName)
            {
                case "1LS":
                case "2LS":
                case "3LS":
                case "PEAK":
                case "BASE":
                case "BRT":
                case "PRT":
                case "HCP":
                case "Ubet":
                case "MYCALC":
                case "AvBase":
                case "TRT":
                case "API":
                case "$":
                case "WIN%":
                case "PLC%":
                case "DWP":
                case "DPP":
                case "TWP":
                case "TPP":
                case "GWP":
                case "GPP":
                case "RS":
                // "CR " with one trailing space ranks descending, while "CR  " with two spaces
                // ranks ascending, so they are treated as different columns.
                case "CR ":
                case "CR+":
                case "CR":
                case "MR":
                case "MR+":
                case "AAPD":
                case "AAPW":
                    return false;

                case "CJTR":
                case "CR  ":
                case "RLEN":
                case "Pos":
                case "Marg":
                case "Sect":
                case "SP":
                case "$R":
                case "WIN":
                case "PLC":
                case "CIS":
                case "BRR":
                case "PRR":
                case "BSR":
                case "PKR":
                case "LSR":
                case "MPR":
                case "HCR":
                case "RP":
                case "SPR":
                case "L3ODDS":
                case "L2ODDS":
                case "LSODDS":
                case "BODDS":
                case "PODDS":
                case "MP":
                case "OP":
                case "CP":
                case "SPDIV":
                case "3mJR":
                case "3mTR":
                case "Jockey Rating":
                case "Trainer Rating":
                case "2YO":
                case "3YO":
                case "4YO+":
                case "1st UP":
                case "2nd UP":
                case "3rd UP":
                case "4th UP+":
                case "HT":
                case "NHT":
                case "FILLY":
                case "COLT":
                case "GELDING":
                case "HORSE":
                case "MARE":
                case "0-1150":
                case "1151-1250":
                case "1251-1450":
                case "1451-1700":
                case "1701-2300":
                case "2301-9999":
                // The trailing-space headers are the jockey-tab counterparts of the headers above
                // them, matching how GetJockeyTrainerRateViewMode maps them.
                case "2YO ":
                case "3YO ":
                case "4YO+ ":
                case "1st UP ":
                case "2nd UP ":
                case "3rd UP ":
                case "4th UP+ ":
                case "HT ":
                case "NHT ":
                case "FILLY ":
                case "COLT ":
                case "GELDING ":
                case "HORSE ":
                case "MARE ":
                case "0-1150 ":
                case "1151-1250 ":
                case "1251-1450 ":
                case "1451-1700 ":
                case "1701-2300 ":
                case "2301-9999 ":
                case "OTR":
                case "OJR":
                    return true;

                // Also reached for "Horse" and for any other casing of the listed headers.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Bands a value by its position in the column's cached ranking. Positions 0 to 2 get
        /// #A9DAA3, 3 to 6 get #EEE588, and 7 or later get #E37963; only position 0 gets white
        /// text. A white background with black text means no band, and ColorCell then skips the
        /// cell.
        /// </summary>
        public static Color GetColorByColumn(DataGridView dgv, int columnIndex, double value, out Color fontColor)
        {
            List<double> list = GetCachedRankings(dgv, columnIndex);

            if (list.Count == 0)
            {
                fontColor = Color.Black;
                return Color.White;
            }

            // A column whose only distinct value is 0 is treated as unranked.
            if (list.Count == 1 && list[0] == 0)
            {
                fontColor = Color.Black;
                return Color.White;
            }

            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                // Values match within 0.0001, so text that parses to the same number as a ranked
                // value lands on its rank.
                if (Math.Abs(list[i] - value) < 0.0001)
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
            {
                // A value missing from the ranking, such as one from a row added after the cache
                // was built, is put in the last position.
                index = list.Count - 1;
            }

            fontColor = (index == 0) ? Color.White : Color.Black;

            // Worked example: with the descending list 9, 8, 7, 6, 5, 4, 3, 2, the value 9 is
            // position 0 (#A9DAA3 with white text), 6 is position 3 (#EEE588), and 2 is position 7
            // (#E37963).
            if (index < 3) return ColorTranslator.FromHtml("#A9DAA3");
            if (index < 7) return ColorTranslator.FromHtml("#EEE588");
            return ColorTranslator.FromHtml("#E37963");
        }

        /// <summary>
        /// Marks race-flag cells. TC, MET, TAT and FAV get #A9DAA3 when their text is "Y" in any
        /// case, $DIFF when it parses to a negative number, and SAT only when both MET and SAT are
        /// "Y". Columns are found by header through the cached map, so a missing column leaves its
        /// cell null and its test is skipped. This method never clears a color it set.
        /// </summary>
        public static void ColorRaceColumns(DataGridViewRow row)
        {
            DataGridViewCell tcCell = null;
            DataGridViewCell diffCell = null;
            DataGridViewCell metCell = null;
            DataGridViewCell satCell = null;
            DataGridViewCell tatCell = null;
            DataGridViewCell favCell = null;

            DataGridView dgv = row.DataGridView;
            int tcIdx = FindColumnIndex(dgv, "TC");
            int diffIdx = FindColumnIndex(dgv, "$DIFF");
            int metIdx = FindColumnIndex(dgv, "MET");
            int satIdx = FindColumnIndex(dgv, "SAT");
            int tatIdx = FindColumnIndex(dgv, "TAT");
            int favIdx = FindColumnIndex(dgv, "FAV");

            string tcValue = string.Empty;
            string diffValue = string.Empty;
            string metValue = string.Empty;
            string satValue = string.Empty;
            string tatValue = string.Empty;
            string favValue = string.Empty;

            if (tcIdx >= 0) { tcCell = row.Cells[tcIdx]; if (tcCell.Value != null) tcValue = tcCell.Value.ToString(); }
            if (diffIdx >= 0) { diffCell = row.Cells[diffIdx]; if (diffCell.Value != null) diffValue = diffCell.Value.ToString(); }
            if (metIdx >= 0) { metCell = row.Cells[metIdx]; if (metCell.Value != null) metValue = metCell.Value.ToString(); }
            if (satIdx >= 0) { satCell = row.Cells[satIdx]; if (satCell.Value != null) satValue = satCell.Value.ToString(); }
            if (tatIdx >= 0) { tatCell = row.Cells[tatIdx]; if (tatCell.Value != null) tatValue = tatCell.Value.ToString(); }
            if (favIdx >= 0) { favCell = row.Cells[favIdx]; if (favCell.Value != null) favValue = favCell.Value.ToString(); }

            if (tcCell != null && string.Compare(tcValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                tcCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
            }

            double diff = 0;
            // A null or unparsable $DIFF fails the parse and is not colored, and zero is not
            // colored either.
            if (diffCell != null && double.TryParse(diffValue, out diff))
            {
                if (diff < 0)
                {
                    diffCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
                }
            }

            if (metCell != null && string.Compare(metValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                metCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
            }

            if (satCell != null && string.Compare(metValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0 &&
                string.Compare(satValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                satCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
            }

            if (tatCell != null && string.Compare(tatValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                tatCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
            }

            if (favCell != null && string.Compare(favValue, "Y", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                favCell.Style.BackColor = ColorTranslator.FromHtml("#A9DAA3");
            }
        }

        /// <summary>
        /// Tints jockey, trainer, stable and horse cells #77DD77 from rate statistics and the MM
        /// column, and may switch the horse and MM text to white. A jockey passes on either of two
        /// tests: the RatesLoader table (SR over 20 and more than 30 bets) or the MeetingLoader
        /// rate in Jockey mode (SR over 17 and more than 20 bets). Names go through
        /// NameConverter.ConvertName before lookup.
        /// </summary>
        public static void ColorJockeyTrainer(DataGridViewRow row, string selectedTrack, Guid selectedMeetingId, int selectedRaceNumber)
        {
            DataGridView dgv = row.DataGridView;
            int jockeyIdx = FindColumnIndex(dgv, "Jockey");
            int stablesIdx = FindColumnIndex(dgv, "Stables");
            int trainerIdx = FindColumnIndex(dgv, "Trainer");
            int horseIdx = FindColumnIndex(dgv, "Horse");
            int mmIdx = FindColumnIndex(dgv, "MM");

            // Stat Cache highlights
            if (jockeyIdx >= 0)
            {
                DataGridViewCell jockeyCell = row.Cells[jockeyIdx];
                if (jockeyCell.Value != null)
                {
                    string jockey = NameConverter.ConvertName(jockeyCell.Value.ToString());
                    // ContainsKey guards the lookup, so an unknown jockey gives null instead of
                    // throwing.
                    JockeyTrainerRate rate = RatesLoader.Instance.JockeyRates.ContainsKey(jockey) ? RatesLoader.Instance.JockeyRates[jockey] : null;
                    if (rate != null && rate.SR > 20 && rate.Bets > 30)
                    {
                        jockeyCell.Style.BackColor = ColorTranslator.FromHtml("#77DD77");
                    }
                }
            }

            if (jockeyIdx >= 0)
            {
                // This read matches the header "Jockey" exactly and case-sensitively, unlike the
                // case-insensitive index lookup, and yields an empty string when no value is
                // found.
                string jockey = NameConverter.ConvertName(FindValueByColumnName(row, "Jockey"));
                JockeyTrainerRate rate = MeetingLoader.Instance.GetJockeyTrainerRate(GetJockeyTrainerRateViewMode("Jockey"), jockey);
                if (rate != null && rate.SR > 17 && rate.Bets > 20)
                {
                    row.Cells[jockeyIdx].Style.BackColor = ColorTranslator.FromHtml("#77DD77");
                }
            }

            if (stablesIdx >= 0)
            {
                DataGridViewCell stablesCell = row.Cells[stablesIdx];
                // Stables is marked when it equals the selected track, ignoring case.
                if (stablesCell.Value != null && string.Compare(stablesCell.Value.ToString(), selectedTrack, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    stablesCell.Style.BackColor = ColorTranslator.FromHtml("#77DD77");
                }
            }

            if (trainerIdx >= 0)
            {
                DataGridViewCell trainerCell = row.Cells[trainerIdx];
                string trainer = NameConverter.ConvertName(FindValueByColumnName(row, "Trainer"));
                JockeyTrainerRate rate = MeetingLoader.Instance.GetJockeyTrainerRate(GetJockeyTrainerRateViewMode("Trainer"), trainer);
                if (rate != null && rate.SR > 17 && rate.Bets > 20)
                {
                    trainerCell.Style.BackColor = ColorTranslator.FromHtml("#77DD77");
                }
            }

            // A negative MM marks both the horse and MM cells. Zero, positive or unparsable values
            // leave them alone.
            if (horseIdx >= 0 && mmIdx >= 0)
            {
                DataGridViewCell horseCell = row.Cells[horseIdx];
                DataGridViewCell mmCell = row.Cells[mmIdx];
                string mmValue = mmCell.Value != null ? mmCell.Value.ToString() : string.Empty;
                if (double.TryParse(mmValue, out double mmDbl) && mmDbl < 0)
                {
                    horseCell.Style.BackColor = ColorTranslator.FromHtml("#77DD77");
                    mmCell.Style.BackColor = ColorTranslator.FromHtml("#77DD77");

                    List<HorseRacing.BusinessEntities.TBInfo> tbInfos = MeetingLoader.Instance.GetTBInfos(selectedMeetingId, selectedRaceNumber);
                    // If the race's TB list is empty or every MM in it is 0, the white-text step
                    // is skipped.
                    bool allZero = true;
                    foreach (var tb in tbInfos)
                    {
                        if (tb.MM != 0) allZero = false;
                    }

                    if (!allZero)
                    {
                        bool strongerExists = false;
                        string horseName = horseCell.Value != null ? horseCell.Value.ToString() : string.Empty;
                        foreach (var item in tbInfos)
                        {
                            if (string.Compare(item.Horse, horseName, true, System.Globalization.CultureInfo.InvariantCulture) == 0) continue;
                            // Another horse counts as stronger when its MM is lower than this
                            // one's and its TB2W is below 13. The horse itself is skipped by name,
                            // ignoring case.
                            if (item.MM < mmDbl && item.TB2W < 13)
                            {
                                strongerExists = true;
                                break;
                            }
                        }

                        // Example: this horse has MM -3 and the others have -1 and 2, so none is
                        // lower. If its own entry has TB1W 4 and TB2W 7 (different, and 7 < 13),
                        // both of its cells get white text.
                        if (!strongerExists)
                        {
                            HorseRacing.BusinessEntities.TBInfo desiredItem = tbInfos.FirstOrDefault(item => string.Compare(item.Horse, horseName, true, System.Globalization.CultureInfo.InvariantCulture) == 0);
                            if (desiredItem != null && desiredItem.TB1W != desiredItem.TB2W && desiredItem.TB2W < 13)
                            {
                                if (horseCell.Style.BackColor != Color.White) horseCell.Style.ForeColor = Color.White;
                                if (mmCell.Style.BackColor != Color.White) mmCell.Style.ForeColor = Color.White;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies rank bands to every ranked cell of one row. Scratched rows are skipped whole.
        /// </summary>
        public static void ColorCell(DataGridView dgv, int rowIndex)
        {
            if (GetScratching(dgv.Rows[rowIndex]) > 0) return;

            foreach (DataGridViewCell dgvCell in dgv.Rows[rowIndex].Cells)
            {
                // Only columns that SortByAscending knows are considered, and only cells with
                // non-null values.
                if (SortByAscending(dgvCell.OwningColumn.HeaderText).HasValue && dgvCell.Value != null)
                {
                    // A trailing K or k, and a $ or F at either end, are stripped before parsing,
                    // so "$3.2K" is looked up as 3.2.
                    string sValue = dgvCell.Value.ToString()
                        .TrimEnd(new[] { 'K' })
                        .TrimEnd(new[] { 'k' })
                        .Trim(new[] { '$' })
                        .Trim(new[] { 'F' });

                    // Text that does not parse, such as a dash, is left unbanded as in the ranking.
                    if (double.TryParse(sValue, out double value))
                    {
                        Color backColor = GetColorByColumn(dgv, dgvCell.ColumnIndex, value, out Color foreColor);
                        // When there is no band, the cell's existing style is kept rather than
                        // painted white.
                        if (backColor != Color.White)
                        {
                            dgvCell.Style.BackColor = backColor;
                            dgvCell.Style.ForeColor = foreColor;
                        }
                    }
                }
            }
        }

        // Main grid coloring
        public static void ColorGrid(DataGridView dgv, DataGridViewRowPostPaintEventArgs e, string selectedTrack, Guid selectedMeetingId, int selectedRaceNumber)
        {
            // Full per-row coloring for a RowPostPaint handler, driven by e.RowIndex;
            // selectedTrack, the meeting id and the race number feed ColorJockeyTrainer. A
            // scratched row gets only its strike line. Any other row runs ranking bands, finishing
            // position, jockey and trainer marks, then race flags.
            if (GetScratching(dgv.Rows[e.RowIndex]) > 0)
            {
                CrossLine(dgv.Rows[e.RowIndex], e);
            }
            else
            {
                ColorCell(dgv, e.RowIndex);
                CrossLine(dgv.Rows[e.RowIndex], e);
                MakeFinColor(dgv.Rows[e.RowIndex]);
                ColorJockeyTrainer(dgv.Rows[e.RowIndex], selectedTrack, selectedMeetingId, selectedRaceNumber);
                ColorRaceColumns(dgv.Rows[e.RowIndex]);
            }
        }

        // Simple grid coloring
        public static void ColorGridSimple(DataGridView dgv, DataGridViewRowPostPaintEventArgs e)
        {
            // Same as ColorGrid without the jockey, trainer and race-flag coloring, so no track or
            // meeting context is needed.
            if (GetScratching(dgv.Rows[e.RowIndex]) > 0)
            {
                CrossLine(dgv.Rows[e.RowIndex], e);
            }
            else
            {
                ColorCell(dgv, e.RowIndex);
                CrossLine(dgv.Rows[e.RowIndex], e);
                MakeFinColor(dgv.Rows[e.RowIndex]);
            }
        }

        // DataGridViewRow helpers
        public static string FindValueByColumnName(DataGridViewRow row, string columnName)
        {
            // Matches header text exactly and case-sensitively. A matching cell with a null value
            // is passed over and later cells with the same header are tried. Returns an empty
            // string when none is found.
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.OwningColumn.HeaderText == columnName && cell.Value != null)
                {
                    return cell.Value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first cell whose header equals columnName exactly and case-sensitively, or
        /// null when there is none.
        /// </summary>
        private static DataGridViewCell FindCellByColumnName(DataGridViewRow row, string columnName)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.OwningColumn.HeaderText == columnName)
                {
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// Headers without a trailing space map to the trainer modes (the Trainer tab) and headers
        /// with one to the jockey modes (the Jockey tab). Any header not listed
        /// returns None.
        /// </summary>
        public static JockeyTrainerRateViewMode GetJockeyTrainerRateViewMode(string headerText)
        {
            // Headers are matched exactly and case-sensitively. "Jockey" and "Trainer" give the
            // base modes, and ColorJockeyTrainer asks only for those two.
            JockeyTrainerRateViewMode viewMode = JockeyTrainerRateViewMode.None;
            switch (headerText)
            {
                case "Jockey": viewMode = JockeyTrainerRateViewMode.Jockey; break;
                case "Trainer": viewMode = JockeyTrainerRateViewMode.Trainer; break;
                case "2YO": viewMode = JockeyTrainerRateViewMode.Trainer2yo; break;
                case "3YO": viewMode = JockeyTrainerRateViewMode.Trainer3yo; break;
                case "4YO+": viewMode = JockeyTrainerRateViewMode.Trainer4yo; break;
                case "1st UP": viewMode = JockeyTrainerRateViewMode.Trainer1st; break;
                case "2nd UP": viewMode = JockeyTrainerRateViewMode.Trainer2nd; break;
                case "3rd UP": viewMode = JockeyTrainerRateViewMode.Trainer3rd; break;
                case "4th UP+": viewMode = JockeyTrainerRateViewMode.Trainer4th; break;
                case "HT": viewMode = JockeyTrainerRateViewMode.TrainerHt; break;
                case "NHT": viewMode = JockeyTrainerRateViewMode.TrainerNht; break;
                case "COLT": viewMode = JockeyTrainerRateViewMode.TrainerColt; break;
                case "FILLY": viewMode = JockeyTrainerRateViewMode.TrainerFilly; break;
                case "GELDING": viewMode = JockeyTrainerRateViewMode.TrainerGelding; break;
                case "HORSE": viewMode = JockeyTrainerRateViewMode.TrainerHorse; break;
                case "MARE": viewMode = JockeyTrainerRateViewMode.TrainerMare; break;
                case "0-1150": viewMode = JockeyTrainerRateViewMode.Trainer01150; break;
                case "1151-1250": viewMode = JockeyTrainerRateViewMode.Trainer11511250; break;
                case "1251-1450": viewMode = JockeyTrainerRateViewMode.Trainer12511450; break;
                case "1451-1700": viewMode = JockeyTrainerRateViewMode.Trainer14511700; break;
                case "1701-2300": viewMode = JockeyTrainerRateViewMode.Trainer17012300; break;
                case "2301-9999": viewMode = JockeyTrainerRateViewMode.Trainer23009999; break;
                // Jockey tab
                case "2YO ": viewMode = JockeyTrainerRateViewMode.Jockey2yo; break;
                case "3YO ": viewMode = JockeyTrainerRateViewMode.Jockey3yo; break;
                case "4YO+ ": viewMode = JockeyTrainerRateViewMode.Jockey4yo; break;
                case "1st UP ": viewMode = JockeyTrainerRateViewMode.Jockey1st; break;
                case "2nd UP ": viewMode = JockeyTrainerRateViewMode.Jockey2nd; break;
                case "3rd UP ": viewMode = JockeyTrainerRateViewMode.Jockey3rd; break;
                case "4th UP+ ": viewMode = JockeyTrainerRateViewMode.Jockey4th; break;
                case "HT ": viewMode = JockeyTrainerRateViewMode.JockeyHt; break;
                case "NHT ": viewMode = JockeyTrainerRateViewMode.JockeyNht; break;
                case "COLT ": viewMode = JockeyTrainerRateViewMode.JockeyColt; break;
                case "FILLY ": viewMode = JockeyTrainerRateViewMode.JockeyFilly; break;
                case "GELDING ": viewMode = JockeyTrainerRateViewMode.JockeyGelding; break;
                case "HORSE ": viewMode = JockeyTrainerRateViewMode.JockeyHorse; break;
                case "MARE ": viewMode = JockeyTrainerRateViewMode.JockeyMare; break;
                case "0-1150 ": viewMode = JockeyTrainerRateViewMode.Jockey01150; break;
                case "1151-1250 ": viewMode = JockeyTrainerRateViewMode.Jockey11511250; break;
                case "1251-1450 ": viewMode = JockeyTrainerRateViewMode.Jockey12511450; break;
                case "1451-1700 ": viewMode = JockeyTrainerRateViewMode.Jockey14511700; break;
                case "1701-2300 ": viewMode = JockeyTrainerRateViewMode.Jockey17012300; break;
                case "2301-9999 ": viewMode = JockeyTrainerRateViewMode.Jockey23009999; break;
            }
            return viewMode;
        }

        /// <summary>
        /// Holds a numeric value together with the column and row indexes of the cell it was read
        /// from.
        /// </summary>
        public class CellValue
        {
            public double Value { get; set; }
            public int ColumnIndex { get; set; }
            public int RowIndex { get; set; }
        }
    }
}
