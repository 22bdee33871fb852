namespace Horse.Views
{
  partial class BlackBookView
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
      this.btnLookupTodaysStarters = new System.Windows.Forms.Button();
      this.tbInnerBlackBook = new System.Windows.Forms.TabControl();
      this.tbHorse = new System.Windows.Forms.TabPage();
      this.dgvBlackBook = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn407 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn408 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn409 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn410 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnEditBlackBook = new System.Windows.Forms.Button();
      this.btnAddBlackBook = new System.Windows.Forms.Button();
      this.btnDeleteBlackBook = new System.Windows.Forms.Button();
      this.tbJockey = new System.Windows.Forms.TabPage();
      this.dgvJockey = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn411 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn412 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn414 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnEditJockey = new System.Windows.Forms.Button();
      this.btnAddJockey = new System.Windows.Forms.Button();
      this.btnDeleteJockey = new System.Windows.Forms.Button();
      this.tbTrainer = new System.Windows.Forms.TabPage();
      this.dgvTrainer = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn415 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn416 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn418 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnEditTrainer = new System.Windows.Forms.Button();
      this.btnAddTrainer = new System.Windows.Forms.Button();
      this.btnDeleteTrainer = new System.Windows.Forms.Button();
      this.tbTrainerJockey = new System.Windows.Forms.TabPage();
      this.dgvJockeyTrainer = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn419 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn420 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn421 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn422 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnEditTrainerJockey = new System.Windows.Forms.Button();
      this.btnAddTrainerJockey = new System.Windows.Forms.Button();
      this.btnDeleteTrainerJockey = new System.Windows.Forms.Button();
      this.btnSaveBlackBook = new System.Windows.Forms.Button();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pnLoading = new System.Windows.Forms.Panel();
      this.lbLoading = new System.Windows.Forms.Label();
      this.btnLookupTomorrowsStarters = new System.Windows.Forms.Button();
      this.tbInnerBlackBook.SuspendLayout();
      this.tbHorse.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlackBook)).BeginInit();
      this.tbJockey.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvJockey)).BeginInit();
      this.tbTrainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTrainer)).BeginInit();
      this.tbTrainerJockey.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvJockeyTrainer)).BeginInit();
      this.pnLoading.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnLookupTodaysStarters
      // 
      this.btnLookupTodaysStarters.Location = new System.Drawing.Point(328, 289);
      this.btnLookupTodaysStarters.Name = "btnLookupTodaysStarters";
      this.btnLookupTodaysStarters.Size = new System.Drawing.Size(135, 23);
      this.btnLookupTodaysStarters.TabIndex = 24;
      this.btnLookupTodaysStarters.Text = "Lookup Todays Starters";
      this.btnLookupTodaysStarters.UseVisualStyleBackColor = true;
      this.btnLookupTodaysStarters.Click += new System.EventHandler(this.btnLookupTodaysStarters_Click);
      // 
      // tbInnerBlackBook
      // 
      this.tbInnerBlackBook.Controls.Add(this.tbHorse);
      this.tbInnerBlackBook.Controls.Add(this.tbJockey);
      this.tbInnerBlackBook.Controls.Add(this.tbTrainer);
      this.tbInnerBlackBook.Controls.Add(this.tbTrainerJockey);
      this.tbInnerBlackBook.Location = new System.Drawing.Point(12, 12);
      this.tbInnerBlackBook.Name = "tbInnerBlackBook";
      this.tbInnerBlackBook.SelectedIndex = 0;
      this.tbInnerBlackBook.Size = new System.Drawing.Size(687, 271);
      this.tbInnerBlackBook.TabIndex = 23;
      // 
      // tbHorse
      // 
      this.tbHorse.Controls.Add(this.dgvBlackBook);
      this.tbHorse.Controls.Add(this.btnEditBlackBook);
      this.tbHorse.Controls.Add(this.btnAddBlackBook);
      this.tbHorse.Controls.Add(this.btnDeleteBlackBook);
      this.tbHorse.Location = new System.Drawing.Point(4, 22);
      this.tbHorse.Name = "tbHorse";
      this.tbHorse.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tbHorse.Size = new System.Drawing.Size(679, 245);
      this.tbHorse.TabIndex = 0;
      this.tbHorse.Text = "Horses";
      this.tbHorse.UseVisualStyleBackColor = true;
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
      this.dgvBlackBook.Location = new System.Drawing.Point(12, 21);
      this.dgvBlackBook.Name = "dgvBlackBook";
      this.dgvBlackBook.ReadOnly = true;
      this.dgvBlackBook.RowHeadersVisible = false;
      this.dgvBlackBook.Size = new System.Drawing.Size(573, 202);
      this.dgvBlackBook.TabIndex = 12;
      this.dgvBlackBook.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBlackBook_CellDoubleClick);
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
      this.dataGridViewTextBoxColumn408.Width = 180;
      // 
      // dataGridViewTextBoxColumn409
      // 
      this.dataGridViewTextBoxColumn409.DataPropertyName = "Comment";
      this.dataGridViewTextBoxColumn409.HeaderText = "Comment";
      this.dataGridViewTextBoxColumn409.Name = "dataGridViewTextBoxColumn409";
      this.dataGridViewTextBoxColumn409.ReadOnly = true;
      this.dataGridViewTextBoxColumn409.Width = 250;
      // 
      // dataGridViewTextBoxColumn410
      // 
      this.dataGridViewTextBoxColumn410.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn410.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn410.Name = "dataGridViewTextBoxColumn410";
      this.dataGridViewTextBoxColumn410.ReadOnly = true;
      this.dataGridViewTextBoxColumn410.Width = 120;
      // 
      // btnEditBlackBook
      // 
      this.btnEditBlackBook.Location = new System.Drawing.Point(591, 124);
      this.btnEditBlackBook.Name = "btnEditBlackBook";
      this.btnEditBlackBook.Size = new System.Drawing.Size(75, 23);
      this.btnEditBlackBook.TabIndex = 19;
      this.btnEditBlackBook.Text = "Edit";
      this.btnEditBlackBook.UseVisualStyleBackColor = true;
      this.btnEditBlackBook.Click += new System.EventHandler(this.btnEditBlackBook_Click);
      // 
      // btnAddBlackBook
      // 
      this.btnAddBlackBook.Location = new System.Drawing.Point(591, 43);
      this.btnAddBlackBook.Name = "btnAddBlackBook";
      this.btnAddBlackBook.Size = new System.Drawing.Size(75, 23);
      this.btnAddBlackBook.TabIndex = 16;
      this.btnAddBlackBook.Text = "Add";
      this.btnAddBlackBook.UseVisualStyleBackColor = true;
      this.btnAddBlackBook.Click += new System.EventHandler(this.btnAddBlackBook_Click);
      // 
      // btnDeleteBlackBook
      // 
      this.btnDeleteBlackBook.Location = new System.Drawing.Point(591, 84);
      this.btnDeleteBlackBook.Name = "btnDeleteBlackBook";
      this.btnDeleteBlackBook.Size = new System.Drawing.Size(75, 23);
      this.btnDeleteBlackBook.TabIndex = 18;
      this.btnDeleteBlackBook.Text = "Delete";
      this.btnDeleteBlackBook.UseVisualStyleBackColor = true;
      this.btnDeleteBlackBook.Click += new System.EventHandler(this.btnDeleteBlackBook_Click);
      // 
      // tbJockey
      // 
      this.tbJockey.Controls.Add(this.dgvJockey);
      this.tbJockey.Controls.Add(this.btnEditJockey);
      this.tbJockey.Controls.Add(this.btnAddJockey);
      this.tbJockey.Controls.Add(this.btnDeleteJockey);
      this.tbJockey.Location = new System.Drawing.Point(4, 22);
      this.tbJockey.Name = "tbJockey";
      this.tbJockey.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tbJockey.Size = new System.Drawing.Size(679, 245);
      this.tbJockey.TabIndex = 1;
      this.tbJockey.Text = "Jockey";
      this.tbJockey.UseVisualStyleBackColor = true;
      // 
      // dgvJockey
      // 
      this.dgvJockey.AllowUserToAddRows = false;
      this.dgvJockey.AllowUserToDeleteRows = false;
      this.dgvJockey.AllowUserToResizeRows = false;
      this.dgvJockey.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvJockey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvJockey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn411,
            this.dataGridViewTextBoxColumn412,
            this.dataGridViewTextBoxColumn414});
      this.dgvJockey.Location = new System.Drawing.Point(12, 21);
      this.dgvJockey.Name = "dgvJockey";
      this.dgvJockey.ReadOnly = true;
      this.dgvJockey.RowHeadersVisible = false;
      this.dgvJockey.Size = new System.Drawing.Size(573, 202);
      this.dgvJockey.TabIndex = 20;
      this.dgvJockey.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvJockey_CellDoubleClick);
      // 
      // dataGridViewTextBoxColumn411
      // 
      this.dataGridViewTextBoxColumn411.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn411.HeaderText = "Id";
      this.dataGridViewTextBoxColumn411.Name = "dataGridViewTextBoxColumn411";
      this.dataGridViewTextBoxColumn411.ReadOnly = true;
      this.dataGridViewTextBoxColumn411.Visible = false;
      // 
      // dataGridViewTextBoxColumn412
      // 
      this.dataGridViewTextBoxColumn412.DataPropertyName = "Jockey";
      this.dataGridViewTextBoxColumn412.HeaderText = "Jockey";
      this.dataGridViewTextBoxColumn412.Name = "dataGridViewTextBoxColumn412";
      this.dataGridViewTextBoxColumn412.ReadOnly = true;
      this.dataGridViewTextBoxColumn412.Width = 430;
      // 
      // dataGridViewTextBoxColumn414
      // 
      this.dataGridViewTextBoxColumn414.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn414.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn414.Name = "dataGridViewTextBoxColumn414";
      this.dataGridViewTextBoxColumn414.ReadOnly = true;
      this.dataGridViewTextBoxColumn414.Width = 120;
      // 
      // btnEditJockey
      // 
      this.btnEditJockey.Location = new System.Drawing.Point(591, 124);
      this.btnEditJockey.Name = "btnEditJockey";
      this.btnEditJockey.Size = new System.Drawing.Size(75, 23);
      this.btnEditJockey.TabIndex = 23;
      this.btnEditJockey.Text = "Edit";
      this.btnEditJockey.UseVisualStyleBackColor = true;
      this.btnEditJockey.Click += new System.EventHandler(this.btnEditJockey_Click);
      // 
      // btnAddJockey
      // 
      this.btnAddJockey.Location = new System.Drawing.Point(591, 43);
      this.btnAddJockey.Name = "btnAddJockey";
      this.btnAddJockey.Size = new System.Drawing.Size(75, 23);
      this.btnAddJockey.TabIndex = 21;
      this.btnAddJockey.Text = "Add";
      this.btnAddJockey.UseVisualStyleBackColor = true;
      this.btnAddJockey.Click += new System.EventHandler(this.btnAddJockey_Click);
      // 
      // btnDeleteJockey
      // 
      this.btnDeleteJockey.Location = new System.Drawing.Point(591, 84);
      this.btnDeleteJockey.Name = "btnDeleteJockey";
      this.btnDeleteJockey.Size = new System.Drawing.Size(75, 23);
      this.btnDeleteJockey.TabIndex = 22;
      this.btnDeleteJockey.Text = "Delete";
      this.btnDeleteJockey.UseVisualStyleBackColor = true;
      this.btnDeleteJockey.Click += new System.EventHandler(this.btnDeleteJockey_Click);
      // 
      // tbTrainer
      // 
      this.tbTrainer.Controls.Add(this.dgvTrainer);
      this.tbTrainer.Controls.Add(this.btnEditTrainer);
      this.tbTrainer.Controls.Add(this.btnAddTrainer);
      this.tbTrainer.Controls.Add(this.btnDeleteTrainer);
      this.tbTrainer.Location = new System.Drawing.Point(4, 22);
      this.tbTrainer.Name = "tbTrainer";
      this.tbTrainer.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tbTrainer.Size = new System.Drawing.Size(679, 245);
      this.tbTrainer.TabIndex = 2;
      this.tbTrainer.Text = "Trainer";
      this.tbTrainer.UseVisualStyleBackColor = true;
      // 
      // dgvTrainer
      // 
      this.dgvTrainer.AllowUserToAddRows = false;
      this.dgvTrainer.AllowUserToDeleteRows = false;
      this.dgvTrainer.AllowUserToResizeRows = false;
      this.dgvTrainer.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvTrainer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvTrainer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn415,
            this.dataGridViewTextBoxColumn416,
            this.dataGridViewTextBoxColumn418});
      this.dgvTrainer.Location = new System.Drawing.Point(12, 21);
      this.dgvTrainer.Name = "dgvTrainer";
      this.dgvTrainer.ReadOnly = true;
      this.dgvTrainer.RowHeadersVisible = false;
      this.dgvTrainer.Size = new System.Drawing.Size(573, 202);
      this.dgvTrainer.TabIndex = 20;
      this.dgvTrainer.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrainer_CellDoubleClick);
      // 
      // dataGridViewTextBoxColumn415
      // 
      this.dataGridViewTextBoxColumn415.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn415.HeaderText = "Id";
      this.dataGridViewTextBoxColumn415.Name = "dataGridViewTextBoxColumn415";
      this.dataGridViewTextBoxColumn415.ReadOnly = true;
      this.dataGridViewTextBoxColumn415.Visible = false;
      // 
      // dataGridViewTextBoxColumn416
      // 
      this.dataGridViewTextBoxColumn416.DataPropertyName = "Trainer";
      this.dataGridViewTextBoxColumn416.HeaderText = "Trainer";
      this.dataGridViewTextBoxColumn416.Name = "dataGridViewTextBoxColumn416";
      this.dataGridViewTextBoxColumn416.ReadOnly = true;
      this.dataGridViewTextBoxColumn416.Width = 430;
      // 
      // dataGridViewTextBoxColumn418
      // 
      this.dataGridViewTextBoxColumn418.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn418.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn418.Name = "dataGridViewTextBoxColumn418";
      this.dataGridViewTextBoxColumn418.ReadOnly = true;
      this.dataGridViewTextBoxColumn418.Width = 120;
      // 
      // btnEditTrainer
      // 
      this.btnEditTrainer.Location = new System.Drawing.Point(591, 124);
      this.btnEditTrainer.Name = "btnEditTrainer";
      this.btnEditTrainer.Size = new System.Drawing.Size(75, 23);
      this.btnEditTrainer.TabIndex = 23;
      this.btnEditTrainer.Text = "Edit";
      this.btnEditTrainer.UseVisualStyleBackColor = true;
      this.btnEditTrainer.Click += new System.EventHandler(this.btnEditTrainer_Click);
      // 
      // btnAddTrainer
      // 
      this.btnAddTrainer.Location = new System.Drawing.Point(591, 43);
      this.btnAddTrainer.Name = "btnAddTrainer";
      this.btnAddTrainer.Size = new System.Drawing.Size(75, 23);
      this.btnAddTrainer.TabIndex = 21;
      this.btnAddTrainer.Text = "Add";
      this.btnAddTrainer.UseVisualStyleBackColor = true;
      this.btnAddTrainer.Click += new System.EventHandler(this.btnAddTrainer_Click);
      // 
      // btnDeleteTrainer
      // 
      this.btnDeleteTrainer.Location = new System.Drawing.Point(591, 84);
      this.btnDeleteTrainer.Name = "btnDeleteTrainer";
      this.btnDeleteTrainer.Size = new System.Drawing.Size(75, 23);
      this.btnDeleteTrainer.TabIndex = 22;
      this.btnDeleteTrainer.Text = "Delete";
      this.btnDeleteTrainer.UseVisualStyleBackColor = true;
      this.btnDeleteTrainer.Click += new System.EventHandler(this.btnDeleteTrainer_Click);
      // 
      // tbTrainerJockey
      // 
      this.tbTrainerJockey.Controls.Add(this.dgvJockeyTrainer);
      this.tbTrainerJockey.Controls.Add(this.btnEditTrainerJockey);
      this.tbTrainerJockey.Controls.Add(this.btnAddTrainerJockey);
      this.tbTrainerJockey.Controls.Add(this.btnDeleteTrainerJockey);
      this.tbTrainerJockey.Location = new System.Drawing.Point(4, 22);
      this.tbTrainerJockey.Name = "tbTrainerJockey";
      this.tbTrainerJockey.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tbTrainerJockey.Size = new System.Drawing.Size(679, 245);
      this.tbTrainerJockey.TabIndex = 3;
      this.tbTrainerJockey.Text = "Trainer+Jockey";
      this.tbTrainerJockey.UseVisualStyleBackColor = true;
      // 
      // dgvJockeyTrainer
      // 
      this.dgvJockeyTrainer.AllowUserToAddRows = false;
      this.dgvJockeyTrainer.AllowUserToDeleteRows = false;
      this.dgvJockeyTrainer.AllowUserToResizeRows = false;
      this.dgvJockeyTrainer.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvJockeyTrainer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvJockeyTrainer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn419,
            this.dataGridViewTextBoxColumn420,
            this.dataGridViewTextBoxColumn421,
            this.dataGridViewTextBoxColumn422});
      this.dgvJockeyTrainer.Location = new System.Drawing.Point(12, 21);
      this.dgvJockeyTrainer.Name = "dgvJockeyTrainer";
      this.dgvJockeyTrainer.ReadOnly = true;
      this.dgvJockeyTrainer.RowHeadersVisible = false;
      this.dgvJockeyTrainer.Size = new System.Drawing.Size(573, 202);
      this.dgvJockeyTrainer.TabIndex = 20;
      this.dgvJockeyTrainer.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvJockeyTrainer_CellDoubleClick);
      // 
      // dataGridViewTextBoxColumn419
      // 
      this.dataGridViewTextBoxColumn419.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn419.HeaderText = "Id";
      this.dataGridViewTextBoxColumn419.Name = "dataGridViewTextBoxColumn419";
      this.dataGridViewTextBoxColumn419.ReadOnly = true;
      this.dataGridViewTextBoxColumn419.Visible = false;
      // 
      // dataGridViewTextBoxColumn420
      // 
      this.dataGridViewTextBoxColumn420.DataPropertyName = "Jockey";
      this.dataGridViewTextBoxColumn420.HeaderText = "Jockey";
      this.dataGridViewTextBoxColumn420.Name = "dataGridViewTextBoxColumn420";
      this.dataGridViewTextBoxColumn420.ReadOnly = true;
      this.dataGridViewTextBoxColumn420.Width = 180;
      // 
      // dataGridViewTextBoxColumn421
      // 
      this.dataGridViewTextBoxColumn421.DataPropertyName = "Trainer";
      this.dataGridViewTextBoxColumn421.HeaderText = "Trainer";
      this.dataGridViewTextBoxColumn421.Name = "dataGridViewTextBoxColumn421";
      this.dataGridViewTextBoxColumn421.ReadOnly = true;
      this.dataGridViewTextBoxColumn421.Width = 250;
      // 
      // dataGridViewTextBoxColumn422
      // 
      this.dataGridViewTextBoxColumn422.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn422.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn422.Name = "dataGridViewTextBoxColumn422";
      this.dataGridViewTextBoxColumn422.ReadOnly = true;
      this.dataGridViewTextBoxColumn422.Width = 120;
      // 
      // btnEditTrainerJockey
      // 
      this.btnEditTrainerJockey.Location = new System.Drawing.Point(591, 124);
      this.btnEditTrainerJockey.Name = "btnEditTrainerJockey";
      this.btnEditTrainerJockey.Size = new System.Drawing.Size(75, 23);
      this.btnEditTrainerJockey.TabIndex = 23;
      this.btnEditTrainerJockey.Text = "Edit";
      this.btnEditTrainerJockey.UseVisualStyleBackColor = true;
      this.btnEditTrainerJockey.Click += new System.EventHandler(this.btnEditTrainerJockey_Click);
      // 
      // btnAddTrainerJockey
      // 
      this.btnAddTrainerJockey.Location = new System.Drawing.Point(591, 43);
      this.btnAddTrainerJockey.Name = "btnAddTrainerJockey";
      this.btnAddTrainerJockey.Size = new System.Drawing.Size(75, 23);
      this.btnAddTrainerJockey.TabIndex = 21;
      this.btnAddTrainerJockey.Text = "Add";
      this.btnAddTrainerJockey.UseVisualStyleBackColor = true;
      this.btnAddTrainerJockey.Click += new System.EventHandler(this.btnAddTrainerJockey_Click);
      // 
      // btnDeleteTrainerJockey
      // 
      this.btnDeleteTrainerJockey.Location = new System.Drawing.Point(591, 84);
      this.btnDeleteTrainerJockey.Name = "btnDeleteTrainerJockey";
      this.btnDeleteTrainerJockey.Size = new System.Drawing.Size(75, 23);
      this.btnDeleteTrainerJockey.TabIndex = 22;
      this.btnDeleteTrainerJockey.Text = "Delete";
      this.btnDeleteTrainerJockey.UseVisualStyleBackColor = true;
      this.btnDeleteTrainerJockey.Click += new System.EventHandler(this.btnDeleteTrainerJockey_Click);
      // 
      // btnSaveBlackBook
      // 
      this.btnSaveBlackBook.Location = new System.Drawing.Point(624, 289);
      this.btnSaveBlackBook.Name = "btnSaveBlackBook";
      this.btnSaveBlackBook.Size = new System.Drawing.Size(75, 23);
      this.btnSaveBlackBook.TabIndex = 22;
      this.btnSaveBlackBook.Text = "Save";
      this.btnSaveBlackBook.UseVisualStyleBackColor = true;
      this.btnSaveBlackBook.Click += new System.EventHandler(this.btnSaveBlackBook_Click);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn1.HeaderText = "Id";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.Visible = false;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.DataPropertyName = "Horse";
      this.dataGridViewTextBoxColumn2.HeaderText = "Horse";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      this.dataGridViewTextBoxColumn2.Width = 180;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.DataPropertyName = "Comment";
      this.dataGridViewTextBoxColumn3.HeaderText = "Comment";
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      this.dataGridViewTextBoxColumn3.Width = 250;
      // 
      // dataGridViewTextBoxColumn4
      // 
      this.dataGridViewTextBoxColumn4.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn4.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
      this.dataGridViewTextBoxColumn4.ReadOnly = true;
      this.dataGridViewTextBoxColumn4.Width = 120;
      // 
      // dataGridViewTextBoxColumn5
      // 
      this.dataGridViewTextBoxColumn5.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn5.HeaderText = "Id";
      this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
      this.dataGridViewTextBoxColumn5.ReadOnly = true;
      this.dataGridViewTextBoxColumn5.Visible = false;
      // 
      // dataGridViewTextBoxColumn6
      // 
      this.dataGridViewTextBoxColumn6.DataPropertyName = "Jockey";
      this.dataGridViewTextBoxColumn6.HeaderText = "Jockey";
      this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
      this.dataGridViewTextBoxColumn6.ReadOnly = true;
      this.dataGridViewTextBoxColumn6.Width = 430;
      // 
      // dataGridViewTextBoxColumn7
      // 
      this.dataGridViewTextBoxColumn7.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn7.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
      this.dataGridViewTextBoxColumn7.ReadOnly = true;
      this.dataGridViewTextBoxColumn7.Width = 120;
      // 
      // dataGridViewTextBoxColumn8
      // 
      this.dataGridViewTextBoxColumn8.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn8.HeaderText = "Id";
      this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
      this.dataGridViewTextBoxColumn8.ReadOnly = true;
      this.dataGridViewTextBoxColumn8.Visible = false;
      // 
      // dataGridViewTextBoxColumn9
      // 
      this.dataGridViewTextBoxColumn9.DataPropertyName = "Trainer";
      this.dataGridViewTextBoxColumn9.HeaderText = "Trainer";
      this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
      this.dataGridViewTextBoxColumn9.ReadOnly = true;
      this.dataGridViewTextBoxColumn9.Width = 430;
      // 
      // dataGridViewTextBoxColumn10
      // 
      this.dataGridViewTextBoxColumn10.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn10.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
      this.dataGridViewTextBoxColumn10.ReadOnly = true;
      this.dataGridViewTextBoxColumn10.Width = 120;
      // 
      // dataGridViewTextBoxColumn11
      // 
      this.dataGridViewTextBoxColumn11.DataPropertyName = "Id";
      this.dataGridViewTextBoxColumn11.HeaderText = "Id";
      this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
      this.dataGridViewTextBoxColumn11.ReadOnly = true;
      this.dataGridViewTextBoxColumn11.Visible = false;
      // 
      // dataGridViewTextBoxColumn12
      // 
      this.dataGridViewTextBoxColumn12.DataPropertyName = "Jockey";
      this.dataGridViewTextBoxColumn12.HeaderText = "Jockey";
      this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
      this.dataGridViewTextBoxColumn12.ReadOnly = true;
      this.dataGridViewTextBoxColumn12.Width = 180;
      // 
      // dataGridViewTextBoxColumn13
      // 
      this.dataGridViewTextBoxColumn13.DataPropertyName = "Trainer";
      this.dataGridViewTextBoxColumn13.HeaderText = "Trainer";
      this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
      this.dataGridViewTextBoxColumn13.ReadOnly = true;
      this.dataGridViewTextBoxColumn13.Width = 250;
      // 
      // dataGridViewTextBoxColumn14
      // 
      this.dataGridViewTextBoxColumn14.DataPropertyName = "ExpirationDate";
      this.dataGridViewTextBoxColumn14.HeaderText = "Expiration Date";
      this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
      this.dataGridViewTextBoxColumn14.ReadOnly = true;
      this.dataGridViewTextBoxColumn14.Width = 120;
      // 
      // pnLoading
      // 
      this.pnLoading.BackColor = System.Drawing.SystemColors.Menu;
      this.pnLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnLoading.Controls.Add(this.lbLoading);
      this.pnLoading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.pnLoading.Location = new System.Drawing.Point(234, 96);
      this.pnLoading.Name = "pnLoading";
      this.pnLoading.Size = new System.Drawing.Size(234, 122);
      this.pnLoading.TabIndex = 25;
      this.pnLoading.Visible = false;
      // 
      // lbLoading
      // 
      this.lbLoading.AutoSize = true;
      this.lbLoading.Location = new System.Drawing.Point(45, 45);
      this.lbLoading.Name = "lbLoading";
      this.lbLoading.Size = new System.Drawing.Size(113, 13);
      this.lbLoading.TabIndex = 5;
      this.lbLoading.Text = "Loading, please wait...";
      this.lbLoading.Visible = false;
      // 
      // btnLookupTomorrowsStarters
      // 
      this.btnLookupTomorrowsStarters.Location = new System.Drawing.Point(469, 289);
      this.btnLookupTomorrowsStarters.Name = "btnLookupTomorrowsStarters";
      this.btnLookupTomorrowsStarters.Size = new System.Drawing.Size(149, 23);
      this.btnLookupTomorrowsStarters.TabIndex = 26;
      this.btnLookupTomorrowsStarters.Text = "Lookup Tomorrows Starters";
      this.btnLookupTomorrowsStarters.UseVisualStyleBackColor = true;
      this.btnLookupTomorrowsStarters.Click += new System.EventHandler(this.btnLookupTomorrowsStarters_Click);
      // 
      // BlackBookView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(702, 315);
      this.Controls.Add(this.btnLookupTomorrowsStarters);
      this.Controls.Add(this.pnLoading);
      this.Controls.Add(this.btnLookupTodaysStarters);
      this.Controls.Add(this.tbInnerBlackBook);
      this.Controls.Add(this.btnSaveBlackBook);
      this.Name = "BlackBookView";
      this.Text = "Black Book";
      this.tbInnerBlackBook.ResumeLayout(false);
      this.tbHorse.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlackBook)).EndInit();
      this.tbJockey.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvJockey)).EndInit();
      this.tbTrainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvTrainer)).EndInit();
      this.tbTrainerJockey.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvJockeyTrainer)).EndInit();
      this.pnLoading.ResumeLayout(false);
      this.pnLoading.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnLookupTodaysStarters;
    private System.Windows.Forms.TabControl tbInnerBlackBook;
    private System.Windows.Forms.TabPage tbHorse;
    private System.Windows.Forms.DataGridView dgvBlackBook;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn407;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn408;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn409;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn410;
    private System.Windows.Forms.Button btnEditBlackBook;
    private System.Windows.Forms.Button btnAddBlackBook;
    private System.Windows.Forms.Button btnDeleteBlackBook;
    private System.Windows.Forms.TabPage tbJockey;
    private System.Windows.Forms.DataGridView dgvJockey;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn411;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn412;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn414;
    private System.Windows.Forms.Button btnEditJockey;
    private System.Windows.Forms.Button btnAddJockey;
    private System.Windows.Forms.Button btnDeleteJockey;
    private System.Windows.Forms.TabPage tbTrainer;
    private System.Windows.Forms.DataGridView dgvTrainer;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn415;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn416;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn418;
    private System.Windows.Forms.Button btnEditTrainer;
    private System.Windows.Forms.Button btnAddTrainer;
    private System.Windows.Forms.Button btnDeleteTrainer;
    private System.Windows.Forms.TabPage tbTrainerJockey;
    private System.Windows.Forms.DataGridView dgvJockeyTrainer;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn419;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn420;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn421;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn422;
    private System.Windows.Forms.Button btnEditTrainerJockey;
    private System.Windows.Forms.Button btnAddTrainerJockey;
    private System.Windows.Forms.Button btnDeleteTrainerJockey;
    private System.Windows.Forms.Button btnSaveBlackBook;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
    private System.Windows.Forms.Panel pnLoading;
    private System.Windows.Forms.Label lbLoading;
    private System.Windows.Forms.Button btnLookupTomorrowsStarters;
  }
}
