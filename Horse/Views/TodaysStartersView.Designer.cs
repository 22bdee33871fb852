namespace Horse.Views
{
    partial class TodaysStartersView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvStarters = new System.Windows.Forms.DataGridView();
            this.RaceHorseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ticks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Scratching = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Horse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Track = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Jockey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trainer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RaceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStarters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvStarters
            // 
            this.dgvStarters.AllowUserToAddRows = false;
            this.dgvStarters.AllowUserToDeleteRows = false;
            this.dgvStarters.AllowUserToResizeRows = false;
            this.dgvStarters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvStarters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvStarters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStarters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RaceHorseId,
            this.Ticks,
            this.Scratching,
            this.TabNo,
            this.Horse,
            this.Track,
            this.Date,
            this.Jockey,
            this.Trainer,
            this.RaceNumber});
            this.dgvStarters.Location = new System.Drawing.Point(12, 12);
            this.dgvStarters.Name = "dgvStarters";
            this.dgvStarters.ReadOnly = true;
            this.dgvStarters.RowHeadersVisible = false;
            this.dgvStarters.Size = new System.Drawing.Size(773, 388);
            this.dgvStarters.TabIndex = 0;
            this.dgvStarters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStarters_CellDoubleClick);
            // 
            // RaceHorseId
            // 
            this.RaceHorseId.DataPropertyName = "Id";
            this.RaceHorseId.HeaderText = "Id";
            this.RaceHorseId.Name = "RaceHorseId";
            this.RaceHorseId.ReadOnly = true;
            this.RaceHorseId.Visible = false;
            // 
            // Ticks
            // 
            this.Ticks.DataPropertyName = "Ticks";
            this.Ticks.HeaderText = "Ticks";
            this.Ticks.Name = "Ticks";
            this.Ticks.ReadOnly = true;
            this.Ticks.Visible = false;
            // 
            // Scratching
            // 
            this.Scratching.DataPropertyName = "Scratching";
            this.Scratching.HeaderText = "Scratching";
            this.Scratching.Name = "Scratching";
            this.Scratching.ReadOnly = true;
            this.Scratching.Visible = false;
            // 
            // TabNo
            // 
            this.TabNo.DataPropertyName = "TabNo";
            this.TabNo.HeaderText = "TN";
            this.TabNo.Name = "TabNo";
            this.TabNo.ReadOnly = true;
            this.TabNo.Width = 50;
            // 
            // Horse
            // 
            this.Horse.DataPropertyName = "HorseName";
            this.Horse.HeaderText = "Horse";
            this.Horse.Name = "Horse";
            this.Horse.ReadOnly = true;
            this.Horse.Width = 180;
            // 
            // Track
            // 
            this.Track.DataPropertyName = "Track";
            this.Track.HeaderText = "Track";
            this.Track.Name = "Track";
            this.Track.ReadOnly = true;
            this.Track.Width = 140;
            // 
            // Date
            // 
            this.Date.DataPropertyName = "DateDisplay";
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            // 
            // Jockey
            // 
            this.Jockey.DataPropertyName = "Jockey";
            this.Jockey.HeaderText = "Jockey";
            this.Jockey.Name = "Jockey";
            this.Jockey.ReadOnly = true;
            this.Jockey.Width = 120;
            // 
            // Trainer
            // 
            this.Trainer.DataPropertyName = "Trainer";
            this.Trainer.HeaderText = "Trainer";
            this.Trainer.Name = "Trainer";
            this.Trainer.ReadOnly = true;
            this.Trainer.Width = 120;
            // 
            // RaceNumber
            // 
            this.RaceNumber.DataPropertyName = "RaceNumber";
            this.RaceNumber.HeaderText = "RN";
            this.RaceNumber.Name = "RaceNumber";
            this.RaceNumber.ReadOnly = true;
            this.RaceNumber.Width = 40;
            // 
            // TodaysStartersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 412);
            this.Controls.Add(this.dgvStarters);
            this.Name = "TodaysStartersView";
            this.Text = "Starters";
            ((System.ComponentModel.ISupportInitialize)(this.dgvStarters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvStarters;
        private System.Windows.Forms.DataGridViewTextBoxColumn RaceHorseId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ticks;
        private System.Windows.Forms.DataGridViewTextBoxColumn Scratching;
        private System.Windows.Forms.DataGridViewTextBoxColumn TabNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Horse;
        private System.Windows.Forms.DataGridViewTextBoxColumn Track;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Jockey;
        private System.Windows.Forms.DataGridViewTextBoxColumn Trainer;
        private System.Windows.Forms.DataGridViewTextBoxColumn RaceNumber;
    }
}
