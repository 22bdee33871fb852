/*
 * Draws a race speed map as two Windows Forms grids. The main grid is made of track cells, and
 * each horse sits in a column chosen from its AverageSD. The sub-grid lists each horse with twelve
 * position buttons. SetHorseInfos must run before DrawMainGrid and DrawSubGrid, because both read
 * the horse list and the clockwise flag it stores, and the sub-grid's click handlers redraw the
 * grid that DrawMainGrid kept. A button click turns its column into a midpoint AverageSD,
 * re-places every horse and rebuilds the main grid rows, while the custom cell classes do all the
 * painting: track images, horse tiles, double-width labels and green position buttons.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Horse.Properties;
using HorseRacing.BusinessEntities.SpeedMap;
using HorseRacing.BusinessEntities.Track;

#endregion

namespace Horse.Controls
{
    /// <summary>
    /// Holds the horse list, direction and track type shared by the grid builders and the click
    /// handlers; the grid most recently built by DrawMainGrid is the one that clicks refresh.
    /// </summary>
    public class SpeedMapGrid
    {
        /// <summary>
        /// Position labels in clockwise order, left to right; GetBottomRow reads them from the end
        /// when the layout is anticlockwise.
        /// </summary>
        private readonly List<string> _names = new List<string>
        {
            "LEADER",
            "PACE",
            "OFF PACE",
            "MIDFIELD",
            "OFF MIDFIELD",
            "BACKMAKER"
        };

        /// <summary>
        /// Set by DrawMainGrid; the sub-grid click handlers rebuild this grid, so they depend on
        /// DrawMainGrid having run first.
        /// </summary>
        private DataGridView _mainGrid;

        /// <summary>
        /// Replaced by SetHorseInfos and read by every row builder; the Row and Column values
        /// written into these objects decide where each horse is drawn.
        /// </summary>
        public List<SpeedMapHorseInfo> _horseInfos = new List<SpeedMapHorseInfo>();
        /// <summary>
        /// True for the clockwise layout; it mirrors the column chosen for a given AverageSD, the
        /// sub-grid button labels, the bottom labels and the footer digits.
        /// </summary>
        private bool _clock;

        /// <summary>
        /// Twelve columns of 80 px give 960 px, inside the 962 px control. Seven horse rows of 50
        /// px plus two 25 px rows give 400 px, matching the control height.
        /// </summary>
        public const int MainCellWidth = 80;
        public const int MainCellHeight = 50;
        public const int MainColumnCount = 12;
        /// <summary>
        /// Row indexes run 0 (top) to 6 (bottom); horses start in row 6 and stack upward.
        /// </summary>
        public const int MainRowCount = 7;
        /// <summary>
        /// One name column plus twelve position buttons, matching MainColumnCount.
        /// </summary>
        public const int SubColumnCount = 13;
        /// <summary>
        /// Taken from the TrackInfo in DrawMainGrid and passed to every track cell to pick its
        /// background image.
        /// </summary>
        private string _trackType;

        /// <summary>
        /// Moves a horse up one row at a time while another horse with a different name holds the
        /// same cell. Example: three horses land in column 2. The first stays in row 6, the second
        /// meets it and goes to row 5, and the third meets both and ends in row 4. Horses not yet
        /// placed still hold -1, so they do not block row 6. Entries sharing a name are not treated
        /// as collisions.
        /// </summary>
        private void FindPosition(List<SpeedMapHorseInfo> horseInfos, SpeedMapHorseInfo horseInfo)
        {
            SpeedMapHorseInfo matchedHorseInfo = null;
            do
            {
                matchedHorseInfo =
                    horseInfos.FirstOrDefault(item => item.Row == horseInfo.Row && item.Column == horseInfo.Column && item.Name != horseInfo.Name);
                if (matchedHorseInfo != null)
                {
                    horseInfo.Row -= 1;
                }
            } while (matchedHorseInfo != null);
        }

        /// <summary>
        /// Clears all positions, then places horses in list order. Each horse goes to bottom row 6
        /// in the column for its AverageSD band, and FindPosition then lifts it above earlier
        /// horses in that column.
        /// </summary>
        public void SetHorseInfos(List<SpeedMapHorseInfo> horseInfos, bool clock)
        {
            _horseInfos = horseInfos;
            _clock = clock;
            // Resetting every horse first keeps positions from a previous call from blocking
            // FindPosition; during the pass, horses not yet reached sit at -1, -1.
            foreach (var horseInfo in _horseInfos)
            {
                horseInfo.Row = -1;
                horseInfo.Column = -1;
            }

            foreach (var horseInfo in _horseInfos)
            {
                // Bands are one unit wide and closed at the top: [1,2] goes to clockwise column 0,
                // (2,3] to column 1, and so on, so above 2 the clockwise column is ceil(AverageSD)
                // - 2 and the anticlockwise column is 11 minus that. Example: 4.3 falls in (4,5],
                // giving column 3 clockwise or 8 anticlockwise.
                if (horseInfo.AverageSD <= 2 && horseInfo.AverageSD >= 1)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 0 : 11;
                }

                if (horseInfo.AverageSD <= 3 && horseInfo.AverageSD > 2)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 1 : 10;
                }

                if (horseInfo.AverageSD <= 4 && horseInfo.AverageSD > 3)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 2 : 9;
                }

                if (horseInfo.AverageSD <= 5 && horseInfo.AverageSD > 4)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 3 : 8;
                }

                if (horseInfo.AverageSD <= 6 && horseInfo.AverageSD > 5)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 4 : 7;
                }

                if (horseInfo.AverageSD <= 7 && horseInfo.AverageSD > 6)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 5 : 6;
                }

                if (horseInfo.AverageSD <= 8 && horseInfo.AverageSD > 7)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 6 : 5;
                }

                if (horseInfo.AverageSD <= 9 && horseInfo.AverageSD > 8)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 7 : 4;
                }

                if (horseInfo.AverageSD <= 10 && horseInfo.AverageSD > 9)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 8 : 3;
                }

                if (horseInfo.AverageSD <= 11 && horseInfo.AverageSD > 10)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 9 : 2;
                }

                if (horseInfo.AverageSD <= 12 && horseInfo.AverageSD > 11)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 10 : 1;
                }

                // Anything above 12 goes to the last clockwise column or the first anticlockwise
                // one. A value below 1 matches no band and keeps Column -1, so GetRow, which only
                // asks for columns 0 to 11, never draws it.
                if (horseInfo.AverageSD > 12)
                {
                    horseInfo.Row = 6;
                    horseInfo.Column = _clock ? 11 : 0;
                }

                // The collision check runs right after each placement, against the whole list.
                FindPosition(horseInfos, horseInfo);
            }
        }

        /// <summary>
        /// Builds the horse list grid, with one row per horse from GetSubGridRow, and wires the
        /// click handlers that update the main grid. It reads _horseInfos and _clock, so call it
        /// after SetHorseInfos.
        /// </summary>
        public DataGridView DrawSubGrid()
        {
            var dgv = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeColumns = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = SystemColors.Window,
                CellBorderStyle = DataGridViewCellBorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                ColumnHeadersVisible = false,
                Location = new Point(0, 420),
                MultiSelect = false,
                Name = "dgvHorseInfos",
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new Size(962, 203),
                TabIndex = 11
            };

            dgv.DefaultCellStyle.BackColor = Color.White;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.Silver;

            // Setting ColumnCount creates thirteen plain columns; each row then supplies its own
            // cell types through GetSubGridRow.
            dgv.ColumnCount = SubColumnCount;
            // Content clicks on a button move a horse; plain cell clicks only select it.
            dgv.CellContentClick += dgv_CellContentClick;
            dgv.CellClick += dgv_CellClick;
            for (var i = 0; i < _horseInfos.Count; i++)
            {
                dgv.Rows.Add(GetSubGridRow(i));
            }

            for (var i = 0; i < dgv.Columns.Count; i++)
            {
                // A 500 px name column plus twelve 35 px buttons gives 920 px, within the 962 px
                // width.
                dgv.Columns[i].Width = i == 0 ? 500 : 35;
            }

            return dgv;
        }

        /// <summary>
        /// Rebuilds every row from the current horse positions: seven horse rows, then the labels
        /// and the footer, nine rows in all. It runs after each click so that selection and moves
        /// show.
        /// </summary>
        private void RefreshMainGrid(DataGridView dgv)
        {
            // Clearing first means each refresh replaces the rows instead of appending to them.
            dgv.Rows.Clear();
            dgv.ColumnCount = MainColumnCount;
            for (var i = 0; i < MainRowCount; i++)
            {
                dgv.Rows.Add(GetRow(i, _trackType));
            }

            dgv.Rows.Add(GetBottomRow());
            dgv.Rows.Add(GetFooterRow());

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                column.Width = MainCellWidth;
            }
        }

        /// <summary>
        /// Marks only the horse named name as selected. A positive averageSD also overwrites that
        /// horse's AverageSD and re-runs SetHorseInfos to re-place every horse; the default of 0
        /// changes the selection only.
        /// </summary>
        private void SetSelectedHorse(string name, float averageSD = 0f)
        {
            foreach (var horseInfo in _horseInfos)
            {
                horseInfo.Selected = horseInfo.Name == name;
                horseInfo.AverageSD = horseInfo.Name == name && averageSD > 0 ? averageSD : horseInfo.AverageSD;
            }

            // All positions are recomputed, not just this horse's, because moving one horse can
            // free or take a cell that others stack in.
            if (averageSD > 0) SetHorseInfos(_horseInfos, _clock);
        }

        /// <summary>
        /// Any click on a sub-grid row selects the horse named in its first cell and redraws the
        /// main grid, so _mainGrid must already be set by DrawMainGrid.
        /// </summary>
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var row = ((DataGridView) sender).Rows[e.RowIndex];

            SetSelectedHorse(row.Cells[0].Value.ToString());
            RefreshMainGrid(_mainGrid);
        }

        /// <summary>
        /// Handles a click on a position button. It highlights only the clicked button in that row,
        /// turns its column into an AverageSD, then moves and selects the horse.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var row = ((DataGridView) sender).Rows[e.RowIndex];

            var averageSD = 0f;
            foreach (DataGridViewCell cell in row.Cells)
            {
                // Column 0 holds the name, so a click there leaves averageSD at 0 and only selects
                // the horse.
                if (cell is SpeedMapGridViewButtonCell && e.ColumnIndex > 0)
                {
                    if (cell.ColumnIndex == e.ColumnIndex)
                    {
                        ((SpeedMapGridViewButtonCell) cell).SelectedCell = true;

                        // Each button maps to the middle of an AverageSD band, chosen so that
                        // SetHorseInfos puts the horse in main column ColumnIndex - 1 in both
                        // directions. Example: column 3 gives 3.5 clockwise, which is band (3,4]
                        // and column 2; anticlockwise it gives 10.5, which is band (10,11] and
                        // again column 2.
                        switch (e.ColumnIndex)
                        {
                            case 1:
                                averageSD = _clock ? 1.5f : 12.5f;
                                break;
                            case 2:
                                averageSD = _clock ? 2.5f : 11.5f;
                                break;
                            case 3:
                                averageSD = _clock ? 3.5f : 10.5f;
                                break;
                            case 4:
                                averageSD = _clock ? 4.5f : 9.5f;
                                break;
                            case 5:
                                averageSD = _clock ? 5.5f : 8.5f;
                                break;
                            case 6:
                                averageSD = _clock ? 6.5f : 7.5f;
                                break;
                            case 7:
                                averageSD = _clock ? 7.5f : 6.5f;
                                break;
                            case 8:
                                averageSD = _clock ? 8.5f : 5.5f;
                                break;
                            case 9:
                                averageSD = _clock ? 9.5f : 4.5f;
                                break;
                            case 10:
                                averageSD = _clock ? 10.5f : 3.5f;
                                break;
                            case 11:
                                averageSD = _clock ? 11.5f : 2.5f;
                                break;
                            case 12:
                                averageSD = _clock ? 12.5f : 1.5f;
                                break;
                        }
                    }
                    else
                    {
                        ((SpeedMapGridViewButtonCell) cell).SelectedCell = false;
                    }

                    ((DataGridView) sender).InvalidateCell(cell.ColumnIndex, cell.RowIndex);
                }
            }

            // The first cell holds the horse name, the key SetSelectedHorse matches on.
            SetSelectedHorse(row.Cells[0].Value.ToString(), averageSD);
            RefreshMainGrid(_mainGrid);
        }

        /// <summary>
        /// Builds the main grid disabled, so it takes no user input. It stores the track type for
        /// the background cells, keeps the grid in _mainGrid for the click handlers and fills it
        /// from the current horse positions.
        /// </summary>
        public DataGridView DrawMainGrid(TrackInfo trackInfo)
        {
            var dgv = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                BackgroundColor = SystemColors.Window,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                Location = new Point(0, 20),
                Name = "dgv",
                ReadOnly = true,
                Enabled = false,
                RowHeadersVisible = false,
                ScrollBars = ScrollBars.None,
                Size = new Size(962, 400),
                TabIndex = 10
            };

            // Must be set before RefreshMainGrid, which passes it to every track cell.
            _trackType = trackInfo.Type;
            dgv.AllowUserToResizeColumns = false;
            dgv.RowHeadersVisible = false;
            dgv.ColumnHeadersVisible = false;
            dgv.AutoGenerateColumns = false;
            dgv.AutoSize = false;
            _mainGrid = dgv;
            RefreshMainGrid(_mainGrid);

            return _mainGrid;
        }

        /// <summary>
        /// Builds one sub-grid row for the horse at index number: its name, then twelve buttons
        /// labelled with positions in screen order. The button whose label matches the horse's
        /// SpeedMapType starts selected. number must be a valid index into _horseInfos.
        /// </summary>
        public DataGridViewRow GetSubGridRow(int number)
        {
            var row = new DataGridViewRow {Height = 18};
            for (var i = 0; i < SubColumnCount; i++)
            {
                DataGridViewCell cell;
                if (i == 0)
                {
                    cell = new DataGridViewTextBoxCell();
                    cell.Value = _horseInfos[number].Name;
                }
                else
                {
                    // Anticlockwise runs from BM2 in column 1 to L1 in column 12, and clockwise is
                    // the mirror, so button column c lines up with main grid column c - 1 and its
                    // bottom label in either direction.
                    if (!_clock)
                    {
                        cell = new SpeedMapGridViewButtonCell();
                        ((SpeedMapGridViewButtonCell) cell).SelectedCell =
                            (i == 1 && _horseInfos[number].SpeedMapType == SpeedMapType.BM2) ||
                            (i == 2 && _horseInfos[number].SpeedMapType == SpeedMapType.BM1) ||
                            (i == 3 && _horseInfos[number].SpeedMapType == SpeedMapType.OM2) ||
                            (i == 4 && _horseInfos[number].SpeedMapType == SpeedMapType.OM1) ||
                            (i == 5 && _horseInfos[number].SpeedMapType == SpeedMapType.M2) ||
                            (i == 6 && _horseInfos[number].SpeedMapType == SpeedMapType.M1) ||
                            (i == 7 && _horseInfos[number].SpeedMapType == SpeedMapType.OP2) ||
                            (i == 8 && _horseInfos[number].SpeedMapType == SpeedMapType.OP1) ||
                            (i == 9 && _horseInfos[number].SpeedMapType == SpeedMapType.P2) ||
                            (i == 10 && _horseInfos[number].SpeedMapType == SpeedMapType.P1) ||
                            (i == 11 && _horseInfos[number].SpeedMapType == SpeedMapType.L2) ||
                            (i == MainColumnCount && _horseInfos[number].SpeedMapType == SpeedMapType.L1);
                        // Labels follow the same order as the selection test above, so the
                        // highlighted button shows the horse's SpeedMapType.
                        switch (i)
                        {
                            case 1:
                                cell.Value = "BM2";
                                break;
                            case 2:
                                cell.Value = "BM1";
                                break;
                            case 3:
                                cell.Value = "OM2";
                                break;
                            case 4:
                                cell.Value = "OM1";
                                break;
                            case 5:
                                cell.Value = "M2";
                                break;
                            case 6:
                                cell.Value = "M1";
                                break;
                            case 7:
                                cell.Value = "OP2";
                                break;
                            case 8:
                                cell.Value = "OP1";
                                break;
                            case 9:
                                cell.Value = "P2";
                                break;
                            case 10:
                                cell.Value = "P1";
                                break;
                            case 11:
                                cell.Value = "L2";
                                break;
                            case 12:
                                cell.Value = "L1";
                                break;
                        }
                    }
                    else
                    {
                        cell = new SpeedMapGridViewButtonCell();
                        ((SpeedMapGridViewButtonCell) cell).SelectedCell =
                            (i == 1 && _horseInfos[number].SpeedMapType == SpeedMapType.L1) ||
                            (i == 2 && _horseInfos[number].SpeedMapType == SpeedMapType.L2) ||
                            (i == 3 && _horseInfos[number].SpeedMapType == SpeedMapType.P1) ||
                            (i == 4 && _horseInfos[number].SpeedMapType == SpeedMapType.P2) ||
                            (i == 5 && _horseInfos[number].SpeedMapType == SpeedMapType.OP1) ||
                            (i == 6 && _horseInfos[number].SpeedMapType == SpeedMapType.OP2) ||
                            (i == 7 && _horseInfos[number].SpeedMapType == SpeedMapType.M1) ||
                            (i == 8 && _horseInfos[number].SpeedMapType == SpeedMapType.M2) ||
                            (i == 9 && _horseInfos[number].SpeedMapType == SpeedMapType.OM1) ||
                            (i == 10 && _horseInfos[number].SpeedMapType == SpeedMapType.OM2) ||
                            (i == 11 && _horseInfos[number].SpeedMapType == SpeedMapType.BM1) ||
                            (i == MainColumnCount && _horseInfos[number].SpeedMapType == SpeedMapType.BM2);
                        switch (i)
                        {
                            case 1:
                                cell.Value = "L1";
                                break;
                            case 2:
                                cell.Value = "L2";
                                break;
                            case 3:
                                cell.Value = "P1";
                                break;
                            case 4:
                                cell.Value = "P2";
                                break;
                            case 5:
                                cell.Value = "OP1";
                                break;
                            case 6:
                                cell.Value = "OP2";
                                break;
                            case 7:
                                cell.Value = "M1";
                                break;
                            case 8:
                                cell.Value = "M2";
                                break;
                            case 9:
                                cell.Value = "OM1";
                                break;
                            case 10:
                                cell.Value = "OM2";
                                break;
                            case 11:
                                cell.Value = "BM1";
                                break;
                            case 12:
                                cell.Value = "BM2";
                                break;
                        }
                    }
                }

                row.Cells.Add(cell);
            }

            return row;
        }

        /// <summary>
        /// Builds main row number. Each of the twelve cells shows the track image unless a horse
        /// has this Row and Column; that cell then becomes a horse tile with the horse's tab
        /// number, name, BP and selection.
        /// </summary>
        public DataGridViewRow GetRow(int number, string trackType)
        {
            var row = new DataGridViewRow {Height = MainCellHeight};

            for (var i = 0; i < MainColumnCount; i++)
            {
                DataGridViewCell cell = new TrackDataGridViewTextBoxCell(trackType);
                // FirstOrDefault shows one horse per cell; FindPosition keeps horses with
                // different names in separate cells.
                var horseInfo = _horseInfos.FirstOrDefault(item => item.Row == number && item.Column == i);
                if (horseInfo != null)
                {
                    cell = new HorseDataGridViewTextBoxCell(_clock, horseInfo.TabNumber, horseInfo.Name, horseInfo.BP,
                        horseInfo.Selected);
                }

                row.Cells.Add(cell);
            }

            return row;
        }

        /// <summary>
        /// Six labels across twelve columns: even columns get a double-width label and odd columns
        /// get a HiddenGridViewTextBoxCell. Clockwise, column 4 shows _names[2], "OFF PACE";
        /// anticlockwise it shows _names[5 - 2], "MIDFIELD".
        /// </summary>
        public DataGridViewRow GetBottomRow()
        {
            var row = new DataGridViewRow {Height = 25};

            // Alternates between 0 and 1, so that every label cell is followed by a cell that
            // paints nothing.
            var columnInPair = 0;
            for (var i = 0; i < MainColumnCount; i++)
            {
                DataGridViewCell cell = null;
                if (columnInPair == 0)
                {
                    string text;
                    if (_clock)
                    {
                        text = _names[i / 2];
                    }
                    else
                    {
                        // i / 2 runs from 0 to 5 across the six pairs; subtracting it from Count -
                        // 1 reverses the order.
                        text = _names[_names.Count - 1 - i / 2];
                    }

                    cell = new DoubleTextDataGridViewTextBoxCell(text);
                    columnInPair = 1;
                }
                else if (columnInPair == 1)
                {
                    cell = new HiddenGridViewTextBoxCell();
                    columnInPair = 0;
                }

                row.Cells.Add(cell);
            }

            return row;
        }


        /// <summary>
        /// Footer digits under each pair are 1 then 2 clockwise and 2 then 1 anticlockwise,
        /// matching sub-grid labels such as L1, L2 or BM2, BM1 over the same positions.
        /// </summary>
        public DataGridViewRow GetFooterRow()
        {
            var row = new DataGridViewRow {Height = 25};
            for (var i = 0; i < MainColumnCount; i++)
            {
                string text;
                if (_clock)
                {
                    text = i % 2 > 0 ? "2" : "1";
                }
                else
                {
                    text = i % 2 > 0 ? "1" : "2";
                }

                DataGridViewCell cell = new TextDataGridViewTextBoxCell(text);
                row.Cells.Add(cell);
            }

            return row;
        }
    }

    /// <summary>
    /// Paints a track cell as a background image chosen by track type, with a white outline; the
    /// cell value is not drawn.
    /// </summary>
    public class TrackDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        private readonly string _trackType;

        public TrackDataGridViewTextBoxCell()
        {
        }

        public TrackDataGridViewTextBoxCell(string trackType)
        {
            _trackType = trackType;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // "Dirt" and "Synth." select their own images; any other type, including the null left
            // by the parameterless constructor, gets grass.
            var image = _trackType == "Dirt" ? Resources.Dirt_small : _trackType == "Synth." ? Resources.Synthetic_small : Resources.grass;

            graphics.DrawImage(image, cellBounds);
            image.Dispose();
            graphics.DrawRectangle(Pens.White, cellBounds);
        }
    }

    /// <summary>
    /// Label cell. It paints a gray box twice the cell's width with centred white bold text,
    /// reaching over the neighbouring HiddenGridViewTextBoxCell, which paints nothing.
    /// </summary>
    public class DoubleTextDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        private readonly string _text;

        public DoubleTextDataGridViewTextBoxCell()
        {
        }

        public DoubleTextDataGridViewTextBoxCell(string text)
        {
            _text = text;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            var area = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width * 2, cellBounds.Height);
            graphics.FillRectangle(Brushes.Gray, area);
            graphics.DrawRectangle(Pens.White, area);

            var font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
            var flags = TextFormatFlags.NoPadding;
            var proposedSize = new Size(int.MaxValue, int.MaxValue);
            var textSize = TextRenderer.MeasureText(graphics, _text, font, proposedSize, flags);

            // Centres the text in the doubled area: with 80 px cells the area is 160 px wide, so
            // 60 px of text starts 50 px in.
            var textX = area.X + area.Width / 2 - textSize.Width / 2;
            var textY = area.Y + area.Height / 2 - textSize.Height / 2;
            graphics.DrawString(_text, font, Brushes.White, textX, textY);
            font.Dispose();
        }
    }

    /// <summary>
    /// Footer cell: white box, gray outline, and gray bold text centred in the cell.
    /// </summary>
    public class TextDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        private readonly string _text;

        public TextDataGridViewTextBoxCell()
        {
        }

        public TextDataGridViewTextBoxCell(string text)
        {
            _text = text;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            var area = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width, cellBounds.Height);
            graphics.FillRectangle(Brushes.White, area);
            graphics.DrawRectangle(Pens.Gray, area);

            var font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
            var flags = TextFormatFlags.NoPadding;
            var proposedSize = new Size(int.MaxValue, int.MaxValue);
            var textSize = TextRenderer.MeasureText(graphics, _text, font, proposedSize, flags);

            var textX = area.X + area.Width / 2 - textSize.Width / 2;
            var textY = area.Y + area.Height / 2 - textSize.Height / 2;
            graphics.DrawString(_text, font, Brushes.Gray, textX, textY);
            font.Dispose();
        }
    }

    /// <summary>
    /// Horse tile on the main grid, holding the values passed to its constructor; later changes to
    /// the horse show only after the row is rebuilt.
    /// </summary>
    public class HorseDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        private bool _clock;

        private string _name;

        private int _bp;

        private int _tabNumber;

        private bool _selected;

        public HorseDataGridViewTextBoxCell()
        {
        }

        public HorseDataGridViewTextBoxCell(bool clock, int tabNumber, string name, int bp, bool selected)
        {
            _clock = clock;
            _name = name;
            _bp = bp;
            _tabNumber = tabNumber;
            _selected = selected;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            graphics.FillRectangle(Brushes.White, cellBounds);
            graphics.DrawRectangle(Pens.Gray, cellBounds);
            // Selection is drawn as a blue outline inset one pixel inside the gray border.
            if (_selected) graphics.DrawRectangle(Pens.Blue, new Rectangle(cellBounds.X + 1, cellBounds.Y + 1, cellBounds.Width - 2, cellBounds.Height - 2));
            // The image box leaves 22 px on the left for the tab number and BP text, and its
            // height is the cell height minus 25, so an 80 by 50 cell gives a 58 by 25 image.
            var rect = new Rectangle(cellBounds.X + 22, cellBounds.Y + 5, cellBounds.Width - 22, cellBounds.Height - 25);
            using (var image = _clock ? Resources.HorseClock : Resources.HorseAnti) graphics.DrawImage(image, rect);

            var font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            var flags = TextFormatFlags.NoPadding;
            var proposedSize = new Size(int.MaxValue, int.MaxValue);
            var textSize = TextRenderer.MeasureText(graphics, _name, font, proposedSize, flags);

            // The name is centred 15 px above the bottom edge. A name wider than the cell would
            // give an X left of the cell, so X is clamped to the left edge.
            var textX = cellBounds.X + cellBounds.Width / 2 - textSize.Width / 2;
            var textY = cellBounds.Y + cellBounds.Height - 15;

            graphics.DrawString(_name, font, Brushes.Black, textX < cellBounds.X ? cellBounds.X : textX, textY);
            // The tab number is drawn bold at the top left, with BP in parentheses below it.
            using (var bold = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold))
                graphics.DrawString($"{_tabNumber}", bold, Brushes.Black, cellBounds.X + 2, cellBounds.Y + 2);
            graphics.DrawString($"({_bp})", font,
                Brushes.Black, cellBounds.X + 2, cellBounds.Y + 15);
            font.Dispose();
        }
    }

    /// <summary>
    /// Paints nothing, so the double-width label drawn by the cell to its left stays visible.
    /// </summary>
    public class HiddenGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        public HiddenGridViewTextBoxCell()
        {
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
        }
    }

    /// <summary>
    /// Position button drawn flat: a green fill with white text when SelectedCell is set, otherwise
    /// a white fill with green text.
    /// </summary>
    public class SpeedMapGridViewButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Set from the horse's SpeedMapType when the row is built and toggled by
        /// dgv_CellContentClick, which invalidates the cell so the change is repainted.
        /// </summary>
        public bool SelectedCell { get; set; }

        public SpeedMapGridViewButtonCell()
        {
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            graphics.FillRectangle(SelectedCell ? Brushes.Green : Brushes.White, cellBounds);
            graphics.DrawRectangle(Pens.Green, cellBounds);

            var font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            // The formatted value is the position label string set in GetSubGridRow.
            var text = (string) formattedValue;
            var proposedSize = new Size(int.MaxValue, int.MaxValue);
            var flags = TextFormatFlags.NoPadding;
            var textSize = TextRenderer.MeasureText(graphics, text, font, proposedSize, flags);

            var textX = cellBounds.X + cellBounds.Width / 2 - textSize.Width / 2;
            var textY = cellBounds.Y + cellBounds.Height / 2 - textSize.Height / 2;
            graphics.DrawString(text, font, SelectedCell ? Brushes.White : Brushes.Green, new PointF(textX, textY));
            font.Dispose();
        }
    }

    /// <summary>
    /// Text column whose template is TextAndImageCell; it keeps one image for the whole column and
    /// reserves left padding for it.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        public TextAndImageColumn() : base()
        {
            CellTemplate = new TextAndImageCell();
        }

        /// <summary>
        /// The clone carries the image and its recorded size as well as the base column settings.
        /// </summary>
        public override object Clone()
        {
            var column = base.Clone() as TextAndImageColumn;
            column.imageValue = imageValue;
            column.imageSize = imageSize;
            return column;
        }

        public Image Image
        {
            get { return imageValue; }
            set
            {
                // On a change, records the image size and sets the default left padding to the
                // image width, keeping top, right and bottom from the inherited style. Example: a
                // 16 px wide image gives a left padding of 16.
                if (Image != value)
                {
                    this.imageValue = value;
                    this.imageSize = value.Size;
                    if (this.InheritedStyle != null)
                    {
                        var inheritedPadding = this.InheritedStyle.Padding;
                        this.DefaultCellStyle.Padding = new Padding(imageSize.Width,
                            inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
                    }
                }
            }
        }

        private Image imageValue;
        private Size imageSize;

        private TextAndImageCell TextAndImageCellTemplate
        {
            get { return this.CellTemplate as TextAndImageCell; }
        }

        /// <summary>
        /// Image size recorded by the Image setter, readable within the assembly.
        /// </summary>
        internal Size ImageSize
        {
            get { return this.imageSize; }
        }
    }
}
