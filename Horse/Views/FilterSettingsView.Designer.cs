namespace Horse.Views
{
    partial class FilterSettingsView
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbCountries = new System.Windows.Forms.Label();
            this.cbAustralia = new System.Windows.Forms.CheckBox();
            this.cbNZ = new System.Windows.Forms.CheckBox();
            this.cbHK = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbStarters = new System.Windows.Forms.Label();
            this.lbStartersFrom = new System.Windows.Forms.Label();
            this.lbStartersTo = new System.Windows.Forms.Label();
            this.tbStartersFrom = new System.Windows.Forms.TextBox();
            this.tbStartersTo = new System.Windows.Forms.TextBox();
            this.tbDistanceTo = new System.Windows.Forms.TextBox();
            this.tbDistanceFrom = new System.Windows.Forms.TextBox();
            this.lbDistanceTo = new System.Windows.Forms.Label();
            this.lbDistanceFrom = new System.Windows.Forms.Label();
            this.lbDistance = new System.Windows.Forms.Label();
            this.lbTrackCondition = new System.Windows.Forms.Label();
            this.cbFast = new System.Windows.Forms.CheckBox();
            this.cbGood = new System.Windows.Forms.CheckBox();
            this.cbDead = new System.Windows.Forms.CheckBox();
            this.cbHeavy = new System.Windows.Forms.CheckBox();
            this.cbSlow = new System.Windows.Forms.CheckBox();
            this.lbTrackCondition1 = new System.Windows.Forms.Label();
            this.lbMeetingType = new System.Windows.Forms.Label();
            this.cbNonTab = new System.Windows.Forms.CheckBox();
            this.cbTab = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.cbFirm = new System.Windows.Forms.CheckBox();
            this.cbSoft = new System.Windows.Forms.CheckBox();
            this.cbSg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbCountries
            // 
            this.lbCountries.AutoSize = true;
            this.lbCountries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbCountries.Location = new System.Drawing.Point(12, 9);
            this.lbCountries.Name = "lbCountries";
            this.lbCountries.Size = new System.Drawing.Size(64, 13);
            this.lbCountries.TabIndex = 0;
            this.lbCountries.Text = "Countries:";
            // 
            // cbAustralia
            // 
            this.cbAustralia.AutoSize = true;
            this.cbAustralia.Location = new System.Drawing.Point(107, 9);
            this.cbAustralia.Name = "cbAustralia";
            this.cbAustralia.Size = new System.Drawing.Size(66, 17);
            this.cbAustralia.TabIndex = 1;
            this.cbAustralia.Text = "Australia";
            this.cbAustralia.UseVisualStyleBackColor = true;
            // 
            // cbNZ
            // 
            this.cbNZ.AutoSize = true;
            this.cbNZ.Location = new System.Drawing.Point(107, 32);
            this.cbNZ.Name = "cbNZ";
            this.cbNZ.Size = new System.Drawing.Size(90, 17);
            this.cbNZ.TabIndex = 2;
            this.cbNZ.Text = "New Zealand";
            this.cbNZ.UseVisualStyleBackColor = true;
            // 
            // cbHK
            // 
            this.cbHK.AutoSize = true;
            this.cbHK.Location = new System.Drawing.Point(107, 55);
            this.cbHK.Name = "cbHK";
            this.cbHK.Size = new System.Drawing.Size(80, 17);
            this.cbHK.TabIndex = 3;
            this.cbHK.Text = "Hong Kong";
            this.cbHK.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(301, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "--------------------------------------------------------------------------------------------------";
            // 
            // lbStarters
            // 
            this.lbStarters.AutoSize = true;
            this.lbStarters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbStarters.Location = new System.Drawing.Point(11, 147);
            this.lbStarters.Name = "lbStarters";
            this.lbStarters.Size = new System.Drawing.Size(55, 13);
            this.lbStarters.TabIndex = 5;
            this.lbStarters.Text = "Starters:";
            // 
            // lbStartersFrom
            // 
            this.lbStartersFrom.AutoSize = true;
            this.lbStartersFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbStartersFrom.Location = new System.Drawing.Point(103, 147);
            this.lbStartersFrom.Name = "lbStartersFrom";
            this.lbStartersFrom.Size = new System.Drawing.Size(33, 13);
            this.lbStartersFrom.TabIndex = 6;
            this.lbStartersFrom.Text = "From:";
            // 
            // lbStartersTo
            // 
            this.lbStartersTo.AutoSize = true;
            this.lbStartersTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbStartersTo.Location = new System.Drawing.Point(212, 147);
            this.lbStartersTo.Name = "lbStartersTo";
            this.lbStartersTo.Size = new System.Drawing.Size(23, 13);
            this.lbStartersTo.TabIndex = 7;
            this.lbStartersTo.Text = "To:";
            // 
            // tbStartersFrom
            // 
            this.tbStartersFrom.Location = new System.Drawing.Point(137, 144);
            this.tbStartersFrom.Name = "tbStartersFrom";
            this.tbStartersFrom.Size = new System.Drawing.Size(69, 20);
            this.tbStartersFrom.TabIndex = 8;
            this.tbStartersFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbStartersFrom_KeyPress);
            // 
            // tbStartersTo
            // 
            this.tbStartersTo.Location = new System.Drawing.Point(241, 144);
            this.tbStartersTo.Name = "tbStartersTo";
            this.tbStartersTo.Size = new System.Drawing.Size(69, 20);
            this.tbStartersTo.TabIndex = 9;
            this.tbStartersTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbStartersTo_KeyPress);
            // 
            // tbDistanceTo
            // 
            this.tbDistanceTo.Location = new System.Drawing.Point(241, 201);
            this.tbDistanceTo.Name = "tbDistanceTo";
            this.tbDistanceTo.Size = new System.Drawing.Size(69, 20);
            this.tbDistanceTo.TabIndex = 15;
            this.tbDistanceTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDistanceTo_KeyPress);
            // 
            // tbDistanceFrom
            // 
            this.tbDistanceFrom.Location = new System.Drawing.Point(137, 201);
            this.tbDistanceFrom.Name = "tbDistanceFrom";
            this.tbDistanceFrom.Size = new System.Drawing.Size(69, 20);
            this.tbDistanceFrom.TabIndex = 14;
            this.tbDistanceFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDistanceFrom_KeyPress);
            // 
            // lbDistanceTo
            // 
            this.lbDistanceTo.AutoSize = true;
            this.lbDistanceTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDistanceTo.Location = new System.Drawing.Point(212, 204);
            this.lbDistanceTo.Name = "lbDistanceTo";
            this.lbDistanceTo.Size = new System.Drawing.Size(23, 13);
            this.lbDistanceTo.TabIndex = 13;
            this.lbDistanceTo.Text = "To:";
            // 
            // lbDistanceFrom
            // 
            this.lbDistanceFrom.AutoSize = true;
            this.lbDistanceFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDistanceFrom.Location = new System.Drawing.Point(103, 204);
            this.lbDistanceFrom.Name = "lbDistanceFrom";
            this.lbDistanceFrom.Size = new System.Drawing.Size(33, 13);
            this.lbDistanceFrom.TabIndex = 12;
            this.lbDistanceFrom.Text = "From:";
            // 
            // lbDistance
            // 
            this.lbDistance.AutoSize = true;
            this.lbDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDistance.Location = new System.Drawing.Point(11, 204);
            this.lbDistance.Name = "lbDistance";
            this.lbDistance.Size = new System.Drawing.Size(61, 13);
            this.lbDistance.TabIndex = 11;
            this.lbDistance.Text = "Distance:";
            // 
            // lbTrackCondition
            // 
            this.lbTrackCondition.AutoSize = true;
            this.lbTrackCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbTrackCondition.Location = new System.Drawing.Point(14, 250);
            this.lbTrackCondition.Name = "lbTrackCondition";
            this.lbTrackCondition.Size = new System.Drawing.Size(40, 13);
            this.lbTrackCondition.TabIndex = 17;
            this.lbTrackCondition.Text = "Track";
            // 
            // cbFast
            // 
            this.cbFast.AutoSize = true;
            this.cbFast.Location = new System.Drawing.Point(106, 246);
            this.cbFast.Name = "cbFast";
            this.cbFast.Size = new System.Drawing.Size(46, 17);
            this.cbFast.TabIndex = 18;
            this.cbFast.Text = "Fast";
            this.cbFast.UseVisualStyleBackColor = true;
            // 
            // cbGood
            // 
            this.cbGood.AutoSize = true;
            this.cbGood.Location = new System.Drawing.Point(158, 246);
            this.cbGood.Name = "cbGood";
            this.cbGood.Size = new System.Drawing.Size(52, 17);
            this.cbGood.TabIndex = 19;
            this.cbGood.Text = "Good";
            this.cbGood.UseVisualStyleBackColor = true;
            // 
            // cbDead
            // 
            this.cbDead.AutoSize = true;
            this.cbDead.Location = new System.Drawing.Point(216, 246);
            this.cbDead.Name = "cbDead";
            this.cbDead.Size = new System.Drawing.Size(52, 17);
            this.cbDead.TabIndex = 20;
            this.cbDead.Text = "Dead";
            this.cbDead.UseVisualStyleBackColor = true;
            // 
            // cbHeavy
            // 
            this.cbHeavy.AutoSize = true;
            this.cbHeavy.Location = new System.Drawing.Point(158, 268);
            this.cbHeavy.Name = "cbHeavy";
            this.cbHeavy.Size = new System.Drawing.Size(57, 17);
            this.cbHeavy.TabIndex = 22;
            this.cbHeavy.Text = "Heavy";
            this.cbHeavy.UseVisualStyleBackColor = true;
            // 
            // cbSlow
            // 
            this.cbSlow.AutoSize = true;
            this.cbSlow.Location = new System.Drawing.Point(106, 268);
            this.cbSlow.Name = "cbSlow";
            this.cbSlow.Size = new System.Drawing.Size(49, 17);
            this.cbSlow.TabIndex = 21;
            this.cbSlow.Text = "Slow";
            this.cbSlow.UseVisualStyleBackColor = true;
            // 
            // lbTrackCondition1
            // 
            this.lbTrackCondition1.AutoSize = true;
            this.lbTrackCondition1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbTrackCondition1.Location = new System.Drawing.Point(14, 269);
            this.lbTrackCondition1.Name = "lbTrackCondition1";
            this.lbTrackCondition1.Size = new System.Drawing.Size(64, 13);
            this.lbTrackCondition1.TabIndex = 23;
            this.lbTrackCondition1.Text = "Condition:";
            // 
            // lbMeetingType
            // 
            this.lbMeetingType.AutoSize = true;
            this.lbMeetingType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMeetingType.Location = new System.Drawing.Point(14, 315);
            this.lbMeetingType.Name = "lbMeetingType";
            this.lbMeetingType.Size = new System.Drawing.Size(88, 13);
            this.lbMeetingType.TabIndex = 25;
            this.lbMeetingType.Text = "Meeting Type:";
            // 
            // cbNonTab
            // 
            this.cbNonTab.AutoSize = true;
            this.cbNonTab.Location = new System.Drawing.Point(158, 314);
            this.cbNonTab.Name = "cbNonTab";
            this.cbNonTab.Size = new System.Drawing.Size(70, 17);
            this.cbNonTab.TabIndex = 27;
            this.cbNonTab.Text = "Non-TAB";
            this.cbNonTab.UseVisualStyleBackColor = true;
            // 
            // cbTab
            // 
            this.cbTab.AutoSize = true;
            this.cbTab.Location = new System.Drawing.Point(106, 314);
            this.cbTab.Name = "cbTab";
            this.cbTab.Size = new System.Drawing.Size(47, 17);
            this.cbTab.TabIndex = 26;
            this.cbTab.Text = "TAB";
            this.cbTab.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(301, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "--------------------------------------------------------------------------------------------------";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(301, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "--------------------------------------------------------------------------------------------------";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 288);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(301, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "--------------------------------------------------------------------------------------------------";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(237, 356);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(17, 356);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(94, 23);
            this.btnRestore.TabIndex = 32;
            this.btnRestore.Text = "Restore Defaults";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // cbFirm
            // 
            this.cbFirm.AutoSize = true;
            this.cbFirm.Location = new System.Drawing.Point(274, 246);
            this.cbFirm.Name = "cbFirm";
            this.cbFirm.Size = new System.Drawing.Size(45, 17);
            this.cbFirm.TabIndex = 33;
            this.cbFirm.Text = "Firm";
            this.cbFirm.UseVisualStyleBackColor = true;
            // 
            // cbSoft
            // 
            this.cbSoft.AutoSize = true;
            this.cbSoft.Location = new System.Drawing.Point(216, 269);
            this.cbSoft.Name = "cbSoft";
            this.cbSoft.Size = new System.Drawing.Size(45, 17);
            this.cbSoft.TabIndex = 34;
            this.cbSoft.Text = "Soft";
            this.cbSoft.UseVisualStyleBackColor = true;
            // 
            // cbSg
            // 
            this.cbSg.AutoSize = true;
            this.cbSg.Location = new System.Drawing.Point(107, 78);
            this.cbSg.Name = "cbSg";
            this.cbSg.Size = new System.Drawing.Size(74, 17);
            this.cbSg.TabIndex = 35;
            this.cbSg.Text = "Singapore";
            this.cbSg.UseVisualStyleBackColor = true;
            // 
            // FilterSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(325, 394);
            this.Controls.Add(this.cbSg);
            this.Controls.Add(this.cbSoft);
            this.Controls.Add(this.cbFirm);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbNonTab);
            this.Controls.Add(this.cbTab);
            this.Controls.Add(this.lbMeetingType);
            this.Controls.Add(this.lbTrackCondition1);
            this.Controls.Add(this.cbHeavy);
            this.Controls.Add(this.cbSlow);
            this.Controls.Add(this.cbDead);
            this.Controls.Add(this.cbGood);
            this.Controls.Add(this.cbFast);
            this.Controls.Add(this.lbTrackCondition);
            this.Controls.Add(this.tbDistanceTo);
            this.Controls.Add(this.tbDistanceFrom);
            this.Controls.Add(this.lbDistanceTo);
            this.Controls.Add(this.lbDistanceFrom);
            this.Controls.Add(this.lbDistance);
            this.Controls.Add(this.tbStartersTo);
            this.Controls.Add(this.tbStartersFrom);
            this.Controls.Add(this.lbStartersTo);
            this.Controls.Add(this.lbStartersFrom);
            this.Controls.Add(this.lbStarters);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbHK);
            this.Controls.Add(this.cbNZ);
            this.Controls.Add(this.cbAustralia);
            this.Controls.Add(this.lbCountries);
            this.Name = "FilterSettingsView";
            this.Text = "Filter";
            this.Load += new System.EventHandler(this.FilterSettingsView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCountries;
        private System.Windows.Forms.CheckBox cbAustralia;
        private System.Windows.Forms.CheckBox cbNZ;
        private System.Windows.Forms.CheckBox cbHK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbStarters;
        private System.Windows.Forms.Label lbStartersFrom;
        private System.Windows.Forms.Label lbStartersTo;
        private System.Windows.Forms.TextBox tbStartersFrom;
        private System.Windows.Forms.TextBox tbStartersTo;
        private System.Windows.Forms.TextBox tbDistanceTo;
        private System.Windows.Forms.TextBox tbDistanceFrom;
        private System.Windows.Forms.Label lbDistanceTo;
        private System.Windows.Forms.Label lbDistanceFrom;
        private System.Windows.Forms.Label lbDistance;
        private System.Windows.Forms.Label lbTrackCondition;
        private System.Windows.Forms.CheckBox cbFast;
        private System.Windows.Forms.CheckBox cbGood;
        private System.Windows.Forms.CheckBox cbDead;
        private System.Windows.Forms.CheckBox cbHeavy;
        private System.Windows.Forms.CheckBox cbSlow;
        private System.Windows.Forms.Label lbTrackCondition1;
        private System.Windows.Forms.Label lbMeetingType;
        private System.Windows.Forms.CheckBox cbNonTab;
        private System.Windows.Forms.CheckBox cbTab;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.CheckBox cbFirm;
        private System.Windows.Forms.CheckBox cbSoft;
        private System.Windows.Forms.CheckBox cbSg;
    }
}
