/*
 * Shows a read-only grid of jockey changes for the current meeting, or a "No data available" label
 * when the list is empty. On load, the form binds its grid to the list returned by
 * MeetingLoader.Instance.GetJockeyChanges(). The resize handler keeps the grid filling the form
 * and the label centred. The constructor sets an 800 by 600 size and runs that handler once.
 */
using System;
using System.Windows.Forms;
using HorseRacing.BusinessLogic;

namespace Horse.Views
{
    public class JockeyChangesView : BaseForm
    {
        private DataGridView dgvJockeyChanges;
        private System.ComponentModel.IContainer components = null;
        private DataGridViewTextBoxColumn Form;
        private DataGridViewTextBoxColumn FinRace;
        private DataGridViewTextBoxColumn TabNo;
        private DataGridViewTextBoxColumn Horse;
        private DataGridViewTextBoxColumn Jockey;
        private DataGridViewTextBoxColumn Trainer;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

        public JockeyChangesView()
        {
            InitializeComponent();
            // Only the six columns added to the grid in InitializeComponent are shown, each
            // matched to the bound items by DataPropertyName.
            dgvJockeyChanges.AutoGenerateColumns = false;

            this.Height = 600;
            this.Width = 800;

            // The handler ignores both arguments, so passing nulls is enough.
            JockeyChangesView_Resize(null, null);
        }

        private void JockeyChangesView_Resize(object sender, EventArgs e)
        {
            // The margins are taken from the outer form size, so at 800 by 600 the grid is 780 by
            // 560.
            dgvJockeyChanges.Width = this.Width - 20;
            dgvJockeyChanges.Height = this.Height - 40;

            // Integer division: at a height of 600 and a label height of 13, Top = 300 - 6 = 294.
            lblNoData.Top = this.Height / 2 - lblNoData.Height / 2;
            lblNoData.Left = this.Width / 2 - lblNoData.Width / 2;
        }

        private void JockeyChangesView_Load(object sender, EventArgs e)
        {
            var jockeyChanges = MeetingLoader.Instance.GetJockeyChanges();
            dgvJockeyChanges.DataSource = jockeyChanges;

            // Exactly one of the grid and the label is visible.
            dgvJockeyChanges.Visible = jockeyChanges.Count > 0;
            lblNoData.Visible = jockeyChanges.Count == 0;
        }

        private Label lblNoData;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvJockeyChanges = new System.Windows.Forms.DataGridView();
            Form = new System.Windows.Forms.DataGridViewTextBoxColumn();
            FinRace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            TabNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Horse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Jockey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Trainer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblNoData = new System.Windows.Forms.Label();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(dgvJockeyChanges)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvJockeyChanges
            // 
            dgvJockeyChanges.AllowUserToAddRows = false;
            dgvJockeyChanges.AllowUserToDeleteRows = false;
            dgvJockeyChanges.AllowUserToResizeRows = false;
            dgvJockeyChanges.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvJockeyChanges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvJockeyChanges.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Form,
            FinRace,
            TabNo,
            Horse,
            Jockey,
            Trainer});
            dgvJockeyChanges.Location = new System.Drawing.Point(0, 0);
            dgvJockeyChanges.Name = "dgvJockeyChanges";
            dgvJockeyChanges.ReadOnly = true;
            dgvJockeyChanges.RowHeadersVisible = false;
            dgvJockeyChanges.Size = new System.Drawing.Size(691, 325);
            dgvJockeyChanges.TabIndex = 10;
            // 
            // Form
            // 
            Form.DataPropertyName = "Track";
            Form.HeaderText = "Track";
            Form.Name = "Form";
            Form.ReadOnly = true;
            Form.Width = 140;
            // 
            // FinRace
            // 
            FinRace.DataPropertyName = "RaceNumber";
            FinRace.HeaderText = "RN";
            FinRace.Name = "FinRace";
            FinRace.ReadOnly = true;
            FinRace.Width = 40;
            // 
            // TabNo
            // 
            TabNo.DataPropertyName = "TabNumber";
            TabNo.HeaderText = "TN";
            TabNo.Name = "TabNo";
            TabNo.ReadOnly = true;
            TabNo.Width = 40;
            // 
            // Horse
            // 
            Horse.DataPropertyName = "Horse";
            Horse.HeaderText = "Horse";
            Horse.Name = "Horse";
            Horse.ReadOnly = true;
            Horse.Width = 150;
            // 
            // Jockey
            // 
            Jockey.DataPropertyName = "NewJockey";
            Jockey.HeaderText = "New Jockey";
            Jockey.Name = "Jockey";
            Jockey.ReadOnly = true;
            Jockey.Width = 150;
            // 
            // Trainer
            // 
            Trainer.DataPropertyName = "OldJockey";
            Trainer.HeaderText = "Old Jockey";
            Trainer.Name = "Trainer";
            Trainer.ReadOnly = true;
            Trainer.Width = 150;
            // 
            // lblNoData
            // 
            lblNoData.AutoSize = true;
            lblNoData.Location = new System.Drawing.Point(300, 156);
            lblNoData.Name = "lblNoData";
            lblNoData.Size = new System.Drawing.Size(90, 13);
            lblNoData.TabIndex = 28;
            lblNoData.Text = "No data available";
            lblNoData.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "Track";
            dataGridViewTextBoxColumn1.HeaderText = "Track";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 140;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "RaceNumber";
            dataGridViewTextBoxColumn2.HeaderText = "RN";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 40;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "TabNo";
            dataGridViewTextBoxColumn3.HeaderText = "TN";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 40;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "HorseName";
            dataGridViewTextBoxColumn4.HeaderText = "Horse";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 150;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "NewJockey";
            dataGridViewTextBoxColumn5.HeaderText = "New Jockey";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 150;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "OldJockey";
            dataGridViewTextBoxColumn6.HeaderText = "Old Jockey";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Width = 150;
            // 
            // JockeyChangesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(691, 325);
            this.Controls.Add(lblNoData);
            this.Controls.Add(dgvJockeyChanges);
            this.Name = "JockeyChangesView";
            this.Text = "Jockey Changes";
            this.Load += new System.EventHandler(this.JockeyChangesView_Load);
            this.Resize += new System.EventHandler(this.JockeyChangesView_Resize);
            ((System.ComponentModel.ISupportInitialize)(dgvJockeyChanges)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
