/*
 * Displays one race: a block of header labels and a grid listing the first four finishers with
 * their win and place prices. The owner calls BindHorseStats with a meeting and a race. It fetches
 * the SB and TB price lists for that meeting id and race number from MeetingLoader.Instance, and
 * BindData matches them to the placed tab numbers and binds the rows. BindHorseStats then sets
 * each label's text, repositions the labels in rows and puts the grid beneath them. The
 * constructor wires Resize, which keeps the grid's width in step with the control, and
 * RowPostPaint, which bolds rows that IsCurrentHorse accepts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;

namespace Horse.Controls
{
    /// <summary>
    /// Shows one race's header details and a grid of its first four finishers with tote, fixed and
    /// bookmaker prices.
    /// </summary>
    public class RaceResultsControl : UserControl
    {
        /// <summary>
        /// Horizontal gap in pixels between labels placed on the same row.
        /// </summary>
        private const int XStep = 10;
        /// <summary>
        /// Vertical distance in pixels between successive label rows.
        /// </summary>
        private const int YStep = 20;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Label lblScratchingsHeader;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Label lblLimHeader;
        private Label lblTrackConditionHeader;
        private Label lblSexRHeader;
        private Label lblAgeRHeader;
        private Label lblScratchings;
        private Label lblFirstFour;
        private Label lblFirstFourHeader;
        private Label lblTrifecta;
        private Label lblTrifectaHeader;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private Label lblExacta;
        private Label lblExactaHeader;
        private Label lblQuinella;
        private Label lblQuinellaHeader;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private Label lblLim;
        private Label lblTrackCondition;
        private Label lblSexR;
        private Label lblAgeR;
        private Label lblStrs;
        private Label lblStrsHeader;
        private Label lblAppr;
        private Label lblApprHeader;
        private Label lblEarnings;
        private Label lblClass;
        private Label lblDistance;
        private Label lblRaceNumber;
        private Label lblDate;
        private Label lblTrack;
        private DataGridView dgvHorseStats;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        /// <summary>
        /// These eleven columns are the ones AddRange puts into the grid, and their order there is
        /// the on-screen order. Each DataPropertyName must match a public property of
        /// RaceResultInfo. Fin binds to Pos, and the price columns bind to the *_D properties
        /// rather than to the raw values set in BindData.
        /// </summary>
        private DataGridViewTextBoxColumn Fin;
        private DataGridViewTextBoxColumn TN;
        private DataGridViewTextBoxColumn Horse;
        private DataGridViewTextBoxColumn TopW;
        private DataGridViewTextBoxColumn WN;
        private DataGridViewTextBoxColumn TB2W;
        private DataGridViewTextBoxColumn SB2W;
        private DataGridViewTextBoxColumn TopP;
        private DataGridViewTextBoxColumn PD1;
        private DataGridViewTextBoxColumn TB2P;
        private DataGridViewTextBoxColumn SB2P;
        /// <summary>
        /// Dispose disposes this only when it is non-null, and InitializeComponent does not assign
        /// it.
        /// </summary>
        private IContainer components = null;

        #region  Public Methods

        public RaceResultsControl()
        {
            // This must run before the next lines, because dgvHorseStats is created inside it, and
            // subscribing to its event while it is still null would throw a
            // NullReferenceException.
            InitializeComponent();
            Resize += RaceResultsControl_Resize;
            dgvHorseStats.RowPostPaint += dgvHorseStats_RowPostPaint;
            // This must be false before DataSource is first set. Otherwise the grid adds a
            // generated column for every public property of the bound items.
            dgvHorseStats.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Fills the header labels and the finisher table for one race. If either argument is null,
        /// nothing changes and the panel keeps whatever it showed before.
        /// </summary>
        public void BindHorseStats(MeetingInfo currentMeeting, RaceInfo raceInfo)
        {
            // The meeting supplies the Id for both price lookups and the Track text. The race
            // supplies the race number, the placed tab numbers and every other label value.
            if (currentMeeting != null && raceInfo != null)
            {
                // The grid is bound first. The labels are then laid out left to right by chaining
                // each one to the previous label's Right edge.
                BindData(raceInfo, MeetingLoader.Instance.GetSBInfos(currentMeeting.Id, raceInfo.RaceNumber), MeetingLoader.Instance.GetTBInfos(currentMeeting.Id, raceInfo.RaceNumber));
                // Each AutoSize label widens only when its Text is set. A label's text must
                // therefore be set before the next label is placed from its Right, or the next
                // label overlaps it.
                lblTrack.Text = currentMeeting.Track;
                // Example: with lblTrack at X 3 and width 36, lblDate lands at 3 + 36 + 10 = 49.
                lblDate.Location = new Point(lblTrack.Right + XStep, lblTrack.Location.Y);
                lblDate.Text = raceInfo.DateDisplay;
                lblRaceNumber.Location = new Point(lblDate.Right + XStep, lblDate.Location.Y);
                lblRaceNumber.Text = raceInfo.RaceNumber.ToString();
                // A new row starts at the left edge of the row above and YStep (20) pixels lower.
                lblDistance.Location = new Point(lblTrack.Left, lblTrack.Location.Y + YStep);
                lblDistance.Text = raceInfo.DistanceDisplay;
                // Row two, traced with the designer's lblTrack at (3, 0): lblDistance lands at (3,
                // 20), and each label after it is chained off the previous Right. Later rows
                // follow the same rule, so the rows land at Y 0, 20, 40, 60, 80, 100 and 120.
                lblClass.Location = new Point(lblDistance.Right + XStep, lblDistance.Location.Y);
                lblClass.Text = raceInfo.ClassOfRace;
                lblEarnings.Location = new Point(lblClass.Right + XStep, lblClass.Location.Y);
                lblEarnings.Text = raceInfo.Earnings;
                lblApprHeader.Location = new Point(lblEarnings.Right + XStep, lblEarnings.Location.Y);
                // A value label sits directly against its header with no XStep gap.
                lblAppr.Location = new Point(lblApprHeader.Right, lblApprHeader.Location.Y);
                lblAppr.Text = raceInfo.ClaimingDisplay;
                // Row three starts under lblDistance rather than under lblTrack, so every row
                // inherits its X from the row above. The designer's X of 8 for lblStrsHeader is
                // replaced by 3.
                lblStrsHeader.Location = new Point(lblDistance.Left, lblDistance.Location.Y + YStep);
                lblStrs.Location = new Point(lblStrsHeader.Right, lblStrsHeader.Location.Y);
                // The invariant culture keeps the decimal separator as '.' whatever the user's
                // regional settings.
                lblStrs.Text = raceInfo.STRS.ToString(CultureInfo.InvariantCulture);
                // lblAgeRHeader is placed from lblStrs.Right, which is correct only because the
                // STRS text was set on the line before.
                lblAgeRHeader.Location = new Point(lblStrs.Right + XStep, lblStrs.Location.Y);
                lblAgeR.Location = new Point(lblAgeRHeader.Right, lblAgeRHeader.Location.Y);
                lblAgeR.Text = raceInfo.AgeRestrictions;
                lblSexRHeader.Location = new Point(lblStrsHeader.Left, lblStrsHeader.Location.Y + YStep);
                lblSexR.Location = new Point(lblSexRHeader.Right, lblSexRHeader.Location.Y);
                lblSexR.Text = raceInfo.SexRestrictions;
                lblTrackConditionHeader.Location = new Point(lblSexR.Right + XStep, lblSexR.Location.Y);
                lblTrackCondition.Location = new Point(lblTrackConditionHeader.Right, lblTrackConditionHeader.Location.Y);
                lblTrackCondition.Text = raceInfo.Going;
                lblLimHeader.Location = new Point(lblTrackCondition.Right + XStep, lblTrackCondition.Location.Y);
                lblLim.Location = new Point(lblLimHeader.Right, lblLimHeader.Location.Y);
                lblLim.Text = raceInfo.LimitWeight.ToString(CultureInfo.InvariantCulture);
                // Location.X equals Left here, so this row and the next two keep the same left
                // edge as the rows above.
                lblQuinellaHeader.Location = new Point(lblSexRHeader.Location.X, lblSexRHeader.Location.Y + YStep);
                lblQuinella.Location = new Point(lblQuinellaHeader.Right, lblQuinellaHeader.Location.Y);
                // raceInfo is already known to be non-null here, so only the "$" branch runs.
                lblQuinella.Text = raceInfo != null ? "$" + raceInfo.QN.ToString(CultureInfo.InvariantCulture) : string.Empty;
                lblScratchingsHeader.Location = new Point(lblQuinella.Right + XStep, lblQuinella.Location.Y);
                lblScratchings.Location = new Point(lblScratchingsHeader.Right, lblScratchingsHeader.Location.Y);
                // Unlike the other three amounts on these rows, scratchings get no "$" prefix.
                lblScratchings.Text = raceInfo != null ? raceInfo.SCRS.ToString(CultureInfo.InvariantCulture) : string.Empty;
                lblExactaHeader.Location = new Point(lblQuinellaHeader.Location.X, lblQuinellaHeader.Location.Y + YStep);
                lblExacta.Location = new Point(lblExactaHeader.Right, lblExactaHeader.Location.Y);
                lblExacta.Text = raceInfo != null ? "$" + raceInfo.EX.ToString(CultureInfo.InvariantCulture) : string.Empty;
                lblTrifectaHeader.Location = new Point(lblExacta.Right + XStep, lblExacta.Location.Y);
                lblTrifecta.Location = new Point(lblTrifectaHeader.Right, lblTrifectaHeader.Location.Y);
                lblTrifecta.Text = raceInfo != null ? "$" + raceInfo.TT.ToString(CultureInfo.InvariantCulture) : string.Empty;
                lblFirstFourHeader.Location = new Point(lblExactaHeader.Location.X, lblExactaHeader.Location.Y + YStep);
                lblFirstFour.Location = new Point(lblFirstFourHeader.Right, lblFirstFourHeader.Location.Y);
                lblFirstFour.Text = raceInfo != null ? "$" + raceInfo.FF.ToString(CultureInfo.InvariantCulture) : string.Empty;
                // The grid goes one row below First Four. Example: a control 368 high with the
                // grid at Y 143 gives a height of 368 - 143 - 60 = 165.
                dgvHorseStats.Location = new Point(lblFirstFourHeader.Left, lblFirstFourHeader.Location.Y + YStep);
                // Example: at the designer width of 660 the grid is 630 wide, and the same formula
                // is reapplied on every Resize.
                dgvHorseStats.Width = this.Width - 30;
                // Traced from the rows above, the grid's Y is 120 + 20 = 140, so at the designer
                // height of 368 its height is 368 - 140 - 60 = 168.
                dgvHorseStats.Height = this.Height - dgvHorseStats.Location.Y - 60;
            }
        }

        /// <summary>
        /// Binds the data.
        /// </summary>
        /// <param name="raceInfo">The race info.</param>
        /// <param name="sbInfos">The sb infos.</param>
        private void BindData(RaceInfo raceInfo, List<SBInfo> sbInfos, List<TBInfo> tbInfos)
        {
            // Each of the first four finishers is matched by tab number (T1 to T4) against both
            // price lists. FirstOrDefault means that if a tab number appears twice in a list, only
            // its first entry is used.
            var firstAtSb = sbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T1);
            // A lookup that finds nothing returns null, and the place blocks below test for that.
            var firstAtTb = tbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T1);
            var secondAtSb = sbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T2);
            var secondAtTb = tbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T2);
            var thirdAtSb = sbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T3);
            var thirdAtTb = tbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T3);
            var fourthAtSb = sbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T4);
            var fourthAtTb = tbInfos.FirstOrDefault(item => item.TabNumber == raceInfo.T4);

            // Rows are added in place order and the grid shows them in list order, so Pos 1 to 4
            // run top to bottom, with gaps where a place was skipped.
            var raceResults = new List<RaceResultInfo>();
            // A row is added only when the runner appears in at least one list. Missing places are
            // skipped, so the table can have fewer than four rows, but Pos still shows the real
            // finishing place.
            if (firstAtSb != null || firstAtTb != null)
            {
                // TN and Horse come only from the SB entry. A runner found only in the TB list
                // shows TN 0 and a blank name.
                raceResults.Add(new RaceResultInfo
                    {
                        Pos = 1,
                        TN = firstAtSb != null ? firstAtSb.TabNumber : 0,
                        Horse = firstAtSb != null ? firstAtSb.Horse : string.Empty,
                        TopW = firstAtSb != null ? firstAtSb.TopW : 0,
                        WN = raceInfo.WN,
                        TB2W = firstAtTb != null ? firstAtTb.TB2W : 0,
                        SB2W = firstAtSb != null ? firstAtSb.SB2W : 0,
                        TopP = firstAtSb != null ? firstAtSb.TopP : 0,
                        PD1 = raceInfo.PD1,
                        TB2P = firstAtTb != null ? firstAtTb.TB2P : 0,
                        SB2P = firstAtSb != null ? firstAtSb.SB2P : 0
                    });
            }

            // Second place: WN is not assigned here, so only the first row carries raceInfo.WN.
            // The PD1 property holds each place's own PD value, which is raceInfo.PD2 here, so the
            // grid's PD1 column shows it.
            if (secondAtSb != null || secondAtTb != null)
            {
                raceResults.Add(new RaceResultInfo
                    {
                        Pos = 2,
                        TN = secondAtSb != null ? secondAtSb.TabNumber : 0,
                        Horse = secondAtSb != null ? secondAtSb.Horse : string.Empty,
                        TopW = secondAtSb != null ? secondAtSb.TopW : 0,
                        TB2W = secondAtTb != null ? secondAtTb.TB2W : 0,
                        SB2W = secondAtSb != null ? secondAtSb.SB2W : 0,
                        TopP = secondAtSb != null ? secondAtSb.TopP : 0,
                        PD1 = raceInfo.PD2,
                        TB2P = secondAtTb != null ? secondAtTb.TB2P : 0,
                        SB2P = secondAtSb != null ? secondAtSb.SB2P : 0
                    });
            }

            // Third place follows the same pattern, taking PD1 from raceInfo.PD3.
            if (thirdAtSb != null || thirdAtTb != null)
            {
                raceResults.Add(new RaceResultInfo
                    {
                        Pos = 3,
                        TN = thirdAtSb != null ? thirdAtSb.TabNumber : 0,
                        Horse = thirdAtSb != null ? thirdAtSb.Horse : string.Empty,
                        TopW = thirdAtSb != null ? thirdAtSb.TopW : 0,
                        TB2W = thirdAtTb != null ? thirdAtTb.TB2W : 0,
                        SB2W = thirdAtSb != null ? thirdAtSb.SB2W : 0,
                        TopP = thirdAtSb != null ? thirdAtSb.TopP : 0,
                        PD1 = raceInfo.PD3,
                        TB2P = thirdAtTb != null ? thirdAtTb.TB2P : 0,
                        SB2P = thirdAtSb != null ? thirdAtSb.SB2P : 0
                    });
            }

            // Fourth place: neither WN nor PD1 is assigned, so both keep whatever value a new
            // RaceResultInfo starts with.
            if (fourthAtSb != null || fourthAtTb != null)
            {
                raceResults.Add(new RaceResultInfo
                    {
                        Pos = 4,
                        TN = fourthAtSb != null ? fourthAtSb.TabNumber : 0,
                        Horse = fourthAtSb != null ? fourthAtSb.Horse : string.Empty,
                        TopW = fourthAtSb != null ? fourthAtSb.TopW : 0,
                        TB2W = fourthAtTb != null ? fourthAtTb.TB2W : 0,
                        SB2W = fourthAtSb != null ? fourthAtSb.SB2W : 0,
                        TopP = fourthAtSb != null ? fourthAtSb.TopP : 0,
                        TB2P = fourthAtTb != null ? fourthAtTb.TB2P : 0,
                        SB2P = fourthAtSb != null ? fourthAtSb.SB2P : 0
                    });
            }

            // AutoGenerateColumns is false, so only the designer columns appear, each bound
            // through its DataPropertyName to a *_D property of RaceResultInfo.
            dgvHorseStats.DataSource = raceResults;
        }

        #endregion

        /// <summary>
        /// Only the width follows the control. The grid's height is recalculated only in
        /// BindHorseStats.
        /// </summary>
        private void RaceResultsControl_Resize(object sender, EventArgs e)
        {
            // Example: at a control width of 500 the grid becomes 470 wide.
            dgvHorseStats.Width = this.Width - 30;
        }

        private void dgvHorseStats_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // RowPostPaint fires after each row is painted, so this check repeats on every
            // repaint. e.RowIndex is the index of the row just painted.
            BoldLine(dgvHorseStats.Rows[e.RowIndex]);
        }

        /// <summary>
        /// A row counts as current only when the text in its first cell parses as the boolean true.
        /// Null, empty or unparsable text gives false.
        /// </summary>
        private bool IsCurrentHorse(DataGridViewRow row)
        {
            // The null test comes first because calling ToString on a null Value would throw.
            if (row.Cells[0].Value != null && !string.IsNullOrEmpty(row.Cells[0].Value.ToString()))
            {
                bool result;
                // TryParse accepts "true" or "false" in any letter case and sets result to false
                // when the text is neither, so no separate failure branch is needed.
                bool.TryParse(row.Cells[0].Value.ToString(), out result);
                return result;
            }

            return false;
        }

        private void BoldLine(DataGridViewRow row)
        {
            if (IsCurrentHorse(row))
            {
                // The bold font is built from the control's own Font with Bold added. The check
                // only ever turns bold on, so a row that fails it keeps its current style.
                row.DefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose call, not from a finalizer, and then
        /// UserControl releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every label and the grid with starting positions, texts and styles inside
        /// BeginInit and SuspendLayout, so the grid and the layout are settled once at the end.
        /// After BindHorseStats has run, only lblTrack keeps its Location from here, while the
        /// header labels keep the Text set here. The grid is read-only, with no row headers, and
        /// users cannot add, delete or resize rows.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            this.lblScratchingsHeader = new Label();
            this.lblLimHeader = new Label();
            this.lblTrackConditionHeader = new Label();
            this.lblSexRHeader = new Label();
            this.lblAgeRHeader = new Label();
            this.lblScratchings = new Label();
            this.lblFirstFour = new Label();
            this.lblFirstFourHeader = new Label();
            this.lblTrifecta = new Label();
            this.lblTrifectaHeader = new Label();
            this.lblExacta = new Label();
            this.lblExactaHeader = new Label();
            this.lblQuinella = new Label();
            this.lblQuinellaHeader = new Label();
            this.lblLim = new Label();
            this.lblTrackCondition = new Label();
            this.lblSexR = new Label();
            this.lblAgeR = new Label();
            this.lblStrs = new Label();
            this.lblStrsHeader = new Label();
            this.lblAppr = new Label();
            this.lblApprHeader = new Label();
            this.lblEarnings = new Label();
            this.lblClass = new Label();
            this.lblDistance = new Label();
            this.lblRaceNumber = new Label();
            this.lblDate = new Label();
            this.lblTrack = new Label();
            this.dgvHorseStats = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.Fin = new DataGridViewTextBoxColumn();
            this.TN = new DataGridViewTextBoxColumn();
            this.Horse = new DataGridViewTextBoxColumn();
            this.TopW = new DataGridViewTextBoxColumn();
            this.WN = new DataGridViewTextBoxColumn();
            this.TB2W = new DataGridViewTextBoxColumn();
            this.SB2W = new DataGridViewTextBoxColumn();
            this.TopP = new DataGridViewTextBoxColumn();
            this.PD1 = new DataGridViewTextBoxColumn();
            this.TB2P = new DataGridViewTextBoxColumn();
            this.SB2P = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvHorseStats)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScratchingsHeader
            // 
            this.lblScratchingsHeader.AutoSize = true;
            this.lblScratchingsHeader.Location = new Point(429, 0);
            this.lblScratchingsHeader.Name = "lblScratchingsHeader";
            this.lblScratchingsHeader.Size = new Size(66, 13);
            this.lblScratchingsHeader.TabIndex = 65;
            this.lblScratchingsHeader.Text = "Scratchings:";
            // 
            // lblLimHeader
            // 
            this.lblLimHeader.AutoSize = true;
            this.lblLimHeader.Location = new Point(347, 115);
            this.lblLimHeader.Name = "lblLimHeader";
            this.lblLimHeader.Size = new Size(27, 13);
            this.lblLimHeader.TabIndex = 56;
            this.lblLimHeader.Text = "Lmt:";
            // 
            // lblTrackConditionHeader
            // 
            this.lblTrackConditionHeader.AutoSize = true;
            this.lblTrackConditionHeader.Location = new Point(123, 115);
            this.lblTrackConditionHeader.Name = "lblTrackConditionHeader";
            this.lblTrackConditionHeader.Size = new Size(85, 13);
            this.lblTrackConditionHeader.TabIndex = 55;
            this.lblTrackConditionHeader.Text = "Track Condition:";
            // 
            // lblSexRHeader
            // 
            this.lblSexRHeader.AutoSize = true;
            this.lblSexRHeader.Location = new Point(3, 115);
            this.lblSexRHeader.Name = "lblSexRHeader";
            this.lblSexRHeader.Size = new Size(36, 13);
            this.lblSexRHeader.TabIndex = 54;
            this.lblSexRHeader.Text = "SexR:";
            // 
            // lblAgeRHeader
            // 
            this.lblAgeRHeader.AutoSize = true;
            this.lblAgeRHeader.Location = new Point(123, 80);
            this.lblAgeRHeader.Name = "lblAgeRHeader";
            this.lblAgeRHeader.Size = new Size(37, 13);
            this.lblAgeRHeader.TabIndex = 53;
            this.lblAgeRHeader.Text = "AgeR:";
            // 
            // lblScratchings
            // 
            this.lblScratchings.AutoSize = true;
            this.lblScratchings.Location = new Point(511, 0);
            this.lblScratchings.Name = "lblScratchings";
            this.lblScratchings.Size = new Size(63, 13);
            this.lblScratchings.TabIndex = 66;
            this.lblScratchings.Text = "Scratchings";
            // 
            // lblFirstFour
            // 
            this.lblFirstFour.AutoSize = true;
            this.lblFirstFour.Location = new Point(511, 115);
            this.lblFirstFour.Name = "lblFirstFour";
            this.lblFirstFour.Size = new Size(47, 13);
            this.lblFirstFour.TabIndex = 64;
            this.lblFirstFour.Text = "FirstFour";
            // 
            // lblFirstFourHeader
            // 
            this.lblFirstFourHeader.AutoSize = true;
            this.lblFirstFourHeader.Location = new Point(442, 115);
            this.lblFirstFourHeader.Name = "lblFirstFourHeader";
            this.lblFirstFourHeader.Size = new Size(53, 13);
            this.lblFirstFourHeader.TabIndex = 63;
            this.lblFirstFourHeader.Text = "First Four:";
            // 
            // lblTrifecta
            // 
            this.lblTrifecta.AutoSize = true;
            this.lblTrifecta.Location = new Point(286, 80);
            this.lblTrifecta.Name = "lblTrifecta";
            this.lblTrifecta.Size = new Size(43, 13);
            this.lblTrifecta.TabIndex = 62;
            this.lblTrifecta.Text = "Trifecta";
            // 
            // lblTrifectaHeader
            // 
            this.lblTrifectaHeader.AutoSize = true;
            this.lblTrifectaHeader.Location = new Point(233, 80);
            this.lblTrifectaHeader.Name = "lblTrifectaHeader";
            this.lblTrifectaHeader.Size = new Size(46, 13);
            this.lblTrifectaHeader.TabIndex = 61;
            this.lblTrifectaHeader.Text = "Trifecta:";
            // 
            // lblExacta
            // 
            this.lblExacta.AutoSize = true;
            this.lblExacta.Location = new Point(429, 41);
            this.lblExacta.Name = "lblExacta";
            this.lblExacta.Size = new Size(40, 13);
            this.lblExacta.TabIndex = 60;
            this.lblExacta.Text = "Exacta";
            // 
            // lblExactaHeader
            // 
            this.lblExactaHeader.AutoSize = true;
            this.lblExactaHeader.Location = new Point(380, 41);
            this.lblExactaHeader.Name = "lblExactaHeader";
            this.lblExactaHeader.Size = new Size(43, 13);
            this.lblExactaHeader.TabIndex = 59;
            this.lblExactaHeader.Text = "Exacta:";
            // 
            // lblQuinella
            // 
            this.lblQuinella.AutoSize = true;
            this.lblQuinella.Location = new Point(380, 0);
            this.lblQuinella.Name = "lblQuinella";
            this.lblQuinella.Size = new Size(43, 13);
            this.lblQuinella.TabIndex = 58;
            this.lblQuinella.Text = "quinella";
            // 
            // lblQuinellaHeader
            // 
            this.lblQuinellaHeader.AutoSize = true;
            this.lblQuinellaHeader.Location = new Point(315, 0);
            this.lblQuinellaHeader.Name = "lblQuinellaHeader";
            this.lblQuinellaHeader.Size = new Size(48, 13);
            this.lblQuinellaHeader.TabIndex = 57;
            this.lblQuinellaHeader.Text = "Quinella:";
            // 
            // lblLim
            // 
            this.lblLim.AutoSize = true;
            this.lblLim.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblLim.Location = new Point(397, 115);
            this.lblLim.Name = "lblLim";
            this.lblLim.Size = new Size(26, 13);
            this.lblLim.TabIndex = 50;
            this.lblLim.Text = "Lim";
            // 
            // lblTrackCondition
            // 
            this.lblTrackCondition.AutoSize = true;
            this.lblTrackCondition.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblTrackCondition.Location = new Point(218, 115);
            this.lblTrackCondition.Name = "lblTrackCondition";
            this.lblTrackCondition.Size = new Size(97, 13);
            this.lblTrackCondition.TabIndex = 49;
            this.lblTrackCondition.Text = "Track Condition";
            // 
            // lblSexR
            // 
            this.lblSexR.AutoSize = true;
            this.lblSexR.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblSexR.Location = new Point(52, 115);
            this.lblSexR.Name = "lblSexR";
            this.lblSexR.Size = new Size(37, 13);
            this.lblSexR.TabIndex = 48;
            this.lblSexR.Text = "SexR";
            // 
            // lblAgeR
            // 
            this.lblAgeR.AutoSize = true;
            this.lblAgeR.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblAgeR.Location = new Point(173, 80);
            this.lblAgeR.Name = "lblAgeR";
            this.lblAgeR.Size = new Size(38, 13);
            this.lblAgeR.TabIndex = 47;
            this.lblAgeR.Text = "AgeR";
            // 
            // lblStrs
            // 
            this.lblStrs.AutoSize = true;
            this.lblStrs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblStrs.Location = new Point(52, 80);
            this.lblStrs.Name = "lblStrs";
            this.lblStrs.Size = new Size(27, 13);
            this.lblStrs.TabIndex = 44;
            this.lblStrs.Text = "strs";
            // 
            // lblStrsHeader
            // 
            this.lblStrsHeader.AutoSize = true;
            this.lblStrsHeader.Location = new Point(8, 80);
            this.lblStrsHeader.Name = "lblStrsHeader";
            this.lblStrsHeader.Size = new Size(28, 13);
            this.lblStrsHeader.TabIndex = 43;
            this.lblStrsHeader.Text = "Strs:";
            // 
            // lblAppr
            // 
            this.lblAppr.AutoSize = true;
            this.lblAppr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblAppr.Location = new Point(331, 41);
            this.lblAppr.Name = "lblAppr";
            this.lblAppr.Size = new Size(32, 13);
            this.lblAppr.TabIndex = 42;
            this.lblAppr.Text = "appr";
            // 
            // lblApprHeader
            // 
            this.lblApprHeader.AutoSize = true;
            this.lblApprHeader.Location = new Point(286, 41);
            this.lblApprHeader.Name = "lblApprHeader";
            this.lblApprHeader.Size = new Size(32, 13);
            this.lblApprHeader.TabIndex = 41;
            this.lblApprHeader.Text = "Appr:";
            // 
            // lblEarnings
            // 
            this.lblEarnings.AutoSize = true;
            this.lblEarnings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblEarnings.Location = new Point(173, 41);
            this.lblEarnings.Name = "lblEarnings";
            this.lblEarnings.Size = new Size(55, 13);
            this.lblEarnings.TabIndex = 40;
            this.lblEarnings.Text = "earnings";
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblClass.Location = new Point(87, 41);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new Size(36, 13);
            this.lblClass.TabIndex = 39;
            this.lblClass.Text = "class";
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblDistance.Location = new Point(3, 41);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new Size(27, 13);
            this.lblDistance.TabIndex = 38;
            this.lblDistance.Text = "dist";
            // 
            // lblRaceNumber
            // 
            this.lblRaceNumber.AutoSize = true;
            this.lblRaceNumber.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblRaceNumber.Location = new Point(202, 0);
            this.lblRaceNumber.Name = "lblRaceNumber";
            this.lblRaceNumber.Size = new Size(77, 13);
            this.lblRaceNumber.TabIndex = 37;
            this.lblRaceNumber.Text = "race number";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(87, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(28, 13);
            this.lblDate.TabIndex = 36;
            this.lblDate.Text = "date";
            // 
            // lblTrack
            // 
            this.lblTrack.AutoSize = true;
            this.lblTrack.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblTrack.Location = new Point(3, 0);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new Size(36, 13);
            this.lblTrack.TabIndex = 35;
            this.lblTrack.Text = "track";
            // 
            // dgvHorseStats
            // 
            this.dgvHorseStats.AllowUserToAddRows = false;
            this.dgvHorseStats.AllowUserToDeleteRows = false;
            this.dgvHorseStats.AllowUserToResizeRows = false;
            this.dgvHorseStats.BackgroundColor = SystemColors.Window;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvHorseStats.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvHorseStats.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHorseStats.Columns.AddRange(new DataGridViewColumn[] {
            this.Fin,
            this.TN,
            this.Horse,
            this.TopW,
            this.WN,
            this.TB2W,
            this.SB2W,
            this.TopP,
            this.PD1,
            this.TB2P,
            this.SB2P});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvHorseStats.DefaultCellStyle = defaultCellStyle;
            this.dgvHorseStats.Location = new Point(3, 143);
            this.dgvHorseStats.Name = "dgvHorseStats";
            this.dgvHorseStats.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvHorseStats.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dgvHorseStats.RowHeadersVisible = false;
            this.dgvHorseStats.Size = new Size(653, 203);
            this.dgvHorseStats.TabIndex = 34;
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
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "PD1_D";
            this.dataGridViewTextBoxColumn9.HeaderText = "PP Tote";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 80;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "TB2P_D";
            this.dataGridViewTextBoxColumn10.HeaderText = "PP Fixed";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 80;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "SB2P_D";
            this.dataGridViewTextBoxColumn11.HeaderText = "PP Sportsbet";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Width = 70;
            // 
            // Fin
            // 
            this.Fin.DataPropertyName = "Pos";
            this.Fin.HeaderText = "Pos";
            this.Fin.Name = "Fin";
            this.Fin.ReadOnly = true;
            this.Fin.Width = 40;
            // 
            // TN
            // 
            this.TN.DataPropertyName = "TN";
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
            // TopW
            // 
            this.TopW.DataPropertyName = "TopW_D";
            this.TopW.HeaderText = "WP TT/SP";
            this.TopW.Name = "TopW";
            this.TopW.ReadOnly = true;
            this.TopW.Width = 50;
            // 
            // WN
            // 
            this.WN.DataPropertyName = "WN_D";
            this.WN.HeaderText = "WP Tote";
            this.WN.Name = "WN";
            this.WN.ReadOnly = true;
            this.WN.Width = 50;
            // 
            // TB2W
            // 
            this.TB2W.DataPropertyName = "TB2W_D";
            this.TB2W.HeaderText = "WP Fixed";
            this.TB2W.Name = "TB2W";
            this.TB2W.ReadOnly = true;
            this.TB2W.Width = 50;
            // 
            // SB2W
            // 
            this.SB2W.DataPropertyName = "SB2W_D";
            this.SB2W.HeaderText = "WP Sportsbet";
            this.SB2W.Name = "SB2W";
            this.SB2W.ReadOnly = true;
            this.SB2W.Width = 70;
            // 
            // TopP
            // 
            this.TopP.DataPropertyName = "TopP_D";
            this.TopP.HeaderText = "PP TT/SP";
            this.TopP.Name = "TopP";
            this.TopP.ReadOnly = true;
            this.TopP.Width = 50;
            // 
            // PD1
            // 
            this.PD1.DataPropertyName = "PD1_D";
            this.PD1.HeaderText = "PP Tote";
            this.PD1.Name = "PD1";
            this.PD1.ReadOnly = true;
            this.PD1.Width = 50;
            // 
            // TB2P
            // 
            this.TB2P.DataPropertyName = "TB2P_D";
            this.TB2P.HeaderText = "PP Fixed";
            this.TB2P.Name = "TB2P";
            this.TB2P.ReadOnly = true;
            this.TB2P.Width = 50;
            // 
            // SB2P
            // 
            this.SB2P.DataPropertyName = "SB2P_D";
            this.SB2P.HeaderText = "PP Sportsbet";
            this.SB2P.Name = "SB2P";
            this.SB2P.ReadOnly = true;
            this.SB2P.Width = 70;
            // 
            // RaceResultsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblScratchingsHeader);
            this.Controls.Add(this.lblLimHeader);
            this.Controls.Add(this.lblTrackConditionHeader);
            this.Controls.Add(this.lblSexRHeader);
            this.Controls.Add(this.lblAgeRHeader);
            this.Controls.Add(this.lblScratchings);
            this.Controls.Add(this.lblFirstFour);
            this.Controls.Add(this.lblFirstFourHeader);
            this.Controls.Add(this.lblTrifecta);
            this.Controls.Add(this.lblTrifectaHeader);
            this.Controls.Add(this.lblExacta);
            this.Controls.Add(this.lblExactaHeader);
            this.Controls.Add(this.lblQuinella);
            this.Controls.Add(this.lblQuinellaHeader);
            this.Controls.Add(this.lblLim);
            this.Controls.Add(this.lblTrackCondition);
            this.Controls.Add(this.lblSexR);
            this.Controls.Add(this.lblAgeR);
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
            this.Name = "RaceResultsControl";
            this.Size = new Size(660, 368);
            ((ISupportInitialize)(this.dgvHorseStats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
