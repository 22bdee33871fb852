/*
 * Shows one horse's race result in a form with three parts: rows of header and value labels, a
 * grid of the placegetters with their dividends, and the bet payouts below the grid.
 * BindHorseStats is the entry point. It resolves the track, meeting and race through
 * MeetingLoader.Instance and passes the horse and the race, which may be null, to BindData to fill
 * the grid. It then places every label in code, each one measured from a label already placed,
 * with lblTrack as the anchor. When the grid paints a row, the row is bolded if its hidden first
 * cell marks the current horse. Resize keeps the grid width matched to the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.Track;
using HorseRacing.BusinessLogic;
using System.Drawing;
using System.Globalization;

namespace Horse
{
    public class RaceResult : BaseForm
    {
        /// <summary>
        /// Horizontal gap in pixels between a value label and the next header on the same row. Most
        /// header and value pairs sit flush with no gap. Time is the exception and gets an XStep
        /// between header and value.
        /// </summary>
        private const int XStep = 10;
        /// <summary>
        /// Vertical spacing between rows. With lblTrack at its designer Y of 9, the rows land at Y
        /// 29, 49 and 69, and the grid at 69 + 20 = 89.
        /// </summary>
        private const int YStep = 20;
        public RaceResult()
        {
            InitializeComponent();
            // This must be set before BindData assigns DataSource. Otherwise the grid would add
            // its own column for each public property of ShortHorseStats, next to the eight
            // designer columns.
            dgvHorseStats.AutoGenerateColumns = false;
        }

        /// <summary>
        /// заполняет значения формы    
        /// </summary>
        public void BindHorseStats(HorseStats horseStat)
        {
            RaceInfo raceInfo = null;
            // horseStat.Track is matched against a track's second name. The meeting lookup below
            // then uses the returned track's Name, not horseStat.Track.
            TrackInfo trackInfo = MeetingLoader.Instance.GetTrackBySecondName(horseStat.Track);
            // Classes equal to "btria" in any letter case skip the meeting lookup. raceInfo then
            // stays null, so the grid shows zero dividends and the bet labels stay empty.
            if (horseStat.CLASS.ToLower() != "btria" && trackInfo != null)
            {

                // The meeting is identified by the stat's DateTicks together with the resolved
                // track name.
                MeetingInfo meeting = MeetingLoader.Instance.GetMeetingByTicksAndName(horseStat.DateTicks, trackInfo.Name);
                if (meeting != null)
                {
                    // This is null when the meeting has no race with this number, and it is
                    // handled the same way as a missing meeting.
                    raceInfo = meeting.Races.FirstOrDefault(item => item.RaceNumber == horseStat.RaceNumber);
                }
            }
            // Grid rows are bound before the labels are laid out. Layout does not depend on the
            // rows.
            BindData(horseStat, raceInfo);

            // lblTrack keeps its designer location. Every other label's position is derived from
            // it, either directly or through a chain of neighbours.
            lblTrack.Text = horseStat.Track;

            // Each label is placed from the previous label's Right, which must be read after that
            // label's Text is set. AutoSize labels only take their new width once Text changes, so
            // moving a Text assignment below a later Location line would make the labels overlap.
            lblDate.Location = new Point(lblTrack.Right + XStep, lblTrack.Location.Y);
            lblDate.Text = horseStat.DateDisplay;

            lblRaceNumber.Location = new Point(lblDate.Right + XStep, lblDate.Location.Y);
            lblRaceNumber.Text = horseStat.RaceNumberDisplay;

            // The second row starts again at lblTrack's left edge, one YStep lower.
            lblDistance.Location = new Point(lblTrack.Left, lblTrack.Location.Y + YStep);
            lblDistance.Text = horseStat.DistanceDisplay;

            lblClass.Location = new Point(lblDistance.Right + XStep, lblDistance.Location.Y);
            lblClass.Text = horseStat.CLASS;

            lblEarnings.Location = new Point(lblClass.Right + XStep, lblClass.Location.Y);
            lblEarnings.Text = horseStat.PrizeDisplay;

            lblApprHeader.Location = new Point(lblEarnings.Right + XStep, lblEarnings.Location.Y);
            // The header and value are placed flush, with no XStep between them. A wider header
            // text pushes the value right by the same amount.
            lblAppr.Location = new Point(lblApprHeader.Right, lblApprHeader.Location.Y);
            // Invariant culture keeps the number format, such as the decimal point, independent of
            // the user's regional settings.
            lblAppr.Text = horseStat.ALL.ToString(CultureInfo.InvariantCulture);

            // The third row is aligned to lblDistance's left edge, not to lblTrack's.
            lblStrsHeader.Location = new Point(lblDistance.Left, lblDistance.Location.Y + YStep);
            lblStrs.Location = new Point(lblStrsHeader.Right, lblStrsHeader.Location.Y);
            lblStrs.Text = horseStat.Str.ToString(CultureInfo.InvariantCulture);

            lblTimeHeader.Location = new Point(lblStrs.Right + XStep, lblStrs.Location.Y);
            // Time is the only pair in this row with an XStep gap between header and value.
            lblTime.Location = new Point(lblTimeHeader.Right + XStep, lblTimeHeader.Location.Y);
            lblTime.Text = horseStat.Time.ToString(CultureInfo.InvariantCulture);

            lblSTimeHeader.Location = new Point(lblTime.Right + XStep, lblTime.Location.Y);
            lblSTime.Location = new Point(lblSTimeHeader.Right, lblSTimeHeader.Location.Y);
            lblSTime.Text = horseStat.STIME.ToString(CultureInfo.InvariantCulture);

            lblAgeRHeader.Location = new Point(lblSTime.Right + XStep, lblSTime.Location.Y);
            lblAgeR.Location = new Point(lblAgeRHeader.Right, lblAgeRHeader.Location.Y);
            // Age is already a string, so it is assigned without formatting.
            lblAgeR.Text = horseStat.Age;

            // The fourth row starts at lblStrsHeader's left edge and sets the vertical reference
            // that the grid below uses.
            lblSexRHeader.Location = new Point(lblStrsHeader.Left, lblStrsHeader.Location.Y + YStep);
            lblSexR.Location = new Point(lblSexRHeader.Right, lblSexRHeader.Location.Y);
            // The SexR value label shows horseStat.REST.
            lblSexR.Text = horseStat.REST;

            lblTrackConditionHeader.Location = new Point(lblSexR.Right + XStep, lblSexR.Location.Y);
            lblTrackCondition.Location = new Point(lblTrackConditionHeader.Right, lblTrackConditionHeader.Location.Y);
            // The track condition label shows horseStat.G as it stands.
            lblTrackCondition.Text = horseStat.G;

            lblLimHeader.Location = new Point(lblTrackCondition.Right + XStep, lblTrackCondition.Location.Y);
            lblLim.Location = new Point(lblLimHeader.Right, lblLimHeader.Location.Y);
            lblLim.Text = horseStat.LIM.ToString(CultureInfo.InvariantCulture);

            // The grid starts one YStep below the last header row and fills the form width less 30
            // pixels.
            dgvHorseStats.Location = new Point(lblSexRHeader.Left, lblSexRHeader.Location.Y + YStep);
            dgvHorseStats.Width = Width-30;
            // 130 pixels are kept below the grid for the four bet rows at YStep spacing plus a
            // gap. With a form height of 429 and the grid at Y 133, the height is 429 - 133 - 130
            // = 166.
            dgvHorseStats.Height = Height - dgvHorseStats.Location.Y - 130;

            // XStep is used here as a vertical gap of 10 pixels under the grid.
            lblQuinellaHeader.Location = new Point(dgvHorseStats.Location.X, dgvHorseStats.Location.Y + dgvHorseStats.Height + XStep);
            // The value label is placed at the header's Right, so a longer header text shifts the
            // payout to the right.
            lblQuinella.Location = new Point(lblQuinellaHeader.Right, lblQuinellaHeader.Location.Y);
            // Payouts get a "$" prefix and invariant formatting. They are left empty when no race
            // was found.
            lblQuinella.Text = raceInfo != null ? "$" + raceInfo.QN.ToString(CultureInfo.InvariantCulture) : string.Empty;

            // Each bet row reuses the quinella header's X and sits one YStep below the previous
            // row. With the grid ending at Y 255, the rows fall at 265, 285, 305 and 325.
            lblExactaHeader.Location = new Point(lblQuinellaHeader.Location.X, lblQuinellaHeader.Location.Y + YStep);
            lblExacta.Location = new Point(lblExactaHeader.Right, lblExactaHeader.Location.Y);
            lblExacta.Text = raceInfo != null ? "$" + raceInfo.EX.ToString(CultureInfo.InvariantCulture) : string.Empty;

            lblTrifectaHeader.Location = new Point(lblExactaHeader.Location.X, lblExactaHeader.Location.Y + YStep);
            lblTrifecta.Location = new Point(lblTrifectaHeader.Right, lblTrifectaHeader.Location.Y);
            lblTrifecta.Text = raceInfo != null ? "$" + raceInfo.TT.ToString(CultureInfo.InvariantCulture) : string.Empty;

            lblFirstFourHeader.Location = new Point(lblTrifectaHeader.Location.X, lblTrifectaHeader.Location.Y + YStep);
            lblFirstFour.Location = new Point(lblFirstFourHeader.Right, lblFirstFourHeader.Location.Y);
            lblFirstFour.Text = raceInfo != null ? "$" + raceInfo.FF.ToString(CultureInfo.InvariantCulture) : string.Empty;

            // Scratchings sit 100 pixels to the right of the quinella header's left edge, on the
            // same row.
            lblScratchingsHeader.Location = new Point(lblQuinella.Location.X + 100, lblQuinella.Location.Y);
            // Only the scratchings value is shown without a "$" prefix. SCRS is formatted with the
            // invariant culture.
            lblScratchings.Location = new Point(lblScratchingsHeader.Right, lblScratchingsHeader.Location.Y);
            lblScratchings.Text = raceInfo != null ? raceInfo.SCRS.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Builds the grid rows from the selected horse's result and the race dividends. Every
        /// dividend and TN defaults to zero when raceInfo is null or the position falls outside the
        /// cases below.
        /// </summary>
        private void BindData(HorseStats horseStat, RaceInfo raceInfo)
        {
            double dividend1 = 0;
            double dividend2 = 0;
            double dividend3 = 0;
            // WIN is only filled for rows whose position is 1, namely the first-stats row and the
            // current horse. The second, third and fourth rows never carry a WIN value.
            double win1 = 0;
            double currentWin = 0;

            double currentDividend = 0;
            int currentTn = 0;
            int tn1 = 0;
            int tn2 = 0;
            int tn3 = 0;


            // Current horse 
            if (horseStat.Fin == 1) 
            {
                // A position maps to one set of race fields: 1 uses PD1, T1 and WN, 2 uses PD2 and
                // T2, and 3 uses PD3 and T3. For example, Fin 2 with a race found gives
                // currentDividend = PD2 and currentTn = T2, and currentWin stays 0.
                currentDividend = (raceInfo != null) ? raceInfo.PD1 : 0;
                currentTn = (raceInfo != null) ? raceInfo.T1 : 0; // TN 
                currentWin = (raceInfo != null) ? raceInfo.WN : 0; // WIN div
            }
            // These are separate ifs rather than else-ifs, but Fin holds a single value, so at
            // most one branch runs.
            if (horseStat.Fin == 2)
            {
                currentDividend = (raceInfo != null) ? raceInfo.PD2 : 0;
                currentTn = (raceInfo != null) ? raceInfo.T2 : 0;
            }
            if (horseStat.Fin == 3) 
            {
                currentDividend = (raceInfo != null) ? raceInfo.PD3 : 0;
                currentTn = (raceInfo != null) ? raceInfo.T3 : 0;
            }


            // First stats
            if (horseStat.F1 == 1)
            {
                // Only positions 1 and 2 are mapped for F1. An F1 of 3 or more leaves this row
                // with zero dividend and TN.
                dividend1 = (raceInfo != null) ? raceInfo.PD1 : 0;
                tn1 = (raceInfo != null) ? raceInfo.T1 : 0; // TN 
                win1 = (raceInfo != null) ? raceInfo.WN : 0; // 1-й horse is 1-й  then WIN
            }
            if (horseStat.F1 == 2)
            {
                dividend1 = (raceInfo != null) ? raceInfo.PD2 : 0;
                tn1 = (raceInfo != null) ? raceInfo.T2 : 0;
            }

            // Second stats 
            if (horseStat.F2 == 2)
            {
                // F2 is mapped only for positions 2 and 3. Any other value leaves the second row
                // at zero.
                dividend2 = (raceInfo != null) ? raceInfo.PD2 : 0;
                tn2 = (raceInfo != null) ? raceInfo.T2 : 0;
            }
            if (horseStat.F2 == 3)
            {
                dividend2 = (raceInfo != null) ? raceInfo.PD3 : 0;
                tn2 = (raceInfo != null) ? raceInfo.T3 : 0;
            }

            // Third stats 
            if (horseStat.F3 == 3)
            {
                // F3 is mapped only for position 3.
                dividend3 = (raceInfo != null) ? raceInfo.PD3 : 0;
                tn3 = (raceInfo != null) ? raceInfo.T3 : 0;
            }


            // Row order here matters only for ties, because the list is later sorted by Pos and
            // OrderBy keeps the insertion order for equal positions.
            List<ShortHorseStats> list = new List<ShortHorseStats>() {
                new ShortHorseStats() {
                    // The three runner rows come from the F and OTHER fields. The fourth row is
                    // the current horse, the only row with IsCurrentHorse and Marg set.
                    Pos = horseStat.F1, 
                    Horse = horseStat.OTHER1, 
                    WGT = horseStat.WGT1Display, 
                    PD = dividend1, 
                    TN = tn1,
                    WN = win1
                },
                new ShortHorseStats() {
                    Pos = horseStat.F2, 
                    Horse = horseStat.OTHER2, 
                    WGT = horseStat.WGT2Display, 
                    PD = dividend2, 
                    TN = tn2
                },
                new ShortHorseStats() {
                    Pos = horseStat.F3, 
                    Horse = horseStat.OTHER3, 
                    WGT = horseStat.WGT3Display, 
                    PD = dividend3,
                    TN = tn3
                },
                new ShortHorseStats() {
                    Pos = horseStat.Fin, 
                    Horse = horseStat.Horse, 
                    WGT = horseStat.WGTDisplay,  
                    IsCurrentHorse=true, 
                    Marg = horseStat.Marg,
                    PD = currentDividend,
                    TN = currentTn,
                    WN = currentWin
                }
            };
            // A fourth-place row is added only when no listed runner already finished fourth and
            // the race records a positive T4. That row carries only the position and TN.
            if (
                horseStat.F1 != 4 
                && horseStat.F2 != 4 
                && horseStat.F3 != 4
                && horseStat.Fin != 4 
                && raceInfo != null 
                && raceInfo.T4 > 0)
            {
                // Only Pos and TN are set on this row. Horse, WGT and the dividends are left at
                // their defaults.
                list.Add(new ShortHorseStats() { Pos = 4, TN = raceInfo.T4 });
            }

            // A trace with F1=1, F2=2, F3=3, Fin=5 and T4>0: the rows are inserted as 1, 2, 3, 5,
            // 4 and display as 1, 2, 3, 4, 5.
            list = list.OrderBy(item => item.Pos).ToList();
            // Only the designer columns are shown, because automatic column generation is turned
            // off in the constructor. Each column is bound through its DataPropertyName.
            dgvHorseStats.DataSource = list;
        }

        /// <summary>
        /// This handler is wired to the form's Resize event in InitializeComponent.
        /// </summary>
        private void RaceResult_Resize(object sender, EventArgs e)
        {
            // Only the width follows the form. The grid height and the bet labels keep the
            // positions set in BindHorseStats.
            dgvHorseStats.Width = Width-30;
        }
        /// <summary>
        /// e.RowIndex indexes dgvHorseStats.Rows, which is the grid that raised this event.
        /// </summary>
        private void dgvHorseStats_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // This runs on every repaint of a row, so the bold style is set again each time the
            // row is painted.
            BoldLine(dgvHorseStats.Rows[e.RowIndex]);
        }

        /// <summary>
        /// проверяет является ли лощадь текущей
        /// </summary>
        private bool IsCurrentHorse(DataGridViewRow row)
        {
            // Cell 0 is the hidden IsCurrent column bound to IsCurrentHorse, so this depends on
            // that column staying first. A null or empty cell, or text that is not a boolean,
            // counts as not current.
            if (row.Cells[0].Value != null && !string.IsNullOrEmpty(row.Cells[0].Value.ToString()))
            {
                bool value;
                // bool.TryParse accepts "True" and "False" in any letter case, which covers what a
                // boolean cell value's ToString returns.
                bool.TryParse(row.Cells[0].Value.ToString(), out value);
                return value;
            }
            return false;
        }

        /// <summary>
        /// делает строку жирным шрифтом
        /// </summary>
        private void BoldLine(DataGridViewRow row)
        {
            if (IsCurrentHorse(row))
            {
                // The null check makes each row get its bold font only once, the first time it
                // paints as the current horse. Later paints reuse that font. The bold font is
                // derived from the form's Font.
                if (row.DefaultCellStyle.Font == null) row.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            }
        }

        private void lblQuinellaHeader_Click(object sender, EventArgs e)
        {

        }

        private void lblFirstFourHeader_Click(object sender, EventArgs e)
        {

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container is disposed only when disposing from code and it exists. The
        /// base form is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with eight columns in this order: IsCurrent, Fin, TN, Horse, WIN, Place,
        /// WGT, Marg. Each column is bound to a ShortHorseStats property through DataPropertyName.
        /// It also wires RowPostPaint and Resize and adds every control to the form. BindHorseStats
        /// later replaces every designer location except lblTrack's. Grid initialization and layout
        /// are suspended while this runs and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvHorseStats = new System.Windows.Forms.DataGridView();
            this.IsCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Horse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Place = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WGT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Marg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTrack = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblRaceNumber = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblClass = new System.Windows.Forms.Label();
            this.lblEarnings = new System.Windows.Forms.Label();
            this.lblApprHeader = new System.Windows.Forms.Label();
            this.lblAppr = new System.Windows.Forms.Label();
            this.lblStrs = new System.Windows.Forms.Label();
            this.lblStrsHeader = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblSTime = new System.Windows.Forms.Label();
            this.lblAgeR = new System.Windows.Forms.Label();
            this.lblSexR = new System.Windows.Forms.Label();
            this.lblTrackCondition = new System.Windows.Forms.Label();
            this.lblLim = new System.Windows.Forms.Label();
            this.lblTimeHeader = new System.Windows.Forms.Label();
            this.lblSTimeHeader = new System.Windows.Forms.Label();
            this.lblAgeRHeader = new System.Windows.Forms.Label();
            this.lblSexRHeader = new System.Windows.Forms.Label();
            this.lblTrackConditionHeader = new System.Windows.Forms.Label();
            this.lblLimHeader = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblQuinellaHeader = new System.Windows.Forms.Label();
            this.lblQuinella = new System.Windows.Forms.Label();
            this.lblExacta = new System.Windows.Forms.Label();
            this.lblExactaHeader = new System.Windows.Forms.Label();
            this.lblTrifecta = new System.Windows.Forms.Label();
            this.lblTrifectaHeader = new System.Windows.Forms.Label();
            this.lblFirstFour = new System.Windows.Forms.Label();
            this.lblFirstFourHeader = new System.Windows.Forms.Label();
            this.lblScratchings = new System.Windows.Forms.Label();
            this.lblScratchingsHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorseStats)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvHorseStats
            // 
            this.dgvHorseStats.AllowUserToAddRows = false;
            this.dgvHorseStats.AllowUserToDeleteRows = false;
            this.dgvHorseStats.AllowUserToResizeRows = false;
            this.dgvHorseStats.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvHorseStats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHorseStats.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IsCurrent,
            this.Fin,
            this.TN,
            this.Horse,
            this.WIN,
            this.Place,
            this.WGT,
            this.Marg});
            this.dgvHorseStats.Location = new System.Drawing.Point(12, 133);
            this.dgvHorseStats.Name = "dgvHorseStats";
            this.dgvHorseStats.ReadOnly = true;
            this.dgvHorseStats.RowHeadersVisible = false;
            this.dgvHorseStats.Size = new System.Drawing.Size(448, 138);
            this.dgvHorseStats.TabIndex = 1;
            this.dgvHorseStats.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvHorseStats_RowPostPaint);
            // 
            // IsCurrent
            // 
            this.IsCurrent.DataPropertyName = "IsCurrentHorse";
            this.IsCurrent.HeaderText = "IsCurrent";
            this.IsCurrent.Name = "IsCurrent";
            this.IsCurrent.ReadOnly = true;
            this.IsCurrent.Visible = false;
            // 
            // Fin
            // 
            this.Fin.DataPropertyName = "Pos";
            this.Fin.HeaderText = "Pos";
            this.Fin.Name = "Fin";
            this.Fin.ReadOnly = true;
            this.Fin.Width = 50;
            // 
            // TN
            // 
            this.TN.DataPropertyName = "TNDisplay";
            this.TN.HeaderText = "TN";
            this.TN.Name = "TN";
            this.TN.ReadOnly = true;
            this.TN.Width = 30;
            // 
            // Horse
            // 
            this.Horse.DataPropertyName = "Horse";
            this.Horse.HeaderText = "Horse";
            this.Horse.Name = "Horse";
            this.Horse.ReadOnly = true;
            this.Horse.Width = 150;
            // 
            // WIN
            // 
            this.WIN.DataPropertyName = "WNDisplay";
            this.WIN.HeaderText = "WIN";
            this.WIN.Name = "WIN";
            this.WIN.ReadOnly = true;
            this.WIN.Width = 50;
            // 
            // Place
            // 
            this.Place.DataPropertyName = "PDDisplay";
            this.Place.HeaderText = "PLACE";
            this.Place.Name = "Place";
            this.Place.ReadOnly = true;
            this.Place.Width = 50;
            // 
            // WGT
            // 
            this.WGT.DataPropertyName = "WGT";
            this.WGT.HeaderText = "AdjWgt";
            this.WGT.Name = "WGT";
            this.WGT.ReadOnly = true;
            this.WGT.Width = 60;
            // 
            // Marg
            // 
            this.Marg.DataPropertyName = "MargDisplay";
            this.Marg.HeaderText = "Marg";
            this.Marg.Name = "Marg";
            this.Marg.ReadOnly = true;
            this.Marg.Width = 50;
            // 
            // lblTrack
            // 
            this.lblTrack.AutoSize = true;
            this.lblTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTrack.Location = new System.Drawing.Point(12, 9);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new System.Drawing.Size(36, 13);
            this.lblTrack.TabIndex = 2;
            this.lblTrack.Text = "track";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(84, 9);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(28, 13);
            this.lblDate.TabIndex = 3;
            this.lblDate.Text = "date";
            // 
            // lblRaceNumber
            // 
            this.lblRaceNumber.AutoSize = true;
            this.lblRaceNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRaceNumber.Location = new System.Drawing.Point(183, 9);
            this.lblRaceNumber.Name = "lblRaceNumber";
            this.lblRaceNumber.Size = new System.Drawing.Size(77, 13);
            this.lblRaceNumber.TabIndex = 4;
            this.lblRaceNumber.Text = "race number";
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDistance.Location = new System.Drawing.Point(12, 44);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(27, 13);
            this.lblDistance.TabIndex = 5;
            this.lblDistance.Text = "dist";
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblClass.Location = new System.Drawing.Point(84, 44);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(36, 13);
            this.lblClass.TabIndex = 6;
            this.lblClass.Text = "class";
            // 
            // lblEarnings
            // 
            this.lblEarnings.AutoSize = true;
            this.lblEarnings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEarnings.Location = new System.Drawing.Point(158, 44);
            this.lblEarnings.Name = "lblEarnings";
            this.lblEarnings.Size = new System.Drawing.Size(55, 13);
            this.lblEarnings.TabIndex = 7;
            this.lblEarnings.Text = "earnings";
            // 
            // lblApprHeader
            // 
            this.lblApprHeader.AutoSize = true;
            this.lblApprHeader.Location = new System.Drawing.Point(255, 44);
            this.lblApprHeader.Name = "lblApprHeader";
            this.lblApprHeader.Size = new System.Drawing.Size(32, 13);
            this.lblApprHeader.TabIndex = 8;
            this.lblApprHeader.Text = "Appr:";
            // 
            // lblAppr
            // 
            this.lblAppr.AutoSize = true;
            this.lblAppr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAppr.Location = new System.Drawing.Point(293, 44);
            this.lblAppr.Name = "lblAppr";
            this.lblAppr.Size = new System.Drawing.Size(32, 13);
            this.lblAppr.TabIndex = 9;
            this.lblAppr.Text = "appr";
            // 
            // lblStrs
            // 
            this.lblStrs.AutoSize = true;
            this.lblStrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStrs.Location = new System.Drawing.Point(54, 78);
            this.lblStrs.Name = "lblStrs";
            this.lblStrs.Size = new System.Drawing.Size(27, 13);
            this.lblStrs.TabIndex = 11;
            this.lblStrs.Text = "strs";
            // 
            // lblStrsHeader
            // 
            this.lblStrsHeader.AutoSize = true;
            this.lblStrsHeader.Location = new System.Drawing.Point(16, 78);
            this.lblStrsHeader.Name = "lblStrsHeader";
            this.lblStrsHeader.Size = new System.Drawing.Size(28, 13);
            this.lblStrsHeader.TabIndex = 10;
            this.lblStrsHeader.Text = "Strs:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTime.Location = new System.Drawing.Point(121, 78);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(30, 13);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "time";
            // 
            // lblSTime
            // 
            this.lblSTime.AutoSize = true;
            this.lblSTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSTime.Location = new System.Drawing.Point(202, 78);
            this.lblSTime.Name = "lblSTime";
            this.lblSTime.Size = new System.Drawing.Size(58, 13);
            this.lblSTime.TabIndex = 13;
            this.lblSTime.Text = "sectional";
            // 
            // lblAgeR
            // 
            this.lblAgeR.AutoSize = true;
            this.lblAgeR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAgeR.Location = new System.Drawing.Point(317, 78);
            this.lblAgeR.Name = "lblAgeR";
            this.lblAgeR.Size = new System.Drawing.Size(38, 13);
            this.lblAgeR.TabIndex = 14;
            this.lblAgeR.Text = "AgeR";
            // 
            // lblSexR
            // 
            this.lblSexR.AutoSize = true;
            this.lblSexR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSexR.Location = new System.Drawing.Point(54, 108);
            this.lblSexR.Name = "lblSexR";
            this.lblSexR.Size = new System.Drawing.Size(37, 13);
            this.lblSexR.TabIndex = 15;
            this.lblSexR.Text = "SexR";
            // 
            // lblTrackCondition
            // 
            this.lblTrackCondition.AutoSize = true;
            this.lblTrackCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTrackCondition.Location = new System.Drawing.Point(196, 108);
            this.lblTrackCondition.Name = "lblTrackCondition";
            this.lblTrackCondition.Size = new System.Drawing.Size(97, 13);
            this.lblTrackCondition.TabIndex = 16;
            this.lblTrackCondition.Text = "Track Condition";
            // 
            // lblLim
            // 
            this.lblLim.AutoSize = true;
            this.lblLim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLim.Location = new System.Drawing.Point(350, 108);
            this.lblLim.Name = "lblLim";
            this.lblLim.Size = new System.Drawing.Size(26, 13);
            this.lblLim.TabIndex = 17;
            this.lblLim.Text = "Lim";
            // 
            // lblTimeHeader
            // 
            this.lblTimeHeader.AutoSize = true;
            this.lblTimeHeader.Location = new System.Drawing.Point(87, 78);
            this.lblTimeHeader.Name = "lblTimeHeader";
            this.lblTimeHeader.Size = new System.Drawing.Size(33, 13);
            this.lblTimeHeader.TabIndex = 18;
            this.lblTimeHeader.Text = "Time:";
            // 
            // lblSTimeHeader
            // 
            this.lblSTimeHeader.AutoSize = true;
            this.lblSTimeHeader.Location = new System.Drawing.Point(163, 78);
            this.lblSTimeHeader.Name = "lblSTimeHeader";
            this.lblSTimeHeader.Size = new System.Drawing.Size(40, 13);
            this.lblSTimeHeader.TabIndex = 19;
            this.lblSTimeHeader.Text = "STime:";
            // 
            // lblAgeRHeader
            // 
            this.lblAgeRHeader.AutoSize = true;
            this.lblAgeRHeader.Location = new System.Drawing.Point(271, 78);
            this.lblAgeRHeader.Name = "lblAgeRHeader";
            this.lblAgeRHeader.Size = new System.Drawing.Size(37, 13);
            this.lblAgeRHeader.TabIndex = 20;
            this.lblAgeRHeader.Text = "AgeR:";
            // 
            // lblSexRHeader
            // 
            this.lblSexRHeader.AutoSize = true;
            this.lblSexRHeader.Location = new System.Drawing.Point(12, 108);
            this.lblSexRHeader.Name = "lblSexRHeader";
            this.lblSexRHeader.Size = new System.Drawing.Size(36, 13);
            this.lblSexRHeader.TabIndex = 21;
            this.lblSexRHeader.Text = "SexR:";
            // 
            // lblTrackConditionHeader
            // 
            this.lblTrackConditionHeader.AutoSize = true;
            this.lblTrackConditionHeader.Location = new System.Drawing.Point(115, 108);
            this.lblTrackConditionHeader.Name = "lblTrackConditionHeader";
            this.lblTrackConditionHeader.Size = new System.Drawing.Size(85, 13);
            this.lblTrackConditionHeader.TabIndex = 22;
            this.lblTrackConditionHeader.Text = "Track Condition:";
            // 
            // lblLimHeader
            // 
            this.lblLimHeader.AutoSize = true;
            this.lblLimHeader.Location = new System.Drawing.Point(307, 108);
            this.lblLimHeader.Name = "lblLimHeader";
            this.lblLimHeader.Size = new System.Drawing.Size(27, 13);
            this.lblLimHeader.TabIndex = 23;
            this.lblLimHeader.Text = "Lmt:";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Fin";
            this.dataGridViewTextBoxColumn1.HeaderText = "Pos";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Horse";
            this.dataGridViewTextBoxColumn2.HeaderText = "Horse";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "WGT";
            this.dataGridViewTextBoxColumn3.HeaderText = "AdjWgt";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 60;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "WGT";
            this.dataGridViewTextBoxColumn4.HeaderText = "AdjWgt";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "WNDisplay";
            this.dataGridViewTextBoxColumn5.HeaderText = "WIN";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "PDDisplay";
            this.dataGridViewTextBoxColumn6.HeaderText = "PLACE";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 50;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "WGT";
            this.dataGridViewTextBoxColumn7.HeaderText = "AdjWgt";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 60;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "MargDisplay";
            this.dataGridViewTextBoxColumn8.HeaderText = "Marg";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 50;
            // 
            // lblQuinellaHeader
            // 
            this.lblQuinellaHeader.AutoSize = true;
            this.lblQuinellaHeader.Location = new System.Drawing.Point(16, 274);
            this.lblQuinellaHeader.Name = "lblQuinellaHeader";
            this.lblQuinellaHeader.Size = new System.Drawing.Size(48, 13);
            this.lblQuinellaHeader.TabIndex = 24;
            this.lblQuinellaHeader.Text = "Quinella:";
            this.lblQuinellaHeader.Click += new System.EventHandler(this.lblQuinellaHeader_Click);
            // 
            // lblQuinella
            // 
            this.lblQuinella.AutoSize = true;
            this.lblQuinella.Location = new System.Drawing.Point(70, 274);
            this.lblQuinella.Name = "lblQuinella";
            this.lblQuinella.Size = new System.Drawing.Size(43, 13);
            this.lblQuinella.TabIndex = 25;
            this.lblQuinella.Text = "quinella";
            // 
            // lblExacta
            // 
            this.lblExacta.AutoSize = true;
            this.lblExacta.Location = new System.Drawing.Point(70, 296);
            this.lblExacta.Name = "lblExacta";
            this.lblExacta.Size = new System.Drawing.Size(40, 13);
            this.lblExacta.TabIndex = 27;
            this.lblExacta.Text = "Exacta";
            // 
            // lblExactaHeader
            // 
            this.lblExactaHeader.AutoSize = true;
            this.lblExactaHeader.Location = new System.Drawing.Point(16, 296);
            this.lblExactaHeader.Name = "lblExactaHeader";
            this.lblExactaHeader.Size = new System.Drawing.Size(43, 13);
            this.lblExactaHeader.TabIndex = 26;
            this.lblExactaHeader.Text = "Exacta:";
            // 
            // lblTrifecta
            // 
            this.lblTrifecta.AutoSize = true;
            this.lblTrifecta.Location = new System.Drawing.Point(70, 320);
            this.lblTrifecta.Name = "lblTrifecta";
            this.lblTrifecta.Size = new System.Drawing.Size(43, 13);
            this.lblTrifecta.TabIndex = 29;
            this.lblTrifecta.Text = "Trifecta";
            // 
            // lblTrifectaHeader
            // 
            this.lblTrifectaHeader.AutoSize = true;
            this.lblTrifectaHeader.Location = new System.Drawing.Point(16, 320);
            this.lblTrifectaHeader.Name = "lblTrifectaHeader";
            this.lblTrifectaHeader.Size = new System.Drawing.Size(46, 13);
            this.lblTrifectaHeader.TabIndex = 28;
            this.lblTrifectaHeader.Text = "Trifecta:";
            // 
            // lblFirstFour
            // 
            this.lblFirstFour.AutoSize = true;
            this.lblFirstFour.Location = new System.Drawing.Point(70, 343);
            this.lblFirstFour.Name = "lblFirstFour";
            this.lblFirstFour.Size = new System.Drawing.Size(47, 13);
            this.lblFirstFour.TabIndex = 31;
            this.lblFirstFour.Text = "FirstFour";
            // 
            // lblFirstFourHeader
            // 
            this.lblFirstFourHeader.AutoSize = true;
            this.lblFirstFourHeader.Location = new System.Drawing.Point(16, 343);
            this.lblFirstFourHeader.Name = "lblFirstFourHeader";
            this.lblFirstFourHeader.Size = new System.Drawing.Size(53, 13);
            this.lblFirstFourHeader.TabIndex = 30;
            this.lblFirstFourHeader.Text = "First Four:";
            this.lblFirstFourHeader.Click += new System.EventHandler(this.lblFirstFourHeader_Click);
            // 
            // lblScratchings
            // 
            this.lblScratchings.AutoSize = true;
            this.lblScratchings.Location = new System.Drawing.Point(265, 274);
            this.lblScratchings.Name = "lblScratchings";
            this.lblScratchings.Size = new System.Drawing.Size(63, 13);
            this.lblScratchings.TabIndex = 33;
            this.lblScratchings.Text = "Scratchings";
            // 
            // lblScratchingsHeader
            // 
            this.lblScratchingsHeader.AutoSize = true;
            this.lblScratchingsHeader.Location = new System.Drawing.Point(196, 274);
            this.lblScratchingsHeader.Name = "lblScratchingsHeader";
            this.lblScratchingsHeader.Size = new System.Drawing.Size(66, 13);
            this.lblScratchingsHeader.TabIndex = 32;
            this.lblScratchingsHeader.Text = "Scratchings:";
            // 
            // RaceResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(476, 390);
            this.Controls.Add(this.lblScratchings);
            this.Controls.Add(this.lblScratchingsHeader);
            this.Controls.Add(this.lblFirstFour);
            this.Controls.Add(this.lblFirstFourHeader);
            this.Controls.Add(this.lblTrifecta);
            this.Controls.Add(this.lblTrifectaHeader);
            this.Controls.Add(this.lblExacta);
            this.Controls.Add(this.lblExactaHeader);
            this.Controls.Add(this.lblQuinella);
            this.Controls.Add(this.lblQuinellaHeader);
            this.Controls.Add(this.lblLimHeader);
            this.Controls.Add(this.lblTrackConditionHeader);
            this.Controls.Add(this.lblSexRHeader);
            this.Controls.Add(this.lblAgeRHeader);
            this.Controls.Add(this.lblSTimeHeader);
            this.Controls.Add(this.lblTimeHeader);
            this.Controls.Add(this.lblLim);
            this.Controls.Add(this.lblTrackCondition);
            this.Controls.Add(this.lblSexR);
            this.Controls.Add(this.lblAgeR);
            this.Controls.Add(this.lblSTime);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblStrs);
            this.Controls.Add(this.lblStrsHeader);
            this.Controls.Add(this.lblAppr);
            this.Controls.Add(this.lblApprHeader);
            this.Controls.Add(this.lblEarnings);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.lblRaceNumber);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblTrack);
            this.Controls.Add(this.dgvHorseStats);
            this.Name = "RaceResult";
            this.Text = "Race Results";
            this.Resize += new System.EventHandler(this.RaceResult_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorseStats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// BindData sets this grid's DataSource. BindHorseStats sets its location and size, and the
        /// Resize handler keeps its width in step with the form.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvHorseStats;
        private System.Windows.Forms.Label lblTrack;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblRaceNumber;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label lblEarnings;
        private System.Windows.Forms.Label lblApprHeader;
        private System.Windows.Forms.Label lblAppr;
        private System.Windows.Forms.Label lblStrs;
        private System.Windows.Forms.Label lblStrsHeader;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblSTime;
        private System.Windows.Forms.Label lblAgeR;
        private System.Windows.Forms.Label lblSexR;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label lblTrackCondition;
        private System.Windows.Forms.Label lblLim;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label lblTimeHeader;
        private System.Windows.Forms.Label lblSTimeHeader;
        private System.Windows.Forms.Label lblAgeRHeader;
        private System.Windows.Forms.Label lblSexRHeader;
        private System.Windows.Forms.Label lblTrackConditionHeader;
        private System.Windows.Forms.Label lblLimHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsCurrent;
        /// <summary>
        /// Fin is the visible column bound to Pos, the same value BindData sorts the rows by.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Fin;
        private System.Windows.Forms.DataGridViewTextBoxColumn TN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Horse;
        private System.Windows.Forms.DataGridViewTextBoxColumn WIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Place;
        private System.Windows.Forms.DataGridViewTextBoxColumn WGT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Marg;
        /// <summary>
        /// The four bet headers are stacked one YStep apart beneath the grid, and their value
        /// labels are filled from the race payouts.
        /// </summary>
        private System.Windows.Forms.Label lblQuinellaHeader;
        private System.Windows.Forms.Label lblQuinella;
        private System.Windows.Forms.Label lblExacta;
        private System.Windows.Forms.Label lblExactaHeader;
        private System.Windows.Forms.Label lblTrifecta;
        private System.Windows.Forms.Label lblTrifectaHeader;
        private System.Windows.Forms.Label lblFirstFour;
        private System.Windows.Forms.Label lblFirstFourHeader;
        private System.Windows.Forms.Label lblScratchings;
        private System.Windows.Forms.Label lblScratchingsHeader;
    }
}
