/*
 * Shows a read-only grid of race records. The constructor builds the grid with 25 fixed text
 * columns. BindData hands a list of RaceInfo objects to the grid, and each column pulls its value
 * from the property named in its DataPropertyName. The Resize handler keeps the grid sized to the
 * form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Horse.Properties;
using HorseRacing.BusinessEntities;

namespace Horse
{
    public class Results : BaseForm
    {
        private DataGridView dgvResults;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn244;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn245;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn246;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn247;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn248;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn249;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn250;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn251;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn252;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn288;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn289;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn290;
        private DataGridViewTextBoxColumn T1Results;
        private DataGridViewTextBoxColumn T2Results;
        private DataGridViewTextBoxColumn T3Results;
        private DataGridViewTextBoxColumn T4Results;
        private DataGridViewTextBoxColumn WNResults;
        private DataGridViewTextBoxColumn PD1Results;
        private DataGridViewTextBoxColumn PD2Results;
        private DataGridViewTextBoxColumn PD3Results;
        private DataGridViewTextBoxColumn QNResults;
        private DataGridViewTextBoxColumn EXResults;
        private DataGridViewTextBoxColumn TTResults;
        private DataGridViewTextBoxColumn FFResults;
        private DataGridViewTextBoxColumn SCRSResults;
        private IContainer components = null;

        public Results()
        {
            InitializeComponent();
            // This is set after InitializeComponent so binding shows only the 25 declared columns;
            // left on, the grid would also add a column for each other public property of the
            // bound items.
            dgvResults.AutoGenerateColumns = false;
        }

        private void Results_Resize(object sender, System.EventArgs e)
        {
            // The grid stays 20 pixels narrower and 40 shorter than the outer form size, so a 1000
            // by 150 form gives a 980 by 110 grid.
            this.dgvResults.Width = this.Width - 20;
            this.dgvResults.Height = this.Height - 40;
        }

        /// <summary>
        /// Bind the Data to be Displayed On this Form
        /// </summary>
        /// <param name="races"></param>
        public void BindData(List<RaceInfo> races)
        {    
            // Every DataPropertyName set in InitializeComponent must match a RaceInfo property.
            // List<T> raises no change events, so items added later appear only after binding
            // again.
            this.dgvResults.DataSource = races;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer components are released only on an explicit Dispose; base.Dispose
                // still runs in both cases and frees the child controls.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold off initialisation and layout until every column and
        /// property is set; EndInit and ResumeLayout at the end release them.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvResults = new DataGridView();
            this.dataGridViewTextBoxColumn244 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn245 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn246 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn247 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn248 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn249 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn250 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn251 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn252 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn288 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn289 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn290 = new DataGridViewTextBoxColumn();
            this.T1Results = new DataGridViewTextBoxColumn();
            this.T2Results = new DataGridViewTextBoxColumn();
            this.T3Results = new DataGridViewTextBoxColumn();
            this.T4Results = new DataGridViewTextBoxColumn();
            this.WNResults = new DataGridViewTextBoxColumn();
            this.PD1Results = new DataGridViewTextBoxColumn();
            this.PD2Results = new DataGridViewTextBoxColumn();
            this.PD3Results = new DataGridViewTextBoxColumn();
            this.QNResults = new DataGridViewTextBoxColumn();
            this.EXResults = new DataGridViewTextBoxColumn();
            this.TTResults = new DataGridViewTextBoxColumn();
            this.FFResults = new DataGridViewTextBoxColumn();
            this.SCRSResults = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();

            this.dgvResults.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new DataGridViewColumn[]
                                                 {
                                                     this.dataGridViewTextBoxColumn244,
                                                     this.dataGridViewTextBoxColumn245,
                                                     this.dataGridViewTextBoxColumn246,
                                                     this.dataGridViewTextBoxColumn247, 
                                                     this.dataGridViewTextBoxColumn248,
                                                     this.dataGridViewTextBoxColumn249, 
                                                     this.dataGridViewTextBoxColumn250, 
                                                     this.dataGridViewTextBoxColumn251, 
                                                     this.dataGridViewTextBoxColumn252,
                                                     this.dataGridViewTextBoxColumn288, 
                                                     this.dataGridViewTextBoxColumn289, 
                                                     this.dataGridViewTextBoxColumn290, 
                                                     this.T1Results,
                                                     this.T2Results, 
                                                     this.T3Results, 
                                                     this.T4Results, 
                                                     this.WNResults, 
                                                     this.PD1Results,
                                                     this.PD2Results, 
                                                     this.PD3Results, 
                                                     this.QNResults, 
                                                     this.EXResults, 
                                                     this.TTResults, 
                                                     this.FFResults, 
                                                     this.SCRSResults 
                                                });

            this.dgvResults.Location = new System.Drawing.Point(0, 3);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResults.Size = new System.Drawing.Size(975, 100);
            this.dgvResults.TabIndex = 8;

            this.dataGridViewTextBoxColumn244.DataPropertyName = "RaceNumber";
            this.dataGridViewTextBoxColumn244.HeaderText = "RN";
            this.dataGridViewTextBoxColumn244.Name = "dataGridViewTextBoxColumn244";
            this.dataGridViewTextBoxColumn244.ReadOnly = true;
            this.dataGridViewTextBoxColumn244.Width = 30;

            this.dataGridViewTextBoxColumn245.DataPropertyName = "RaceName";
            this.dataGridViewTextBoxColumn245.HeaderText = "Race Name";
            this.dataGridViewTextBoxColumn245.Name = "dataGridViewTextBoxColumn245";
            this.dataGridViewTextBoxColumn245.ReadOnly = true;
            this.dataGridViewTextBoxColumn245.Width = 240;

            this.dataGridViewTextBoxColumn246.DataPropertyName = "Time";
            this.dataGridViewTextBoxColumn246.HeaderText = "Jump";
            this.dataGridViewTextBoxColumn246.Name = "dataGridViewTextBoxColumn246";
            this.dataGridViewTextBoxColumn246.ReadOnly = true;
            this.dataGridViewTextBoxColumn246.Width = 40;

            this.dataGridViewTextBoxColumn247.DataPropertyName = "Distance";
            this.dataGridViewTextBoxColumn247.HeaderText = "Dist";
            this.dataGridViewTextBoxColumn247.Name = "dataGridViewTextBoxColumn247";
            this.dataGridViewTextBoxColumn247.ReadOnly = true;
            this.dataGridViewTextBoxColumn247.Width = 35;

            this.dataGridViewTextBoxColumn248.DataPropertyName = "ClassOfRace";
            this.dataGridViewTextBoxColumn248.HeaderText = "Class";
            this.dataGridViewTextBoxColumn248.Name = "dataGridViewTextBoxColumn248";
            this.dataGridViewTextBoxColumn248.ReadOnly = true;

            this.dataGridViewTextBoxColumn249.DataPropertyName = "Earnings";
            this.dataGridViewTextBoxColumn249.HeaderText = "Earnings";
            this.dataGridViewTextBoxColumn249.Name = "dataGridViewTextBoxColumn249";
            this.dataGridViewTextBoxColumn249.ReadOnly = true;
            this.dataGridViewTextBoxColumn249.Width = 50;

            this.dataGridViewTextBoxColumn250.DataPropertyName = "AgeRestrictions";
            this.dataGridViewTextBoxColumn250.HeaderText = "Age";
            this.dataGridViewTextBoxColumn250.Name = "dataGridViewTextBoxColumn250";
            this.dataGridViewTextBoxColumn250.ReadOnly = true;
            this.dataGridViewTextBoxColumn250.Width = 40;

            this.dataGridViewTextBoxColumn251.DataPropertyName = "SexRestrictions";
            this.dataGridViewTextBoxColumn251.HeaderText = "Rest";
            this.dataGridViewTextBoxColumn251.Name = "dataGridViewTextBoxColumn251";
            this.dataGridViewTextBoxColumn251.ReadOnly = true;
            this.dataGridViewTextBoxColumn251.Width = 80;

            this.dataGridViewTextBoxColumn252.DataPropertyName = "ClaimingRace";
            this.dataGridViewTextBoxColumn252.HeaderText = "Claim";
            this.dataGridViewTextBoxColumn252.Name = "dataGridViewTextBoxColumn252";
            this.dataGridViewTextBoxColumn252.ReadOnly = true;
            this.dataGridViewTextBoxColumn252.Width = 35;

            this.dataGridViewTextBoxColumn288.DataPropertyName = "WeightRestrictions";
            this.dataGridViewTextBoxColumn288.HeaderText = "Weights";
            this.dataGridViewTextBoxColumn288.Name = "dataGridViewTextBoxColumn288";
            this.dataGridViewTextBoxColumn288.ReadOnly = true;
            this.dataGridViewTextBoxColumn288.Width = 80;

            this.dataGridViewTextBoxColumn289.DataPropertyName = "LimitWeight";
            this.dataGridViewTextBoxColumn289.HeaderText = "Limit";
            this.dataGridViewTextBoxColumn289.Name = "dataGridViewTextBoxColumn289";
            this.dataGridViewTextBoxColumn289.ReadOnly = true;
            this.dataGridViewTextBoxColumn289.Width = 40;

            this.dataGridViewTextBoxColumn290.DataPropertyName = "Going";
            this.dataGridViewTextBoxColumn290.HeaderText = "Going";
            this.dataGridViewTextBoxColumn290.Name = "dataGridViewTextBoxColumn290";
            this.dataGridViewTextBoxColumn290.ReadOnly = true;
            this.dataGridViewTextBoxColumn290.Width = 50;

            this.T1Results.DataPropertyName = "T1";
            this.T1Results.HeaderText = "T1";
            this.T1Results.Name = "T1Results";
            this.T1Results.ReadOnly = true;
            this.T1Results.Width = 25;

            this.T2Results.DataPropertyName = "T2";
            this.T2Results.HeaderText = "T2";
            this.T2Results.Name = "T2Results";
            this.T2Results.ReadOnly = true;
            this.T2Results.Width = 25;

            this.T3Results.DataPropertyName = "T3";
            this.T3Results.HeaderText = "T3";
            this.T3Results.Name = "T3Results";
            this.T3Results.ReadOnly = true;
            this.T3Results.Width = 25;

            this.T4Results.DataPropertyName = "T4";
            this.T4Results.HeaderText = "T4";
            this.T4Results.Name = "T4Results";
            this.T4Results.ReadOnly = true;
            this.T4Results.Width = 25;

            this.WNResults.DataPropertyName = "WN";
            this.WNResults.HeaderText = "WN";
            this.WNResults.Name = "WNResults";
            this.WNResults.ReadOnly = true;
            this.WNResults.Width = 40;

            this.PD1Results.DataPropertyName = "PD1";
            this.PD1Results.HeaderText = "PD1";
            this.PD1Results.Name = "PD1Results";
            this.PD1Results.ReadOnly = true;
            this.PD1Results.Width = 40;

            this.PD2Results.DataPropertyName = "PD2";
            this.PD2Results.HeaderText = "PD2";
            this.PD2Results.Name = "PD2Results";
            this.PD2Results.ReadOnly = true;
            this.PD2Results.Width = 40;

            this.PD3Results.DataPropertyName = "PD3";
            this.PD3Results.HeaderText = "PD3";
            this.PD3Results.Name = "PD3Results";
            this.PD3Results.ReadOnly = true;
            this.PD3Results.Width = 40;

            this.QNResults.DataPropertyName = "QN";
            this.QNResults.HeaderText = "QN";
            this.QNResults.Name = "QNResults";
            this.QNResults.ReadOnly = true;
            this.QNResults.Width = 40;

            this.EXResults.DataPropertyName = "EX";
            this.EXResults.HeaderText = "EX";
            this.EXResults.Name = "EXResults";
            this.EXResults.ReadOnly = true;
            this.EXResults.Width = 40;

            this.TTResults.DataPropertyName = "TT";
            this.TTResults.HeaderText = "TT";
            this.TTResults.Name = "TTResults";
            this.TTResults.ReadOnly = true;
            this.TTResults.Width = 40;

            this.FFResults.DataPropertyName = "FF";
            this.FFResults.HeaderText = "FF";
            this.FFResults.Name = "FFResults";
            this.FFResults.ReadOnly = true;
            this.FFResults.Width = 45;

            this.SCRSResults.DataPropertyName = "SCRS";
            this.SCRSResults.HeaderText = "SCRS";
            this.SCRSResults.Name = "SCRSResults";
            this.SCRSResults.ReadOnly = true;
            this.SCRSResults.Width = 70;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 109);
            this.Controls.Add(this.dgvResults);

            this.Name = "Results";
            this.Text = "Results";
            this.Resize += new System.EventHandler(this.Results_Resize);

            ((ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
