namespace Horse
{
	partial class MultipleAcceptorsView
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
			this.dgvMultipleAcceptors = new global::Horse.Controls.GfDataGridView();
			this.RaceHorseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InnerHorseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Scratching = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TabNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Horse = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Form = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Sex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Jockey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Trainer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FinRace = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Class = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pnLoading = new System.Windows.Forms.Panel();
			this.lbLoading = new System.Windows.Forms.Label();
			this.lblNoData = new System.Windows.Forms.Label();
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
			((System.ComponentModel.ISupportInitialize)(this.dgvMultipleAcceptors)).BeginInit();
			this.pnLoading.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvMultipleAcceptors
			// 
			this.dgvMultipleAcceptors.AllowUserToAddRows = false;
			this.dgvMultipleAcceptors.AllowUserToDeleteRows = false;
			this.dgvMultipleAcceptors.AllowUserToResizeRows = false;
			this.dgvMultipleAcceptors.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvMultipleAcceptors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMultipleAcceptors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RaceHorseId,
            this.InnerHorseName,
            this.Scratching,
            this.TabNo,
            this.Horse,
            this.Form,
            this.Sex,
            this.Jockey,
            this.Trainer,
            this.FinRace,
            this.BP,
            this.Class,
            this.AvBase});
			this.dgvMultipleAcceptors.Location = new System.Drawing.Point(1, -1);
			this.dgvMultipleAcceptors.Name = "dgvMultipleAcceptors";
			this.dgvMultipleAcceptors.ReadOnly = true;
			this.dgvMultipleAcceptors.RowHeadersVisible = false;
			this.dgvMultipleAcceptors.Size = new System.Drawing.Size(821, 349);
			this.dgvMultipleAcceptors.TabIndex = 8;
			this.dgvMultipleAcceptors.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMultipleAcceptors_CellDoubleClick);
			this.dgvMultipleAcceptors.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMultipleAcceptors_CellMouseDown);
			this.dgvMultipleAcceptors.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMultipleAcceptors_RowPrePaint);
			// 
			// RaceHorseId
			// 
			this.RaceHorseId.DataPropertyName = "Id";
			this.RaceHorseId.HeaderText = "Id";
			this.RaceHorseId.Name = "RaceHorseId";
			this.RaceHorseId.ReadOnly = true;
			this.RaceHorseId.Visible = false;
			// 
			// InnerHorseName
			// 
			this.InnerHorseName.DataPropertyName = "Ticks";
			this.InnerHorseName.HeaderText = "Ticks";
			this.InnerHorseName.Name = "InnerHorseName";
			this.InnerHorseName.ReadOnly = true;
			this.InnerHorseName.Visible = false;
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
			// Form
			// 
			this.Form.DataPropertyName = "Track";
			this.Form.HeaderText = "Track";
			this.Form.Name = "Form";
			this.Form.ReadOnly = true;
			this.Form.Width = 140;
			// 
			// Sex
			// 
			this.Sex.DataPropertyName = "DateDisplay";
			this.Sex.HeaderText = "Date";
			this.Sex.Name = "Sex";
			this.Sex.ReadOnly = true;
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
			// FinRace
			// 
			this.FinRace.DataPropertyName = "RaceNumber";
			this.FinRace.HeaderText = "RN";
			this.FinRace.Name = "FinRace";
			this.FinRace.ReadOnly = true;
			this.FinRace.Width = 40;
			// 
			// BP
			// 
			this.BP.DataPropertyName = "BarrierPosition";
			this.BP.HeaderText = "BP";
			this.BP.Name = "BP";
			this.BP.ReadOnly = true;
			this.BP.Width = 50;
			// 
			// Class
			// 
			this.Class.DataPropertyName = "Class";
			this.Class.HeaderText = "Class";
			this.Class.Name = "Class";
			this.Class.ReadOnly = true;
			// 
			// AvBase
			// 
			this.AvBase.DataPropertyName = "AvBase";
			this.AvBase.HeaderText = "AvBase";
			this.AvBase.Name = "AvBase";
			this.AvBase.ReadOnly = true;
			this.AvBase.Width = 50;
			// 
			// pnLoading
			// 
			this.pnLoading.BackColor = System.Drawing.SystemColors.Menu;
			this.pnLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnLoading.Controls.Add(this.lbLoading);
			this.pnLoading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pnLoading.Location = new System.Drawing.Point(294, 113);
			this.pnLoading.Name = "pnLoading";
			this.pnLoading.Size = new System.Drawing.Size(234, 122);
			this.pnLoading.TabIndex = 26;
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
			// lblNoData
			// 
			this.lblNoData.AutoSize = true;
			this.lblNoData.Location = new System.Drawing.Point(315, 51);
			this.lblNoData.Name = "lblNoData";
			this.lblNoData.Size = new System.Drawing.Size(90, 13);
			this.lblNoData.TabIndex = 27;
			this.lblNoData.Text = "No data available";
			this.lblNoData.Visible = false;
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
			this.dataGridViewTextBoxColumn2.HeaderText = "InnerHorseName";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Visible = false;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "Scratching";
			this.dataGridViewTextBoxColumn3.HeaderText = "Scratching";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Visible = false;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.DataPropertyName = "TabNo";
			this.dataGridViewTextBoxColumn4.HeaderText = "TN";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.Width = 50;
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.DataPropertyName = "HorseName";
			this.dataGridViewTextBoxColumn5.HeaderText = "Horse";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.Width = 130;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.DataPropertyName = "Track";
			this.dataGridViewTextBoxColumn6.HeaderText = "Track";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.Width = 40;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.DataPropertyName = "Date";
			this.dataGridViewTextBoxColumn7.HeaderText = "Date";
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.Width = 60;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.DataPropertyName = "Jockey";
			this.dataGridViewTextBoxColumn8.HeaderText = "Jockey";
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.ReadOnly = true;
			this.dataGridViewTextBoxColumn8.Width = 85;
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.DataPropertyName = "Trainer";
			this.dataGridViewTextBoxColumn9.HeaderText = "Trainer";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.ReadOnly = true;
			this.dataGridViewTextBoxColumn9.Width = 120;
			// 
			// dataGridViewTextBoxColumn10
			// 
			this.dataGridViewTextBoxColumn10.DataPropertyName = "RaceNumber";
			this.dataGridViewTextBoxColumn10.HeaderText = "RN";
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.ReadOnly = true;
			this.dataGridViewTextBoxColumn10.Width = 40;
			// 
			// dataGridViewTextBoxColumn11
			// 
			this.dataGridViewTextBoxColumn11.DataPropertyName = "BarrierPosition";
			this.dataGridViewTextBoxColumn11.HeaderText = "BP";
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn11.ReadOnly = true;
			this.dataGridViewTextBoxColumn11.Width = 30;
			// 
			// dataGridViewTextBoxColumn12
			// 
			this.dataGridViewTextBoxColumn12.DataPropertyName = "Class";
			this.dataGridViewTextBoxColumn12.HeaderText = "Class";
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn12.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn13
			// 
			this.dataGridViewTextBoxColumn13.DataPropertyName = "AvBase";
			this.dataGridViewTextBoxColumn13.HeaderText = "AvBase";
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn13.ReadOnly = true;
			this.dataGridViewTextBoxColumn13.Width = 40;
			// 
			// MultipleAcceptorsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(823, 348);
			this.Controls.Add(this.lblNoData);
			this.Controls.Add(this.pnLoading);
			this.Controls.Add(this.dgvMultipleAcceptors);
			this.Name = "MultipleAcceptorsView";
			this.Text = "Multiple Acceptors";
			this.Load += new System.EventHandler(this.MultipleAcceptorsView_Load);
			this.Resize += new System.EventHandler(this.MultipleAcceptorsView_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dgvMultipleAcceptors)).EndInit();
			this.pnLoading.ResumeLayout(false);
			this.pnLoading.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.DataGridView dgvMultipleAcceptors;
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
		private System.Windows.Forms.Panel pnLoading;
		private System.Windows.Forms.Label lbLoading;
		private System.Windows.Forms.Label lblNoData;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
		private System.Windows.Forms.DataGridViewTextBoxColumn RaceHorseId;
		private System.Windows.Forms.DataGridViewTextBoxColumn InnerHorseName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Scratching;
		private System.Windows.Forms.DataGridViewTextBoxColumn TabNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Horse;
		private System.Windows.Forms.DataGridViewTextBoxColumn Form;
		private System.Windows.Forms.DataGridViewTextBoxColumn Sex;
		private System.Windows.Forms.DataGridViewTextBoxColumn Jockey;
		private System.Windows.Forms.DataGridViewTextBoxColumn Trainer;
		private System.Windows.Forms.DataGridViewTextBoxColumn FinRace;
		private System.Windows.Forms.DataGridViewTextBoxColumn BP;
		private System.Windows.Forms.DataGridViewTextBoxColumn Class;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvBase;
	}
}
