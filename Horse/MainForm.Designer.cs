namespace Horse
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.pnTop = new System.Windows.Forms.Panel();
            this.lbDays = new System.Windows.Forms.Label();
            this.cbDays = new System.Windows.Forms.ComboBox();
            this.cbMeetingOrder = new System.Windows.Forms.ComboBox();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.tcRaces = new Horse.Controls.GfTabControlWithImage();
            this.tpMeeting = new System.Windows.Forms.TabPage();
            this.dgvMeeting = new System.Windows.Forms.DataGridView();
            this.colJump = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTrack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpResults = new System.Windows.Forms.TabPage();
            this.raceResultsControl = new Horse.Controls.RaceResultsControl();
            this.ilRaces = new System.Windows.Forms.ImageList(this.components);
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.SuspendLayout();
            this.tcRaces.SuspendLayout();
            this.tpMeeting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeeting)).BeginInit();
            this.tpResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(1200, 24);
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.cbMeetingOrder);
            this.pnTop.Controls.Add(this.cbDays);
            this.pnTop.Controls.Add(this.lbDays);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(0, 24);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(1200, 32);
            // 
            // lbDays
            // 
            this.lbDays.AutoSize = true;
            this.lbDays.Location = new System.Drawing.Point(8, 9);
            this.lbDays.Name = "lbDays";
            this.lbDays.Text = "Day:";
            // 
            // cbDays
            // 
            this.cbDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDays.Location = new System.Drawing.Point(48, 5);
            this.cbDays.Name = "cbDays";
            this.cbDays.Size = new System.Drawing.Size(160, 21);
            this.cbDays.SelectedIndexChanged += new System.EventHandler(this.cbDays_SelectedIndexChanged);
            // 
            // cbMeetingOrder
            // 
            this.cbMeetingOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMeetingOrder.Location = new System.Drawing.Point(214, 5);
            this.cbMeetingOrder.Name = "cbMeetingOrder";
            this.cbMeetingOrder.Size = new System.Drawing.Size(70, 21);
            this.cbMeetingOrder.SelectionChangeCommitted += new System.EventHandler(this.cbMeetingOrder_SelectionChangeCommitted);
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 56);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scMain.Panel1.Controls.Add(this.tcRaces);
            this.scMain.Size = new System.Drawing.Size(1200, 744);
            this.scMain.SplitterDistance = 420;
            // 
            // tcRaces
            // 
            this.tcRaces.Controls.Add(this.tpMeeting);
            this.tcRaces.Controls.Add(this.tpResults);
            this.tcRaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcRaces.ImageList = this.ilRaces;
            this.tcRaces.Name = "tcRaces";
            this.tcRaces.SelectedIndexChanged += new System.EventHandler(this.tcRaces_SelectedIndexChanged);
            // 
            // tpMeeting
            // 
            this.tpMeeting.Controls.Add(this.dgvMeeting);
            this.tpMeeting.Name = "tpMeeting";
            this.tpMeeting.Text = "Meeting";
            // 
            // dgvMeeting
            // 
            this.dgvMeeting.AllowUserToAddRows = false;
            this.dgvMeeting.AllowUserToDeleteRows = false;
            this.dgvMeeting.AutoGenerateColumns = false;
            this.dgvMeeting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colJump, this.colTrack, this.colRN });
            this.dgvMeeting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMeeting.MultiSelect = false;
            this.dgvMeeting.Name = "dgvMeeting";
            this.dgvMeeting.ReadOnly = true;
            this.dgvMeeting.RowHeadersVisible = false;
            this.dgvMeeting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMeeting.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMeeting_CellClick);
            // 
            // colJump
            // 
            this.colJump.DataPropertyName = "Jump";
            this.colJump.HeaderText = "Jump";
            this.colJump.Name = "colJump";
            // 
            // colTrack
            // 
            this.colTrack.DataPropertyName = "Track";
            this.colTrack.HeaderText = "Track";
            this.colTrack.Name = "colTrack";
            this.colTrack.Width = 160;
            // 
            // colRN
            // 
            this.colRN.DataPropertyName = "RN";
            this.colRN.HeaderText = "Race";
            this.colRN.Name = "colRN";
            // 
            // tpResults
            // 
            this.tpResults.Controls.Add(this.raceResultsControl);
            this.tpResults.Name = "tpResults";
            this.tpResults.Text = "Results";
            // 
            // raceResultsControl
            // 
            this.raceResultsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.raceResultsControl.Name = "raceResultsControl";
            // 
            // ilRaces
            // 
            this.ilRaces.ImageSize = new System.Drawing.Size(16, 16);
            this.ilRaces.Images.Add(Horse.Properties.Resources.SmallHorse);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "MainForm";
            this.Text = "Horse";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.tcRaces.ResumeLayout(false);
            this.tpMeeting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeeting)).EndInit();
            this.tpResults.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Label lbDays;
        private System.Windows.Forms.ComboBox cbDays;
        private System.Windows.Forms.ComboBox cbMeetingOrder;
        private System.Windows.Forms.SplitContainer scMain;
        private Horse.Controls.GfTabControlWithImage tcRaces;
        private System.Windows.Forms.TabPage tpMeeting;
        private System.Windows.Forms.DataGridView dgvMeeting;
        private System.Windows.Forms.DataGridViewTextBoxColumn colJump;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTrack;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRN;
        private System.Windows.Forms.TabPage tpResults;
        private Horse.Controls.RaceResultsControl raceResultsControl;
        private System.Windows.Forms.ImageList ilRaces;
    }
}
