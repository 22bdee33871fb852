/*
 * Collects a date range, a rating, a top-horse count and a CSV path, then exports one day at a
 * time on a background worker. The Export button checks the input and copies the rating and count
 * into fields before it starts the worker. The worker walks each calendar day from start to end
 * inclusive and hands it to ReportManager.WriteExportData, appending after the first successful
 * write. A failed day is shown and recorded without stopping later days. The completion handler
 * re-enables the controls and reports success only for a clean, uncancelled run, while Cancel
 * either stops the worker between days or closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using HorseRacing.Common;
using HorseRacing.BusinessLogic;
using HorseRacing.BusinessEntities;

namespace Horse.Views
{
    public class ExportView : BaseForm
    {
        private Button btnView;
        private Button btnCancel;
        private Label lbDate;
        private DateTimePicker dtStartDate;
        private Label label1;
        private DateTimePicker dtEndDate;
        private System.ComponentModel.BackgroundWorker bw;
        private ComboBox cbRating;
        /// <summary>
        /// Set from the combo box on the UI thread just before the worker starts, so the worker
        /// reads a plain string.
        /// </summary>
        private string _selectedRating = string.Empty;
        private Label label2;
        private Label label3;
        private TextBox tbCount;
        private SaveFileDialog saveFileDialog1;
        private TextBox tbFile;
        private Label label4;
        private Button btnBrowse;
        /// <summary>
        /// Filled only by the save dialog; the file text box is read-only, so Browse is the only
        /// way to set the export path.
        /// </summary>
        private string _fileName = string.Empty;
        /// <summary>
        /// Parsed from tbCount on each Export click; TryParse leaves it 0 for empty or non-numeric
        /// text, which the check for values below 1 rejects.
        /// </summary>
        private int _count = 0;
        private Panel pnLoading;
        private Label lbLoading;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The ratings offered here; the main window's Report menu offers the same list.
        /// </summary>
        public static readonly string[] Ratings = { "CR", "CR+", "MR", "MR+", "CNS1", "CNS2", "CNS3", "CNS4", "CNS5", "CNS6", "CNS7", "CNS8", "CNS9", "CNS10" };

        public ExportView()
        {
            InitializeComponent();

            // Define an event handler for the background worker.
            bw.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            // Specify that the background worker supports progress.
            this.bw.WorkerReportsProgress = true;
            // Specify that the background worker supports the CancellationPending property.
            this.bw.WorkerSupportsCancellation = true;
            // Define an event-handler method that is executed when the background operation is complete.
            this.bw.RunWorkerCompleted
                += new System.ComponentModel.RunWorkerCompletedEventHandler(
                bw_RunWorkerCompleted);
        }

        /// <summary>
        /// Both dates are cut to midnight, so the day count covers both ends: 1 March to 3 March
        /// gives 2 days plus 1, which is 3 iterations with i = 0, 1, 2. Cancellation is checked
        /// only before each day, so a write already in progress always finishes.
        /// </summary>
        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DateTime startDate = new DateTime(dtStartDate.Value.Year, dtStartDate.Value.Month, dtStartDate.Value.Day);
            DateTime endDate = new DateTime(dtEndDate.Value.Year, dtEndDate.Value.Month, dtEndDate.Value.Day);
            bool append = false;
            int count = (endDate - startDate).Days + 1;

            for (int i = 0; i < count; i++)
            {
                if (bw.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                DateTime day = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                day = day.AddDays(i);
                long date = day.Ticks;

                try
                {
                    ReportManager.Instance.WriteExportData(date, _fileName, append, _selectedRating, _count);
                    // append stays false until one day's write returns without throwing, so the
                    // first successful write is the one made with append false.
                    append = true;
                }
                catch (Exception ex)
                {
                    // A failed day keeps the completion from reporting success.
                    e.Result = ex;
                    // Invoke runs the message box on the UI thread and blocks the worker until the
                    // user dismisses it, so the next day waits for that.
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        MessageBox.Show(ex.Message);
                    });

                }
            }
        }

        private void StartWork()
        {
            // Start the asynchronous operation.
            if (!bw.IsBusy)
                bw.RunWorkerAsync();

        }

        /// <summary>
        /// Runs on the UI thread after the loop ends. e.Cancelled must be tested before e.Result,
        /// because reading Result from a cancelled run throws.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SetUIEnabled(true);
            // Per-day errors are caught in the worker, which leaves the last one as the result, so
            // this message appears only when no day failed and the user did not cancel.
            if (!e.Cancelled && e.Result == null)
                MessageBox.Show("Export is successfully completed.");
        }

        /// <summary>
        /// Shows the loading panel while the input controls are disabled and hides it again when
        /// they are enabled.
        /// </summary>
        private void SetUIEnabled(bool enabled)
        {
            pnLoading.Visible = !enabled;
            lbLoading.Visible = !enabled;

            btnView.Enabled = enabled;
            btnCancel.Enabled = enabled;
            cbRating.Enabled = enabled;
            dtStartDate.Enabled = enabled;
            dtEndDate.Enabled = enabled;
            tbCount.Enabled = enabled;
            tbFile.Enabled = enabled;
            btnBrowse.Enabled = enabled;
        }

        private void ExportView_Load(object sender, EventArgs e)
        {
            // Fills the rating list from the shared static Ratings array.
            cbRating.Items.AddRange(Ratings);
        }

        /// <summary>
        /// On OK the chosen path replaces _fileName and true is returned; cancelling the dialog
        /// leaves the previous path in place.
        /// </summary>
        private bool SaveFileAs()
        {
            SaveFileDialog sfdFileDlg = new SaveFileDialog();

            sfdFileDlg.Filter = string.Format("CSV files|*{0}", "csv");
            sfdFileDlg.DefaultExt = "csv";
            sfdFileDlg.AddExtension = true;

            if (sfdFileDlg.ShowDialog(this) == DialogResult.OK)
            {
                _fileName = sfdFileDlg.FileName;
                return true;
            }

            return false;

        }

        /// <summary>
        /// Checks run in the order dates, rating, count, file, and only the first failure is shown;
        /// nothing starts until every check passes.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            DateTime startDate = new DateTime(dtStartDate.Value.Year, dtStartDate.Value.Month, dtStartDate.Value.Day);
            DateTime endDate = new DateTime(dtEndDate.Value.Year, dtEndDate.Value.Month, dtEndDate.Value.Day);

            if (startDate > endDate)
            {
                MessageBox.Show("Start date should be less or equaled end date.");
            }
            else if (cbRating.SelectedItem == null || string.IsNullOrEmpty(cbRating.SelectedItem.ToString()))
            {
                MessageBox.Show("Please select rating to export.");
            }
            else
            {
                int.TryParse(tbCount.Text, out _count);

                if (_count < 1)
                {
                    MessageBox.Show("Top horses count value should be more then 0.");
                }
                else if (string.IsNullOrEmpty(_fileName))
                {
                    MessageBox.Show("Please select file to export.");
                }
                else
                {
                    _selectedRating = cbRating.SelectedItem.ToString();
                    SetUIEnabled(false);
                    // SetUIEnabled(false) disables Cancel as well, so it is turned back on to let
                    // the user stop the export.
                    btnCancel.Enabled = true;
                    StartWork();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While the worker runs, Cancel only requests a stop and disables itself so the
            // request is not repeated; otherwise it closes the form.
            if (bw.IsBusy)
            {
                bw.CancelAsync();
                btnCancel.Enabled = false;
            }
            else
                Close();
        }

        private void tbCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberTextBoxHelper.AllowOnlyNumbers(e);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileAs();
            tbFile.Text = _fileName;
        }

        private void tbFile_TextChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Sets up the layout: tbCount starts at "1", tbFile is read-only, and the loading panel
        /// stays hidden until SetUIEnabled(false) shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnView = new Button();
            this.btnCancel = new Button();
            this.lbDate = new Label();
            this.dtStartDate = new DateTimePicker();
            this.label1 = new Label();
            this.dtEndDate = new DateTimePicker();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.cbRating = new ComboBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.tbCount = new TextBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.tbFile = new TextBox();
            this.label4 = new Label();
            this.btnBrowse = new Button();
            this.pnLoading = new Panel();
            this.lbLoading = new Label();
            this.pnLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnView
            // 
            this.btnView.Location = new Point(246, 184);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(58, 23);
            this.btnView.TabIndex = 12;
            this.btnView.Text = "Export";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(92, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(58, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Location = new Point(12, 9);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new Size(55, 13);
            this.lbDate.TabIndex = 17;
            this.lbDate.Text = "Start Date";
            this.lbDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new Point(15, 25);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(182, 20);
            this.dtStartDate.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(240, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(52, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "End Date";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new Point(243, 25);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(182, 20);
            this.dtEndDate.TabIndex = 18;
            // 
            // cbRating
            // 
            this.cbRating.FormattingEnabled = true;
            this.cbRating.Location = new Point(15, 85);
            this.cbRating.Name = "cbRating";
            this.cbRating.Size = new Size(179, 21);
            this.cbRating.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 69);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Rating";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(240, 69);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Top horses count";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbCount
            // 
            this.tbCount.Location = new Point(246, 86);
            this.tbCount.Name = "tbCount";
            this.tbCount.Size = new Size(179, 20);
            this.tbCount.TabIndex = 24;
            this.tbCount.Text = "1";
            this.tbCount.KeyPress += new KeyPressEventHandler(this.tbCount_KeyPress);
            // 
            // tbFile
            // 
            this.tbFile.Location = new Point(15, 140);
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            this.tbFile.Size = new Size(335, 20);
            this.tbFile.TabIndex = 25;
            this.tbFile.TextChanged += new EventHandler(this.tbFile_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 124);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Export file";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            this.label4.Click += new EventHandler(this.label4_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(356, 138);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(69, 23);
            this.btnBrowse.TabIndex = 27;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // pnLoading
            // 
            this.pnLoading.BackColor = SystemColors.Menu;
            this.pnLoading.BorderStyle = BorderStyle.FixedSingle;
            this.pnLoading.Controls.Add(this.lbLoading);
            this.pnLoading.ImeMode = ImeMode.NoControl;
            this.pnLoading.Location = new Point(139, 25);
            this.pnLoading.Name = "pnLoading";
            this.pnLoading.Size = new Size(146, 122);
            this.pnLoading.TabIndex = 28;
            this.pnLoading.Visible = false;
            // 
            // lbLoading
            // 
            this.lbLoading.AutoSize = true;
            this.lbLoading.Location = new Point(16, 58);
            this.lbLoading.Name = "lbLoading";
            this.lbLoading.Size = new Size(113, 13);
            this.lbLoading.TabIndex = 5;
            this.lbLoading.Text = "Loading, please wait...";
            this.lbLoading.Visible = false;
            // 
            // ExportView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(440, 218);
            this.Controls.Add(this.pnLoading);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.tbCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbRating);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.lbDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnView);
            this.Name = "ExportView";
            this.Text = "Export";
            this.Load += new EventHandler(this.ExportView_Load);
            this.pnLoading.ResumeLayout(false);
            this.pnLoading.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
