namespace Horse
{
    partial class JockeyTrainerBlackBookView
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbDate = new System.Windows.Forms.Label();
            this.dtDate = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.tbTrainer = new System.Windows.Forms.TextBox();
            this.lbExpirationDate = new System.Windows.Forms.Label();
            this.lbJockey = new System.Windows.Forms.Label();
            this.dtExpirationDate = new System.Windows.Forms.DateTimePicker();
            this.tbJockey = new System.Windows.Forms.TextBox();
            this.lbTrainer = new System.Windows.Forms.Label();
            this.dgvBlackBook = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn407 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn408 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn409 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn410 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlackBook)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbDate);
            this.groupBox1.Controls.Add(this.dtDate);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.tbTrainer);
            this.groupBox1.Controls.Add(this.lbExpirationDate);
            this.groupBox1.Controls.Add(this.lbJockey);
            this.groupBox1.Controls.Add(this.dtExpirationDate);
            this.groupBox1.Controls.Add(this.tbJockey);
            this.groupBox1.Controls.Add(this.lbTrainer);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(625, 144);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Details";
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Location = new System.Drawing.Point(231, 86);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(30, 13);
            this.lbDate.TabIndex = 8;
            this.lbDate.Text = "Date";
            this.lbDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtDate
            // 
            this.dtDate.Location = new System.Drawing.Point(234, 111);
            this.dtDate.Name = "dtDate";
            this.dtDate.Size = new System.Drawing.Size(200, 20);
            this.dtDate.TabIndex = 7;
            this.dtDate.ValueChanged += new System.EventHandler(this.dtDate_ValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(452, 111);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(161, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save Details";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tbTrainer
            // 
            this.tbTrainer.Location = new System.Drawing.Point(300, 48);
            this.tbTrainer.Name = "tbTrainer";
            this.tbTrainer.Size = new System.Drawing.Size(313, 20);
            this.tbTrainer.TabIndex = 3;
            this.tbTrainer.TextChanged += new System.EventHandler(this.tbTrainer_TextChanged);
            // 
            // lbExpirationDate
            // 
            this.lbExpirationDate.AutoSize = true;
            this.lbExpirationDate.Location = new System.Drawing.Point(15, 86);
            this.lbExpirationDate.Name = "lbExpirationDate";
            this.lbExpirationDate.Size = new System.Drawing.Size(79, 13);
            this.lbExpirationDate.TabIndex = 5;
            this.lbExpirationDate.Text = "Expiration Date";
            // 
            // lbJockey
            // 
            this.lbJockey.AutoSize = true;
            this.lbJockey.Location = new System.Drawing.Point(15, 23);
            this.lbJockey.Name = "lbJockey";
            this.lbJockey.Size = new System.Drawing.Size(41, 13);
            this.lbJockey.TabIndex = 0;
            this.lbJockey.Text = "Jockey";
            // 
            // dtExpirationDate
            // 
            this.dtExpirationDate.Location = new System.Drawing.Point(18, 111);
            this.dtExpirationDate.Name = "dtExpirationDate";
            this.dtExpirationDate.Size = new System.Drawing.Size(200, 20);
            this.dtExpirationDate.TabIndex = 4;
            // 
            // tbJockey
            // 
            this.tbJockey.Location = new System.Drawing.Point(18, 48);
            this.tbJockey.Name = "tbJockey";
            this.tbJockey.Size = new System.Drawing.Size(263, 20);
            this.tbJockey.TabIndex = 1;
            this.tbJockey.TextChanged += new System.EventHandler(this.tbJockey_TextChanged);
            // 
            // lbTrainer
            // 
            this.lbTrainer.AutoSize = true;
            this.lbTrainer.Location = new System.Drawing.Point(297, 23);
            this.lbTrainer.Name = "lbTrainer";
            this.lbTrainer.Size = new System.Drawing.Size(40, 13);
            this.lbTrainer.TabIndex = 2;
            this.lbTrainer.Text = "Trainer";
            // 
            // dgvBlackBook
            // 
            this.dgvBlackBook.AllowUserToAddRows = false;
            this.dgvBlackBook.AllowUserToDeleteRows = false;
            this.dgvBlackBook.AllowUserToResizeRows = false;
            this.dgvBlackBook.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvBlackBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBlackBook.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn407,
            this.dataGridViewTextBoxColumn408,
            this.dataGridViewTextBoxColumn409,
            this.dataGridViewTextBoxColumn410});
            this.dgvBlackBook.Location = new System.Drawing.Point(12, 162);
            this.dgvBlackBook.Name = "dgvBlackBook";
            this.dgvBlackBook.ReadOnly = true;
            this.dgvBlackBook.RowHeadersVisible = false;
            this.dgvBlackBook.Size = new System.Drawing.Size(625, 243);
            this.dgvBlackBook.TabIndex = 17;
            this.dgvBlackBook.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvBlackBook_CellClick);
            // 
            // dataGridViewTextBoxColumn407
            // 
            this.dataGridViewTextBoxColumn407.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn407.HeaderText = "Id";
            this.dataGridViewTextBoxColumn407.Name = "dataGridViewTextBoxColumn407";
            this.dataGridViewTextBoxColumn407.ReadOnly = true;
            this.dataGridViewTextBoxColumn407.Visible = false;
            // 
            // dataGridViewTextBoxColumn408
            // 
            this.dataGridViewTextBoxColumn408.DataPropertyName = "Horse";
            this.dataGridViewTextBoxColumn408.HeaderText = "Horse";
            this.dataGridViewTextBoxColumn408.Name = "dataGridViewTextBoxColumn408";
            this.dataGridViewTextBoxColumn408.ReadOnly = true;
            this.dataGridViewTextBoxColumn408.Width = 200;
            // 
            // dataGridViewTextBoxColumn409
            // 
            this.dataGridViewTextBoxColumn409.DataPropertyName = "Trainer";
            this.dataGridViewTextBoxColumn409.HeaderText = "Trainer";
            this.dataGridViewTextBoxColumn409.Name = "dataGridViewTextBoxColumn409";
            this.dataGridViewTextBoxColumn409.ReadOnly = true;
            this.dataGridViewTextBoxColumn409.Width = 200;
            // 
            // dataGridViewTextBoxColumn410
            // 
            this.dataGridViewTextBoxColumn410.DataPropertyName = "Jockey";
            this.dataGridViewTextBoxColumn410.HeaderText = "Jockey";
            this.dataGridViewTextBoxColumn410.Name = "dataGridViewTextBoxColumn410";
            this.dataGridViewTextBoxColumn410.ReadOnly = true;
            this.dataGridViewTextBoxColumn410.Width = 200;
            // 
            // JockeyTrainerBlackBookView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 412);
            this.Controls.Add(this.dgvBlackBook);
            this.Controls.Add(this.groupBox1);
            this.Name = "JockeyTrainerBlackBookView";
            this.Text = "Details";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlackBook)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox tbTrainer;
        private System.Windows.Forms.Label lbExpirationDate;
        private System.Windows.Forms.Label lbJockey;
        private System.Windows.Forms.DateTimePicker dtExpirationDate;
        private System.Windows.Forms.TextBox tbJockey;
        private System.Windows.Forms.Label lbTrainer;
        private System.Windows.Forms.DataGridView dgvBlackBook;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn407;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn408;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn409;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn410;
        private System.Windows.Forms.Label lbDate;
        private System.Windows.Forms.DateTimePicker dtDate;
    }
}
