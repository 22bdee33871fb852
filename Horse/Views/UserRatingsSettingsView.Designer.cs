namespace Horse.Views
{
    partial class UserRatingsSettingsView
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
			this.cbMyCalc1 = new System.Windows.Forms.CheckBox();
			this.cbCR1 = new System.Windows.Forms.CheckBox();
			this.cbGAP1 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF1 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP1 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP2 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF2 = new System.Windows.Forms.CheckBox();
			this.cbGAP2 = new System.Windows.Forms.CheckBox();
			this.cbCR2 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc2 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP3 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF3 = new System.Windows.Forms.CheckBox();
			this.cbGAP3 = new System.Windows.Forms.CheckBox();
			this.cbCR3 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc3 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP4 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF4 = new System.Windows.Forms.CheckBox();
			this.cbGAP4 = new System.Windows.Forms.CheckBox();
			this.cbCR4 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc4 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP5 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF5 = new System.Windows.Forms.CheckBox();
			this.cbGAP5 = new System.Windows.Forms.CheckBox();
			this.cbCR5 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc5 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP6 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF6 = new System.Windows.Forms.CheckBox();
			this.cbGAP6 = new System.Windows.Forms.CheckBox();
			this.cbCR6 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc6 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP7 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF7 = new System.Windows.Forms.CheckBox();
			this.cbGAP7 = new System.Windows.Forms.CheckBox();
			this.cbCR7 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc7 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP8 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF8 = new System.Windows.Forms.CheckBox();
			this.cbGAP8 = new System.Windows.Forms.CheckBox();
			this.cbCR8 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc8 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP9 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF9 = new System.Windows.Forms.CheckBox();
			this.cbGAP9 = new System.Windows.Forms.CheckBox();
			this.cbCR9 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc9 = new System.Windows.Forms.CheckBox();
			this.cbGAPPROP10 = new System.Windows.Forms.CheckBox();
			this.cbGAPDIFF10 = new System.Windows.Forms.CheckBox();
			this.cbGAP10 = new System.Windows.Forms.CheckBox();
			this.cbCR10 = new System.Windows.Forms.CheckBox();
			this.cbMyCalc10 = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cbMyCalc1
			// 
			this.cbMyCalc1.AutoSize = true;
			this.cbMyCalc1.Location = new System.Drawing.Point(12, 12);
			this.cbMyCalc1.Name = "cbMyCalc1";
			this.cbMyCalc1.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc1.TabIndex = 0;
			this.cbMyCalc1.Text = "MyCalc1";
			this.cbMyCalc1.UseVisualStyleBackColor = true;
			// 
			// cbCR1
			// 
			this.cbCR1.AutoSize = true;
			this.cbCR1.Location = new System.Drawing.Point(12, 35);
			this.cbCR1.Name = "cbCR1";
			this.cbCR1.Size = new System.Drawing.Size(47, 17);
			this.cbCR1.TabIndex = 1;
			this.cbCR1.Text = "CR1";
			this.cbCR1.UseVisualStyleBackColor = true;
			// 
			// cbGAP1
			// 
			this.cbGAP1.AutoSize = true;
			this.cbGAP1.Location = new System.Drawing.Point(12, 58);
			this.cbGAP1.Name = "cbGAP1";
			this.cbGAP1.Size = new System.Drawing.Size(54, 17);
			this.cbGAP1.TabIndex = 2;
			this.cbGAP1.Text = "GAP1";
			this.cbGAP1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP1.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF1
			// 
			this.cbGAPDIFF1.AutoSize = true;
			this.cbGAPDIFF1.Location = new System.Drawing.Point(12, 81);
			this.cbGAPDIFF1.Name = "cbGAPDIFF1";
			this.cbGAPDIFF1.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF1.TabIndex = 3;
			this.cbGAPDIFF1.Text = "GAPDIFF1";
			this.cbGAPDIFF1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF1.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP1
			// 
			this.cbGAPPROP1.AutoSize = true;
			this.cbGAPPROP1.Location = new System.Drawing.Point(12, 104);
			this.cbGAPPROP1.Name = "cbGAPPROP1";
			this.cbGAPPROP1.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP1.TabIndex = 4;
			this.cbGAPPROP1.Text = "GAPPROP1";
			this.cbGAPPROP1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP1.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP2
			// 
			this.cbGAPPROP2.AutoSize = true;
			this.cbGAPPROP2.Location = new System.Drawing.Point(12, 219);
			this.cbGAPPROP2.Name = "cbGAPPROP2";
			this.cbGAPPROP2.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP2.TabIndex = 9;
			this.cbGAPPROP2.Text = "GAPPROP2";
			this.cbGAPPROP2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP2.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF2
			// 
			this.cbGAPDIFF2.AutoSize = true;
			this.cbGAPDIFF2.Location = new System.Drawing.Point(12, 196);
			this.cbGAPDIFF2.Name = "cbGAPDIFF2";
			this.cbGAPDIFF2.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF2.TabIndex = 8;
			this.cbGAPDIFF2.Text = "GAPDIFF2";
			this.cbGAPDIFF2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF2.UseVisualStyleBackColor = true;
			// 
			// cbGAP2
			// 
			this.cbGAP2.AutoSize = true;
			this.cbGAP2.Location = new System.Drawing.Point(12, 173);
			this.cbGAP2.Name = "cbGAP2";
			this.cbGAP2.Size = new System.Drawing.Size(54, 17);
			this.cbGAP2.TabIndex = 7;
			this.cbGAP2.Text = "GAP2";
			this.cbGAP2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP2.UseVisualStyleBackColor = true;
			// 
			// cbCR2
			// 
			this.cbCR2.AutoSize = true;
			this.cbCR2.Location = new System.Drawing.Point(12, 150);
			this.cbCR2.Name = "cbCR2";
			this.cbCR2.Size = new System.Drawing.Size(47, 17);
			this.cbCR2.TabIndex = 6;
			this.cbCR2.Text = "CR2";
			this.cbCR2.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc2
			// 
			this.cbMyCalc2.AutoSize = true;
			this.cbMyCalc2.Location = new System.Drawing.Point(12, 127);
			this.cbMyCalc2.Name = "cbMyCalc2";
			this.cbMyCalc2.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc2.TabIndex = 5;
			this.cbMyCalc2.Text = "MyCalc2";
			this.cbMyCalc2.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP3
			// 
			this.cbGAPPROP3.AutoSize = true;
			this.cbGAPPROP3.Location = new System.Drawing.Point(147, 104);
			this.cbGAPPROP3.Name = "cbGAPPROP3";
			this.cbGAPPROP3.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP3.TabIndex = 19;
			this.cbGAPPROP3.Text = "GAPPROP3";
			this.cbGAPPROP3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP3.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF3
			// 
			this.cbGAPDIFF3.AutoSize = true;
			this.cbGAPDIFF3.Location = new System.Drawing.Point(147, 81);
			this.cbGAPDIFF3.Name = "cbGAPDIFF3";
			this.cbGAPDIFF3.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF3.TabIndex = 18;
			this.cbGAPDIFF3.Text = "GAPDIFF3";
			this.cbGAPDIFF3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF3.UseVisualStyleBackColor = true;
			// 
			// cbGAP3
			// 
			this.cbGAP3.AutoSize = true;
			this.cbGAP3.Location = new System.Drawing.Point(147, 58);
			this.cbGAP3.Name = "cbGAP3";
			this.cbGAP3.Size = new System.Drawing.Size(54, 17);
			this.cbGAP3.TabIndex = 17;
			this.cbGAP3.Text = "GAP3";
			this.cbGAP3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP3.UseVisualStyleBackColor = true;
			// 
			// cbCR3
			// 
			this.cbCR3.AutoSize = true;
			this.cbCR3.Location = new System.Drawing.Point(147, 35);
			this.cbCR3.Name = "cbCR3";
			this.cbCR3.Size = new System.Drawing.Size(47, 17);
			this.cbCR3.TabIndex = 16;
			this.cbCR3.Text = "CR3";
			this.cbCR3.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc3
			// 
			this.cbMyCalc3.AutoSize = true;
			this.cbMyCalc3.Location = new System.Drawing.Point(147, 12);
			this.cbMyCalc3.Name = "cbMyCalc3";
			this.cbMyCalc3.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc3.TabIndex = 15;
			this.cbMyCalc3.Text = "MyCalc3";
			this.cbMyCalc3.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP4
			// 
			this.cbGAPPROP4.AutoSize = true;
			this.cbGAPPROP4.Location = new System.Drawing.Point(147, 219);
			this.cbGAPPROP4.Name = "cbGAPPROP4";
			this.cbGAPPROP4.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP4.TabIndex = 14;
			this.cbGAPPROP4.Text = "GAPPROP4";
			this.cbGAPPROP4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP4.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF4
			// 
			this.cbGAPDIFF4.AutoSize = true;
			this.cbGAPDIFF4.Location = new System.Drawing.Point(147, 196);
			this.cbGAPDIFF4.Name = "cbGAPDIFF4";
			this.cbGAPDIFF4.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF4.TabIndex = 13;
			this.cbGAPDIFF4.Text = "GAPDIFF4";
			this.cbGAPDIFF4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF4.UseVisualStyleBackColor = true;
			// 
			// cbGAP4
			// 
			this.cbGAP4.AutoSize = true;
			this.cbGAP4.Location = new System.Drawing.Point(147, 173);
			this.cbGAP4.Name = "cbGAP4";
			this.cbGAP4.Size = new System.Drawing.Size(54, 17);
			this.cbGAP4.TabIndex = 12;
			this.cbGAP4.Text = "GAP4";
			this.cbGAP4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP4.UseVisualStyleBackColor = true;
			// 
			// cbCR4
			// 
			this.cbCR4.AutoSize = true;
			this.cbCR4.Location = new System.Drawing.Point(147, 150);
			this.cbCR4.Name = "cbCR4";
			this.cbCR4.Size = new System.Drawing.Size(47, 17);
			this.cbCR4.TabIndex = 11;
			this.cbCR4.Text = "CR4";
			this.cbCR4.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc4
			// 
			this.cbMyCalc4.AutoSize = true;
			this.cbMyCalc4.Location = new System.Drawing.Point(147, 127);
			this.cbMyCalc4.Name = "cbMyCalc4";
			this.cbMyCalc4.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc4.TabIndex = 10;
			this.cbMyCalc4.Text = "MyCalc4";
			this.cbMyCalc4.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP5
			// 
			this.cbGAPPROP5.AutoSize = true;
			this.cbGAPPROP5.Location = new System.Drawing.Point(268, 104);
			this.cbGAPPROP5.Name = "cbGAPPROP5";
			this.cbGAPPROP5.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP5.TabIndex = 29;
			this.cbGAPPROP5.Text = "GAPPROP5";
			this.cbGAPPROP5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP5.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF5
			// 
			this.cbGAPDIFF5.AutoSize = true;
			this.cbGAPDIFF5.Location = new System.Drawing.Point(268, 81);
			this.cbGAPDIFF5.Name = "cbGAPDIFF5";
			this.cbGAPDIFF5.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF5.TabIndex = 28;
			this.cbGAPDIFF5.Text = "GAPDIFF5";
			this.cbGAPDIFF5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF5.UseVisualStyleBackColor = true;
			// 
			// cbGAP5
			// 
			this.cbGAP5.AutoSize = true;
			this.cbGAP5.Location = new System.Drawing.Point(268, 58);
			this.cbGAP5.Name = "cbGAP5";
			this.cbGAP5.Size = new System.Drawing.Size(54, 17);
			this.cbGAP5.TabIndex = 27;
			this.cbGAP5.Text = "GAP5";
			this.cbGAP5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP5.UseVisualStyleBackColor = true;
			// 
			// cbCR5
			// 
			this.cbCR5.AutoSize = true;
			this.cbCR5.Location = new System.Drawing.Point(268, 35);
			this.cbCR5.Name = "cbCR5";
			this.cbCR5.Size = new System.Drawing.Size(47, 17);
			this.cbCR5.TabIndex = 26;
			this.cbCR5.Text = "CR5";
			this.cbCR5.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc5
			// 
			this.cbMyCalc5.AutoSize = true;
			this.cbMyCalc5.Location = new System.Drawing.Point(268, 12);
			this.cbMyCalc5.Name = "cbMyCalc5";
			this.cbMyCalc5.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc5.TabIndex = 25;
			this.cbMyCalc5.Text = "MyCalc5";
			this.cbMyCalc5.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP6
			// 
			this.cbGAPPROP6.AutoSize = true;
			this.cbGAPPROP6.Location = new System.Drawing.Point(268, 219);
			this.cbGAPPROP6.Name = "cbGAPPROP6";
			this.cbGAPPROP6.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP6.TabIndex = 24;
			this.cbGAPPROP6.Text = "GAPPROP6";
			this.cbGAPPROP6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP6.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF6
			// 
			this.cbGAPDIFF6.AutoSize = true;
			this.cbGAPDIFF6.Location = new System.Drawing.Point(268, 196);
			this.cbGAPDIFF6.Name = "cbGAPDIFF6";
			this.cbGAPDIFF6.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF6.TabIndex = 23;
			this.cbGAPDIFF6.Text = "GAPDIFF6";
			this.cbGAPDIFF6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF6.UseVisualStyleBackColor = true;
			// 
			// cbGAP6
			// 
			this.cbGAP6.AutoSize = true;
			this.cbGAP6.Location = new System.Drawing.Point(268, 173);
			this.cbGAP6.Name = "cbGAP6";
			this.cbGAP6.Size = new System.Drawing.Size(54, 17);
			this.cbGAP6.TabIndex = 22;
			this.cbGAP6.Text = "GAP6";
			this.cbGAP6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP6.UseVisualStyleBackColor = true;
			// 
			// cbCR6
			// 
			this.cbCR6.AutoSize = true;
			this.cbCR6.Location = new System.Drawing.Point(268, 150);
			this.cbCR6.Name = "cbCR6";
			this.cbCR6.Size = new System.Drawing.Size(47, 17);
			this.cbCR6.TabIndex = 21;
			this.cbCR6.Text = "CR6";
			this.cbCR6.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc6
			// 
			this.cbMyCalc6.AutoSize = true;
			this.cbMyCalc6.Location = new System.Drawing.Point(268, 127);
			this.cbMyCalc6.Name = "cbMyCalc6";
			this.cbMyCalc6.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc6.TabIndex = 20;
			this.cbMyCalc6.Text = "MyCalc6";
			this.cbMyCalc6.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP7
			// 
			this.cbGAPPROP7.AutoSize = true;
			this.cbGAPPROP7.Location = new System.Drawing.Point(402, 104);
			this.cbGAPPROP7.Name = "cbGAPPROP7";
			this.cbGAPPROP7.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP7.TabIndex = 39;
			this.cbGAPPROP7.Text = "GAPPROP7";
			this.cbGAPPROP7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP7.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF7
			// 
			this.cbGAPDIFF7.AutoSize = true;
			this.cbGAPDIFF7.Location = new System.Drawing.Point(402, 81);
			this.cbGAPDIFF7.Name = "cbGAPDIFF7";
			this.cbGAPDIFF7.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF7.TabIndex = 38;
			this.cbGAPDIFF7.Text = "GAPDIFF7";
			this.cbGAPDIFF7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF7.UseVisualStyleBackColor = true;
			// 
			// cbGAP7
			// 
			this.cbGAP7.AutoSize = true;
			this.cbGAP7.Location = new System.Drawing.Point(402, 58);
			this.cbGAP7.Name = "cbGAP7";
			this.cbGAP7.Size = new System.Drawing.Size(54, 17);
			this.cbGAP7.TabIndex = 37;
			this.cbGAP7.Text = "GAP7";
			this.cbGAP7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP7.UseVisualStyleBackColor = true;
			// 
			// cbCR7
			// 
			this.cbCR7.AutoSize = true;
			this.cbCR7.Location = new System.Drawing.Point(402, 35);
			this.cbCR7.Name = "cbCR7";
			this.cbCR7.Size = new System.Drawing.Size(47, 17);
			this.cbCR7.TabIndex = 36;
			this.cbCR7.Text = "CR7";
			this.cbCR7.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc7
			// 
			this.cbMyCalc7.AutoSize = true;
			this.cbMyCalc7.Location = new System.Drawing.Point(402, 12);
			this.cbMyCalc7.Name = "cbMyCalc7";
			this.cbMyCalc7.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc7.TabIndex = 35;
			this.cbMyCalc7.Text = "MyCalc7";
			this.cbMyCalc7.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP8
			// 
			this.cbGAPPROP8.AutoSize = true;
			this.cbGAPPROP8.Location = new System.Drawing.Point(402, 219);
			this.cbGAPPROP8.Name = "cbGAPPROP8";
			this.cbGAPPROP8.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP8.TabIndex = 34;
			this.cbGAPPROP8.Text = "GAPPROP8";
			this.cbGAPPROP8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP8.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF8
			// 
			this.cbGAPDIFF8.AutoSize = true;
			this.cbGAPDIFF8.Location = new System.Drawing.Point(402, 196);
			this.cbGAPDIFF8.Name = "cbGAPDIFF8";
			this.cbGAPDIFF8.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF8.TabIndex = 33;
			this.cbGAPDIFF8.Text = "GAPDIFF8";
			this.cbGAPDIFF8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF8.UseVisualStyleBackColor = true;
			// 
			// cbGAP8
			// 
			this.cbGAP8.AutoSize = true;
			this.cbGAP8.Location = new System.Drawing.Point(402, 173);
			this.cbGAP8.Name = "cbGAP8";
			this.cbGAP8.Size = new System.Drawing.Size(54, 17);
			this.cbGAP8.TabIndex = 32;
			this.cbGAP8.Text = "GAP8";
			this.cbGAP8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP8.UseVisualStyleBackColor = true;
			// 
			// cbCR8
			// 
			this.cbCR8.AutoSize = true;
			this.cbCR8.Location = new System.Drawing.Point(402, 150);
			this.cbCR8.Name = "cbCR8";
			this.cbCR8.Size = new System.Drawing.Size(47, 17);
			this.cbCR8.TabIndex = 31;
			this.cbCR8.Text = "CR8";
			this.cbCR8.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc8
			// 
			this.cbMyCalc8.AutoSize = true;
			this.cbMyCalc8.Location = new System.Drawing.Point(402, 127);
			this.cbMyCalc8.Name = "cbMyCalc8";
			this.cbMyCalc8.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc8.TabIndex = 30;
			this.cbMyCalc8.Text = "MyCalc8";
			this.cbMyCalc8.UseVisualStyleBackColor = true;
			this.cbMyCalc8.CheckedChanged += new System.EventHandler(this.cbMyCalc8_CheckedChanged);
			// 
			// cbGAPPROP9
			// 
			this.cbGAPPROP9.AutoSize = true;
			this.cbGAPPROP9.Location = new System.Drawing.Point(537, 104);
			this.cbGAPPROP9.Name = "cbGAPPROP9";
			this.cbGAPPROP9.Size = new System.Drawing.Size(84, 17);
			this.cbGAPPROP9.TabIndex = 49;
			this.cbGAPPROP9.Text = "GAPPROP9";
			this.cbGAPPROP9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP9.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF9
			// 
			this.cbGAPDIFF9.AutoSize = true;
			this.cbGAPDIFF9.Location = new System.Drawing.Point(537, 81);
			this.cbGAPDIFF9.Name = "cbGAPDIFF9";
			this.cbGAPDIFF9.Size = new System.Drawing.Size(77, 17);
			this.cbGAPDIFF9.TabIndex = 48;
			this.cbGAPDIFF9.Text = "GAPDIFF9";
			this.cbGAPDIFF9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF9.UseVisualStyleBackColor = true;
			// 
			// cbGAP9
			// 
			this.cbGAP9.AutoSize = true;
			this.cbGAP9.Location = new System.Drawing.Point(537, 58);
			this.cbGAP9.Name = "cbGAP9";
			this.cbGAP9.Size = new System.Drawing.Size(54, 17);
			this.cbGAP9.TabIndex = 47;
			this.cbGAP9.Text = "GAP9";
			this.cbGAP9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP9.UseVisualStyleBackColor = true;
			// 
			// cbCR9
			// 
			this.cbCR9.AutoSize = true;
			this.cbCR9.Location = new System.Drawing.Point(537, 35);
			this.cbCR9.Name = "cbCR9";
			this.cbCR9.Size = new System.Drawing.Size(47, 17);
			this.cbCR9.TabIndex = 46;
			this.cbCR9.Text = "CR9";
			this.cbCR9.UseVisualStyleBackColor = true;
			// 
			// cbMyCalc9
			// 
			this.cbMyCalc9.AutoSize = true;
			this.cbMyCalc9.Location = new System.Drawing.Point(537, 12);
			this.cbMyCalc9.Name = "cbMyCalc9";
			this.cbMyCalc9.Size = new System.Drawing.Size(67, 17);
			this.cbMyCalc9.TabIndex = 45;
			this.cbMyCalc9.Text = "MyCalc9";
			this.cbMyCalc9.UseVisualStyleBackColor = true;
			// 
			// cbGAPPROP10
			// 
			this.cbGAPPROP10.AutoSize = true;
			this.cbGAPPROP10.Location = new System.Drawing.Point(538, 219);
			this.cbGAPPROP10.Name = "cbGAPPROP10";
			this.cbGAPPROP10.Size = new System.Drawing.Size(90, 17);
			this.cbGAPPROP10.TabIndex = 44;
			this.cbGAPPROP10.Text = "GAPPROP10";
			this.cbGAPPROP10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPPROP10.UseVisualStyleBackColor = true;
			// 
			// cbGAPDIFF10
			// 
			this.cbGAPDIFF10.AutoSize = true;
			this.cbGAPDIFF10.Location = new System.Drawing.Point(538, 196);
			this.cbGAPDIFF10.Name = "cbGAPDIFF10";
			this.cbGAPDIFF10.Size = new System.Drawing.Size(83, 17);
			this.cbGAPDIFF10.TabIndex = 43;
			this.cbGAPDIFF10.Text = "GAPDIFF10";
			this.cbGAPDIFF10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAPDIFF10.UseVisualStyleBackColor = true;
			// 
			// cbGAP10
			// 
			this.cbGAP10.AutoSize = true;
			this.cbGAP10.Location = new System.Drawing.Point(538, 173);
			this.cbGAP10.Name = "cbGAP10";
			this.cbGAP10.Size = new System.Drawing.Size(60, 17);
			this.cbGAP10.TabIndex = 42;
			this.cbGAP10.Text = "GAP10";
			this.cbGAP10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbGAP10.UseVisualStyleBackColor = true;
			// 
			// cbCR10
			// 
			this.cbCR10.AutoSize = true;
			this.cbCR10.Location = new System.Drawing.Point(538, 150);
			this.cbCR10.Name = "cbCR10";
			this.cbCR10.Size = new System.Drawing.Size(53, 17);
			this.cbCR10.TabIndex = 41;
			this.cbCR10.Text = "CR10";
			this.cbCR10.UseVisualStyleBackColor = true;
			this.cbCR10.CheckedChanged += new System.EventHandler(this.cbCR10_CheckedChanged);
			// 
			// cbMyCalc10
			// 
			this.cbMyCalc10.AutoSize = true;
			this.cbMyCalc10.Location = new System.Drawing.Point(538, 127);
			this.cbMyCalc10.Name = "cbMyCalc10";
			this.cbMyCalc10.Size = new System.Drawing.Size(73, 17);
			this.cbMyCalc10.TabIndex = 40;
			this.cbMyCalc10.Text = "MyCalc10";
			this.cbMyCalc10.UseVisualStyleBackColor = true;
			this.cbMyCalc10.CheckedChanged += new System.EventHandler(this.cbMyCalc10_CheckedChanged);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(424, 253);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 50;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(546, 253);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 51;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// UserRatingsSettingsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(629, 284);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.cbGAPPROP9);
			this.Controls.Add(this.cbGAPDIFF9);
			this.Controls.Add(this.cbGAP9);
			this.Controls.Add(this.cbCR9);
			this.Controls.Add(this.cbMyCalc9);
			this.Controls.Add(this.cbGAPPROP10);
			this.Controls.Add(this.cbGAPDIFF10);
			this.Controls.Add(this.cbGAP10);
			this.Controls.Add(this.cbCR10);
			this.Controls.Add(this.cbMyCalc10);
			this.Controls.Add(this.cbGAPPROP7);
			this.Controls.Add(this.cbGAPDIFF7);
			this.Controls.Add(this.cbGAP7);
			this.Controls.Add(this.cbCR7);
			this.Controls.Add(this.cbMyCalc7);
			this.Controls.Add(this.cbGAPPROP8);
			this.Controls.Add(this.cbGAPDIFF8);
			this.Controls.Add(this.cbGAP8);
			this.Controls.Add(this.cbCR8);
			this.Controls.Add(this.cbMyCalc8);
			this.Controls.Add(this.cbGAPPROP5);
			this.Controls.Add(this.cbGAPDIFF5);
			this.Controls.Add(this.cbGAP5);
			this.Controls.Add(this.cbCR5);
			this.Controls.Add(this.cbMyCalc5);
			this.Controls.Add(this.cbGAPPROP6);
			this.Controls.Add(this.cbGAPDIFF6);
			this.Controls.Add(this.cbGAP6);
			this.Controls.Add(this.cbCR6);
			this.Controls.Add(this.cbMyCalc6);
			this.Controls.Add(this.cbGAPPROP3);
			this.Controls.Add(this.cbGAPDIFF3);
			this.Controls.Add(this.cbGAP3);
			this.Controls.Add(this.cbCR3);
			this.Controls.Add(this.cbMyCalc3);
			this.Controls.Add(this.cbGAPPROP4);
			this.Controls.Add(this.cbGAPDIFF4);
			this.Controls.Add(this.cbGAP4);
			this.Controls.Add(this.cbCR4);
			this.Controls.Add(this.cbMyCalc4);
			this.Controls.Add(this.cbGAPPROP2);
			this.Controls.Add(this.cbGAPDIFF2);
			this.Controls.Add(this.cbGAP2);
			this.Controls.Add(this.cbCR2);
			this.Controls.Add(this.cbMyCalc2);
			this.Controls.Add(this.cbGAPPROP1);
			this.Controls.Add(this.cbGAPDIFF1);
			this.Controls.Add(this.cbGAP1);
			this.Controls.Add(this.cbCR1);
			this.Controls.Add(this.cbMyCalc1);
			this.Name = "UserRatingsSettingsView";
			this.Text = "User Ratings Settings";
			this.Load += new System.EventHandler(this.UserRatingsSettingsView_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.CheckBox cbMyCalc1;
		private System.Windows.Forms.CheckBox cbCR1;
		private System.Windows.Forms.CheckBox cbGAP1;
		private System.Windows.Forms.CheckBox cbGAPDIFF1;
		private System.Windows.Forms.CheckBox cbGAPPROP1;
		private System.Windows.Forms.CheckBox cbGAPPROP2;
		private System.Windows.Forms.CheckBox cbGAPDIFF2;
		private System.Windows.Forms.CheckBox cbGAP2;
		private System.Windows.Forms.CheckBox cbCR2;
		private System.Windows.Forms.CheckBox cbMyCalc2;
		private System.Windows.Forms.CheckBox cbGAPPROP3;
		private System.Windows.Forms.CheckBox cbGAPDIFF3;
		private System.Windows.Forms.CheckBox cbGAP3;
		private System.Windows.Forms.CheckBox cbCR3;
		private System.Windows.Forms.CheckBox cbMyCalc3;
		private System.Windows.Forms.CheckBox cbGAPPROP4;
		private System.Windows.Forms.CheckBox cbGAPDIFF4;
		private System.Windows.Forms.CheckBox cbGAP4;
		private System.Windows.Forms.CheckBox cbCR4;
		private System.Windows.Forms.CheckBox cbMyCalc4;
		private System.Windows.Forms.CheckBox cbGAPPROP5;
		private System.Windows.Forms.CheckBox cbGAPDIFF5;
		private System.Windows.Forms.CheckBox cbGAP5;
		private System.Windows.Forms.CheckBox cbCR5;
		private System.Windows.Forms.CheckBox cbMyCalc5;
		private System.Windows.Forms.CheckBox cbGAPPROP6;
		private System.Windows.Forms.CheckBox cbGAPDIFF6;
		private System.Windows.Forms.CheckBox cbGAP6;
		private System.Windows.Forms.CheckBox cbCR6;
		private System.Windows.Forms.CheckBox cbMyCalc6;
		private System.Windows.Forms.CheckBox cbGAPPROP7;
		private System.Windows.Forms.CheckBox cbGAPDIFF7;
		private System.Windows.Forms.CheckBox cbGAP7;
		private System.Windows.Forms.CheckBox cbCR7;
		private System.Windows.Forms.CheckBox cbMyCalc7;
		private System.Windows.Forms.CheckBox cbGAPPROP8;
		private System.Windows.Forms.CheckBox cbGAPDIFF8;
		private System.Windows.Forms.CheckBox cbGAP8;
		private System.Windows.Forms.CheckBox cbCR8;
		private System.Windows.Forms.CheckBox cbMyCalc8;
		private System.Windows.Forms.CheckBox cbGAPPROP9;
		private System.Windows.Forms.CheckBox cbGAPDIFF9;
		private System.Windows.Forms.CheckBox cbGAP9;
		private System.Windows.Forms.CheckBox cbCR9;
		private System.Windows.Forms.CheckBox cbMyCalc9;
		private System.Windows.Forms.CheckBox cbGAPPROP10;
		private System.Windows.Forms.CheckBox cbGAPDIFF10;
		private System.Windows.Forms.CheckBox cbGAP10;
		private System.Windows.Forms.CheckBox cbCR10;
		private System.Windows.Forms.CheckBox cbMyCalc10;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

	}
}
