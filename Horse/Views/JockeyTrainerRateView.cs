/*
 * Shows one jockey's or trainer's statistics, looked up once in the constructor and never
 * refreshed. The raw name is normalized with NameConverter and used as the lookup key on the
 * shared MeetingLoader instance. Each field of the returned rate is copied into its value label as
 * invariant-culture text. The first caption is then renamed to fit the mode.
 */
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common.Helpers;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Horse.Views
{
    public class JockeyTrainerRateView : BaseForm
    {
        private readonly JockeyTrainerRateViewMode _mode;
        private readonly string _name;
        private Label lbBetsLabel;
        private Label lbBets;
        private Label lbWins;
        private Label lbWinsLabel;
        private Label lbReturn;
        private Label lbReturnLabel;
        private Label lbOuts;
        private Label lbOutsLabel;
        private Label lbSr;
        private Label lbSrLabel;
        private Label lbProfit;
        private Label lbProfitLabel;
        private Label lbPot;
        private Label lbPotLabel;
        private Label lbRate;
        private Label lbRateLabel;
        private System.ComponentModel.IContainer components = null;

        public JockeyTrainerRateView(JockeyTrainerRateViewMode mode, string name)
        {
            InitializeComponent();

            _mode = mode;
            // The lookup uses this converted name, while the window title below shows the name
            // exactly as passed in.
            _name = NameConverter.ConvertName(name);

            Text = string.Format("Rate for {0}", name);

            var rate = MeetingLoader.Instance.GetJockeyTrainerRate(_mode, _name);
            
            // When no rate is found, the value labels keep their designer text: "0" for each count
            // and "9.9" for Rate.
            if (rate != null)
            {
                // Invariant culture keeps a dot as the decimal separator and drops group
                // separators, whatever the machine's regional settings.
                lbBets.Text = rate.Bets.ToString(CultureInfo.InvariantCulture);
                lbWins.Text = rate.Wins.ToString(CultureInfo.InvariantCulture);
                lbReturn.Text = rate.Return.ToString(CultureInfo.InvariantCulture);
                lbOuts.Text = rate.Outs.ToString(CultureInfo.InvariantCulture);
                lbSr.Text = rate.SR.ToString(CultureInfo.InvariantCulture);
                lbProfit.Text = rate.Profit.ToString(CultureInfo.InvariantCulture);
                lbPot.Text = rate.POT.ToString(CultureInfo.InvariantCulture);
                lbRate.Text = rate.Rate.ToString(CultureInfo.InvariantCulture);
            }

            // For any mode other than Jockey or Trainer, the caption keeps its designer text
            // "Races:".
            if (_mode == JockeyTrainerRateViewMode.Jockey)
            {
                lbBetsLabel.Text = "Rides:";
            }

            if (_mode == JockeyTrainerRateViewMode.Trainer)
            {
                lbBetsLabel.Text = "Races:";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lbBetsLabel = new Label();
            lbBets = new Label();
            lbWins = new Label();
            lbWinsLabel = new Label();
            lbReturn = new Label();
            lbReturnLabel = new Label();
            lbOuts = new Label();
            lbOutsLabel = new Label();
            lbSr = new Label();
            lbSrLabel = new Label();
            lbProfit = new Label();
            lbProfitLabel = new Label();
            lbPot = new Label();
            lbPotLabel = new Label();
            lbRate = new Label();
            lbRateLabel = new Label();
            SuspendLayout();
            // 
            // lbBetsLabel
            // 
            lbBetsLabel.AutoSize = true;
            lbBetsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbBetsLabel.Location = new Point(12, 9);
            lbBetsLabel.Name = "lbBetsLabel";
            lbBetsLabel.Size = new Size(47, 13);
            lbBetsLabel.TabIndex = 0;
            lbBetsLabel.Text = "Races:";
            // 
            // lbBets
            // 
            lbBets.AutoSize = true;
            lbBets.Location = new Point(54, 9);
            lbBets.Name = "lbBets";
            lbBets.Size = new Size(13, 13);
            lbBets.TabIndex = 1;
            lbBets.Text = "0";
            // 
            // lbWins
            // 
            lbWins.AutoSize = true;
            lbWins.Location = new Point(134, 9);
            lbWins.Name = "lbWins";
            lbWins.Size = new Size(13, 13);
            lbWins.TabIndex = 3;
            lbWins.Text = "0";
            // 
            // lbWinsLabel
            // 
            lbWinsLabel.AutoSize = true;
            lbWinsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbWinsLabel.Location = new Point(92, 9);
            lbWinsLabel.Name = "lbWinsLabel";
            lbWinsLabel.Size = new Size(39, 13);
            lbWinsLabel.TabIndex = 2;
            lbWinsLabel.Text = "Wins:";
            // 
            // lbReturn
            // 
            lbReturn.AutoSize = true;
            lbReturn.Location = new Point(228, 9);
            lbReturn.Name = "lbReturn";
            lbReturn.Size = new Size(13, 13);
            lbReturn.TabIndex = 5;
            lbReturn.Text = "0";
            // 
            // lbReturnLabel
            // 
            lbReturnLabel.AutoSize = true;
            lbReturnLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbReturnLabel.Location = new Point(166, 9);
            lbReturnLabel.Name = "lbReturnLabel";
            lbReturnLabel.Size = new Size(56, 13);
            lbReturnLabel.TabIndex = 4;
            lbReturnLabel.Text = "$Return:";
            // 
            // lbOuts
            // 
            lbOuts.AutoSize = true;
            lbOuts.Location = new Point(303, 9);
            lbOuts.Name = "lbOuts";
            lbOuts.Size = new Size(13, 13);
            lbOuts.TabIndex = 7;
            lbOuts.Text = "0";
            // 
            // lbOutsLabel
            // 
            lbOutsLabel.AutoSize = true;
            lbOutsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbOutsLabel.Location = new Point(261, 9);
            lbOutsLabel.Name = "lbOutsLabel";
            lbOutsLabel.Size = new Size(37, 13);
            lbOutsLabel.TabIndex = 6;
            lbOutsLabel.Text = "Outs:";
            // 
            // lbSr
            // 
            lbSr.AutoSize = true;
            lbSr.Location = new Point(54, 48);
            lbSr.Name = "lbSr";
            lbSr.Size = new Size(13, 13);
            lbSr.TabIndex = 9;
            lbSr.Text = "0";
            // 
            // lbSrLabel
            // 
            lbSrLabel.AutoSize = true;
            lbSrLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbSrLabel.Location = new Point(12, 48);
            lbSrLabel.Name = "lbSrLabel";
            lbSrLabel.Size = new Size(37, 13);
            lbSrLabel.TabIndex = 8;
            lbSrLabel.Text = "%SR:";
            // 
            // lbProfit
            // 
            lbProfit.AutoSize = true;
            lbProfit.Location = new Point(146, 48);
            lbProfit.Name = "lbProfit";
            lbProfit.Size = new Size(13, 13);
            lbProfit.TabIndex = 11;
            lbProfit.Text = "0";
            // 
            // lbProfitLabel
            // 
            lbProfitLabel.AutoSize = true;
            lbProfitLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbProfitLabel.Location = new Point(92, 48);
            lbProfitLabel.Name = "lbProfitLabel";
            lbProfitLabel.Size = new Size(48, 13);
            lbProfitLabel.TabIndex = 10;
            lbProfitLabel.Text = "$Profit:";
            // 
            // lbPot
            // 
            lbPot.AutoSize = true;
            lbPot.Location = new Point(227, 48);
            lbPot.Name = "lbPot";
            lbPot.Size = new Size(13, 13);
            lbPot.TabIndex = 13;
            lbPot.Text = "0";
            // 
            // lbPotLabel
            // 
            lbPotLabel.AutoSize = true;
            lbPotLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbPotLabel.Location = new Point(176, 48);
            lbPotLabel.Name = "lbPotLabel";
            lbPotLabel.Size = new Size(45, 13);
            lbPotLabel.TabIndex = 12;
            lbPotLabel.Text = "%POT:";
            // 
            // lbRate
            // 
            lbRate.AutoSize = true;
            lbRate.Location = new Point(304, 48);
            lbRate.Name = "lbRate";
            lbRate.Size = new Size(22, 13);
            lbRate.TabIndex = 15;
            lbRate.Text = "9.9";
            // 
            // lbRateLabel
            // 
            lbRateLabel.AutoSize = true;
            lbRateLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lbRateLabel.Location = new Point(262, 48);
            lbRateLabel.Name = "lbRateLabel";
            lbRateLabel.Size = new Size(38, 13);
            lbRateLabel.TabIndex = 14;
            lbRateLabel.Text = "Rate:";
            // 
            // JockeyTrainerRateView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(356, 85);
            Controls.Add(lbRate);
            Controls.Add(lbRateLabel);
            Controls.Add(lbPot);
            Controls.Add(lbPotLabel);
            Controls.Add(lbProfit);
            Controls.Add(lbProfitLabel);
            Controls.Add(lbSr);
            Controls.Add(lbSrLabel);
            Controls.Add(lbOuts);
            Controls.Add(lbOutsLabel);
            Controls.Add(lbReturn);
            Controls.Add(lbReturnLabel);
            Controls.Add(lbWins);
            Controls.Add(lbWinsLabel);
            Controls.Add(lbBets);
            Controls.Add(lbBetsLabel);
            Name = "JockeyTrainerRateView";
            Text = "JockeyTrainerRate";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
