/*
 * Runs one of three long MeetingLoader calculations on a BackgroundWorker, picked by the view type
 * given to the constructor. Start calls StartWork, which queues the worker. DoWork first switches
 * to the UI thread to lock the controls, set the bar maximum to the number of loaded meetings and
 * read the date range as ticks. It then hands the worker to the loader, which reports progress and
 * checks for cancellation. The completion handler restores the controls and saves the settings.
 * The date pickers are only shown and used in RaceStrength mode, where the start date is seeded
 * from the saved RaceStrengthLastDate.
 */
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Horse.Views
{
    public class RaceStrengthView : BaseForm
    {
        #region Private members
        private RaceStrengthViewType _raceStrengthViewType;
        private ProgressBar progressBar1;
        private Button btnStart;
        private BackgroundWorker bw;
        private Button btnStop;
        private Label lblProgress;
        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dtStart;
        private DateTimePicker dtEnd;
        private Label lbStart;
        private Label lbEnd;
        #endregion

        #region Constructors
        public RaceStrengthView(RaceStrengthViewType raceStrengthViewType)
        {
            InitializeComponent();

            _raceStrengthViewType = raceStrengthViewType;

            // Both flags must be true before the worker runs, because ReportProgress and
            // CancelAsync throw InvalidOperationException when their flag is false.
            bw.DoWork += bw_DoWork;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.ProgressChanged += bw_ProgressChanged;

            progressBar1.Visible = false;
            btnStop.Enabled = false;
            lblProgress.Text = "Please click 'Start' button to start calculations.";

            lbStart.Visible = (raceStrengthViewType == RaceStrengthViewType.RaceStrength);
            lbEnd.Visible = (raceStrengthViewType == RaceStrengthViewType.RaceStrength);
            dtStart.Visible = (raceStrengthViewType == RaceStrengthViewType.RaceStrength);
            dtEnd.Visible = (raceStrengthViewType == RaceStrengthViewType.RaceStrength);

            // The saved date is stored as ticks, and zero means none was saved. If the restored
            // start is after the end, the end is moved up so the range is never inverted.
            if (MainSettingsManager.Instance.Data.RaceStrengthLastDate > 0 && raceStrengthViewType == RaceStrengthViewType.RaceStrength)
            {
                dtStart.Value = new DateTime(MainSettingsManager.Instance.Data.RaceStrengthLastDate);

                if (dtStart.Value > dtEnd.Value)
                {
                    dtEnd.Value = dtStart.Value;
                }
            }
        }
        #endregion

        #region Events

        #region Background worker

        /// <summary>
        /// The reported value is read as a count against a maximum equal to the number of meetings,
        /// and the label converts it to a percentage. For example, 50 of 200 meetings shows 25%.
        /// </summary>
        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;

            // At zero the label keeps its "Starting ..." text.
            if (progressBar1.Value > 0)
                lblProgress.Text = string.Format("Work is in progress ({0}%)", Math.Round(((double)progressBar1.Value / progressBar1.Maximum) * 100));  
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            long startDate = 0;
            long endDate = 0;

            // Controls may only be touched on the UI thread. Invoke blocks until the delegate has
            // run, so the two dates are set before the switch below reads them.
            Invoke(new MethodInvoker(() =>
            {
                btnStart.Enabled = false;
                btnStop.Enabled = true;
                progressBar1.Visible = true;
                progressBar1.Maximum = MeetingLoader.Instance.MeetingsByDate.Count;

                dtStart.Enabled = false;
                dtEnd.Enabled = false;

                // Date drops the time of day, so both bounds are midnight ticks. They are read in
                // every mode but only passed on for RaceStrength.
                startDate = dtStart.Value.Date.Ticks;
                endDate = dtEnd.Value.Date.Ticks;
            }));

            switch (_raceStrengthViewType)
            {
                case RaceStrengthViewType.RaceStrength:
                    MeetingLoader.Instance.CalculateAllRaceStrength(bw, startDate, endDate);
                    break;
                case RaceStrengthViewType.Times:
                    MeetingLoader.Instance.GetAllWinnerTimes(bw);
                    break;
                case RaceStrengthViewType.AverageTimes:
                    MeetingLoader.Instance.GetAverageTimes(bw);
                    break;
            }

            // The calculations stop early when Cancel is pressed; the completion reports it.
            e.Cancel = bw.CancellationPending;
        }


        /// <summary>
        /// RunWorkerAsync throws when the worker is already busy, so a repeated click is ignored.
        /// </summary>
        private void StartWork()
        {
            if(!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
        }
        /// <summary>
        /// This runs on the UI thread. Cancelled mirrors the e.Cancel value set at the end of
        /// DoWork. Settings are saved after every run, whether it completed or was cancelled.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Visible = false;

            if (!e.Cancelled)
            {
                MessageBox.Show("Work is completed.");
            }
            else
            {
                MessageBox.Show("Work is cancelled.");
            }

            lblProgress.Text = "Please click 'Start' button to start calculations.";
            
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            dtStart.Enabled = true;
            dtEnd.Enabled = true;

            MainSettingsManager.Instance.SaveData();
        }
		#endregion
        
        #region Button
        /// <summary>
        /// StartWork returns at once, so this text is shown until the first progress report with a
        /// value above zero.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            this.StartWork();
            lblProgress.Text = "Starting ...";
        }
        /// <summary>
        /// CancelAsync only raises CancellationPending, and the loader must notice it and return.
        /// Stop is disabled meanwhile so it cannot be pressed again.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (bw.IsBusy)
            {
                bw.CancelAsync();
                Invoke(new MethodInvoker(() =>
                {
                    btnStop.Enabled = false;
                    lblProgress.Text = "Cancelling... Please wait.";
                }));
            }
        }
        #endregion

        private void RaceStrengthView_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            btnStart = new Button();
            bw = new BackgroundWorker();
            btnStop = new Button();
            lblProgress = new Label();
            dtStart = new DateTimePicker();
            dtEnd = new DateTimePicker();
            lbStart = new Label();
            lbEnd = new Label();
            SuspendLayout();
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(15, 73);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(613, 20);
            progressBar1.TabIndex = 0;
            // 
            // btnStart
            // 
            btnStart.Location = new System.Drawing.Point(185, 99);
            btnStart.Name = "btnStart";
            btnStart.Size = new System.Drawing.Size(75, 23);
            btnStart.TabIndex = 1;
            btnStart.Text = "Start";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += btnStart_Click;
            // 
            // btnStop
            // 
            btnStop.Location = new System.Drawing.Point(357, 99);
            btnStop.Name = "btnStop";
            btnStop.Size = new System.Drawing.Size(75, 23);
            btnStop.TabIndex = 2;
            btnStop.Text = "Cancel";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            // 
            // lblProgress
            // 
            lblProgress.AutoSize = true;
            lblProgress.Location = new System.Drawing.Point(281, 50);
            lblProgress.Name = "lblProgress";
            lblProgress.Size = new System.Drawing.Size(0, 13);
            lblProgress.TabIndex = 3;
            // 
            // dtStart
            // 
            dtStart.Location = new System.Drawing.Point(87, 18);
            dtStart.Name = "dtStart";
            dtStart.Size = new System.Drawing.Size(194, 20);
            dtStart.TabIndex = 4;
            // 
            // dtEnd
            // 
            dtEnd.Location = new System.Drawing.Point(431, 18);
            dtEnd.Name = "dtEnd";
            dtEnd.Size = new System.Drawing.Size(194, 20);
            dtEnd.TabIndex = 5;
            // 
            // lbStart
            // 
            lbStart.AutoSize = true;
            lbStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbStart.Location = new System.Drawing.Point(12, 24);
            lbStart.Name = "lbStart";
            lbStart.Size = new System.Drawing.Size(69, 13);
            lbStart.TabIndex = 6;
            lbStart.Text = "Start Date:";
            // 
            // lbEnd
            // 
            lbEnd.AutoSize = true;
            lbEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbEnd.Location = new System.Drawing.Point(354, 24);
            lbEnd.Name = "lbEnd";
            lbEnd.Size = new System.Drawing.Size(64, 13);
            lbEnd.TabIndex = 7;
            lbEnd.Text = "End Date:";
            // 
            // RaceStrengthView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 134);
            Controls.Add(lbEnd);
            Controls.Add(lbStart);
            Controls.Add(dtEnd);
            Controls.Add(dtStart);
            Controls.Add(lblProgress);
            Controls.Add(btnStop);
            Controls.Add(btnStart);
            Controls.Add(progressBar1);
            Name = "RaceStrengthView";
            Text = "Calculation";
            Load += RaceStrengthView_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
