/*
 * Builds the controls for a set of race tabs at run time. GetListRaceTabs asks the three list
 * factories for one control of each kind per race. It then puts the x-th item of every list onto
 * the x-th TabPage, so every list must hold count entries. Each factory names its items by
 * appending the 1-based index and stores that index in Tag, so race 3's controls end in 3 and
 * carry Tag 3. Panels are PanelWithDoubleBuffering instances, and every repaint of one calls
 * HorseDrawer.DrawHorses through a shared static handler.
 */
namespace Horse
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Horse.Properties;

    /// <summary>
    /// Panel subclass that makes the protected SetStyle reachable, so a factory can switch on
    /// buffered painting after constructing the panel.
    /// </summary>
    public class PanelWithDoubleBuffering : Panel
    {
        public void EnableDoubleBuffering()
        {
            // UserPaint with AllPaintingInWmPaint paints in one pass without a separate background
            // erase, and DoubleBuffer draws off-screen first; UpdateStyles applies the new bits to
            // a window that may already exist.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true); // Enable double buffering
            this.UpdateStyles();
        }
    }

    public static class TabHelper
    {
        /// <summary>
        /// Returns count new labels that share the same font choice, text and location; only the
        /// name suffix and Tag differ. A count of zero or less gives an empty list. Any fontStyle
        /// other than exactly Bold, including Bold|Italic, gets the regular font.
        /// </summary>
        public static List<Label> GetListLabels(int count, FontStyle fontStyle, string name, string text, Point location)
        {
            List<Label> labels = new List<Label>();
            for (int x = 0; x < count; x++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Font = (fontStyle == FontStyle.Bold) ? FontHelper.GetFont10Bold() : FontHelper.GetFont10();
                label.Location = location;
                // Suffix and Tag are 1-based: with name "lbRaceRail" and count 2 you get
                // lbRaceRail1 with Tag 1 and lbRaceRail2 with Tag 2.
                label.Name = name + (x + 1).ToString();
                label.Tag = (x + 1);
                // With AutoSize on, this 1 by 13 size is only a starting value; the label grows to
                // fit its text.
                label.Size = new Size(1, 13);
                label.Text = text;
                labels.Add(label);
            }

            return labels;
        }
        
        /// <summary>
        /// Same naming, Tag and font rules as GetListLabels, but each item is a double-buffered
        /// panel wired to the shared paint handler.
        /// </summary>
        public static List<Panel> GetListPanels(int count, FontStyle fontStyle, string name, string text, Point location)
        {
            List<Panel> panels = new List<Panel>();
            for (int x = 0; x < count; x++)
            {
                PanelWithDoubleBuffering panel = new PanelWithDoubleBuffering();
                // Must be called on each new instance, because the styles apply per control.
                panel.EnableDoubleBuffering();
                panel.AutoSize = true;
                panel.Font = (fontStyle == FontStyle.Bold) ? FontHelper.GetFont10Bold() : FontHelper.GetFont10();
                panel.Location = location;
                panel.Name = name + (x + 1).ToString();
                panel.Tag = (x + 1);
                panel.Size = new Size(1, 13);
                panel.Text = text;
                // The handler is static, so panels from every call share it, and a paint of any
                // one of them triggers HorseDrawer.DrawHorses.
                panel.Paint += panel_Paint;
                panels.Add(panel);
            }

            return panels;
        }

        /// <summary>
        /// Every box gets the one Bitmap object passed in, not a copy, so a change to that image
        /// shows in all of them.
        /// </summary>
        public static List<PictureBox> GetListPictureBoxes(int count, string name, Point location, Bitmap image)
        {
            List<PictureBox> pictureBoxes = new List<PictureBox>();
            for (int x = 0; x < count; x++)
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.AutoSize = true;
                pictureBox.Location = location;
                pictureBox.Name = name + (x + 1).ToString();
                pictureBox.Tag = (x + 1);
                pictureBox.Size = new Size(1, 13);
                pictureBox.Image = image;
                pictureBoxes.Add(pictureBox);
            }

            return pictureBoxes;
        }

        /// <summary>
        /// Ignores sender and e and draws nothing on e.Graphics itself; all drawing is left to
        /// HorseDrawer.DrawHorses, called with no arguments.
        /// </summary>
        private static void panel_Paint(object sender, PaintEventArgs e)
        {
            HorseDrawer.DrawHorses();
        }

        /// <summary>
        /// Returns count detached tab pages, one per race, each holding its own set of labels,
        /// panels and picture boxes; a count of zero or less gives an empty list. The caller must
        /// add the pages to a TabControl.
        /// </summary>
        public static List<TabPage> GetListRaceTabs(int count)
        {
            List<TabPage> pages = new List<TabPage>();
            // All per-kind lists are built before the loop so it can index them by x. Every
            // control starts at x 10, and the y values (10, 30, 50, 70, 85, 90, 110, 130) group
            // them into rows.
            List<Panel> pnHorses = GetListPanels(count, FontStyle.Regular, "pnHorse", string.Empty, new Point(10, 85));
            List<Panel> pnGrays = GetListPanels(count, FontStyle.Regular, "pnGray", string.Empty, new Point(10, 70));
            List<Label> lbRaceRainfalls = GetListLabels(count, FontStyle.Bold, "lbRaceRainfall", string.Empty, new Point(10, 130));
            List<Label> lbRaceRainfallLabels = GetListLabels(count, FontStyle.Regular, "lbRaceRainfallLabel", "Rainfall:", new Point(10, 130));
            List<Label> lbRacePaces = GetListLabels(count, FontStyle.Bold, "lbRacePace", string.Empty, new Point(10, 130));
            List<Label> lbRacePaceLabels = GetListLabels(count, FontStyle.Bold, "lbRacePaceLabel", "Race Pace:", new Point(10, 130));
            List<Label> lbRaceIrrigations = GetListLabels(count, FontStyle.Bold, "lbRaceIrrigation", string.Empty, new Point(10, 110));
            List<Label> lbRaceIrrigationLabels = GetListLabels(count, FontStyle.Regular, "lbRaceIrrigationLabel", "Irrigation:", new Point(10, 110));
            List<Label> lbRaceRails = GetListLabels(count, FontStyle.Bold, "lbRaceRail", string.Empty, new Point(10, 90));
            List<Label> lbRaceRailLabels = GetListLabels(count, FontStyle.Regular, "lbRaceRailLabel", "Rail:", new Point(10, 90));
            List<Label> lbRaceStarterss = GetListLabels(count, FontStyle.Bold, "lbRaceStarters", string.Empty, new Point(10, 70));
            List<Label> lbRaceStarterLabels = GetListLabels(count, FontStyle.Bold, "lbRaceStartersLabel", "Strs:", new Point(10, 70));
            List<Label> lbRaceTrackConditions = GetListLabels(count, FontStyle.Bold, "lbRaceTrackCondition", string.Empty, new Point(10, 70));
            List<Label> lbRaceTrackConditionLabels = GetListLabels(count, FontStyle.Bold, "lbRaceTrackConditionLabel", "Track Cond.:", new Point(10, 70));
            List<Label> lbRaceWeathers = GetListLabels(count, FontStyle.Bold, "lbRaceWeather", string.Empty, new Point(10, 70));
            List<Label> lbRaceWeatherLabels = GetListLabels(count, FontStyle.Bold, "lbRaceWeatherLabel", "Weather:", new Point(10, 70));
            List<Label> lbActualRaceStrengths = GetListLabels(count, FontStyle.Bold, "lbActualRaceStrength", string.Empty, new Point(10, 70));
            List<Label> lbActualRaceStrengthLabels = GetListLabels(count, FontStyle.Bold, "lbActualRaceStrengthLabel", "True Race STRG:", new Point(10, 70));
            List<Label> lbAveRaceStrengths = GetListLabels(count, FontStyle.Bold, "lbAveRaceStrength", string.Empty, new Point(10, 70));
            List<Label> lbAveRaceStrengthLabels = GetListLabels(count, FontStyle.Bold, "lbAveRaceStrengthLabel", "Ave Race STRG:", new Point(10, 70));
            List<Label> lbMrbss = GetListLabels(count, FontStyle.Bold, "lbMrbs", string.Empty, new Point(10, 70));
            List<Label> lbMrbsLabels = GetListLabels(count, FontStyle.Bold, "lbMrbsLabel", "MRBS:", new Point(10, 70));
            List<Label> lbMrrss = GetListLabels(count, FontStyle.Bold, "lbMrrs", string.Empty, new Point(10, 70));
            List<Label> lbMrrsLabels = GetListLabels(count, FontStyle.Bold, "lbMrrsLabel", "MRRS:", new Point(10, 70));
            List<Label> lbRaceWeights = GetListLabels(count, FontStyle.Bold, "lbRaceWeight", string.Empty, new Point(10, 50));
            List<Label> lbRaceWeightLabels = GetListLabels(count, FontStyle.Bold, "lbRaceWeightLabel", "LimWt:", new Point(10, 50));
            List<Label> lbRaceClaims = GetListLabels(count, FontStyle.Bold, "lbRaceClaim", string.Empty, new Point(10, 50));
            List<Label> lbRaceApprLabels = GetListLabels(count, FontStyle.Bold, "lbRaceApprLabel", "Appr:", new Point(10, 50));
            List<Label> lbRaceEarnings = GetListLabels(count, FontStyle.Bold, "lbRaceEarning", string.Empty, new Point(10, 50));
            List<Label> lbRaceClasss = GetListLabels(count, FontStyle.Bold, "lbRaceClass", string.Empty, new Point(10, 50));
            List<Label> lbRaceDists = GetListLabels(count, FontStyle.Bold, "lbRaceDist", string.Empty, new Point(10, 50));
            List<Label> lbRaceNames = GetListLabels(count, FontStyle.Regular, "lbRaceName", string.Empty, new Point(10, 30));
            List<Label> lbRaceJumps = GetListLabels(count, FontStyle.Bold, "lbRaceJump", string.Empty, new Point(10, 10));
            List<Label> lbRaceJumpLabels = GetListLabels(count, FontStyle.Regular, "lbJumpHeader", "Jump:", new Point(10, 10));
            List<Label> lbRaceDates = GetListLabels(count, FontStyle.Regular, "lbRaceDate", string.Empty, new Point(10, 10));
            List<Label> lbRaceNumbers = GetListLabels(count, FontStyle.Bold, "lbRaceNumber", string.Empty, new Point(10, 10));
            List<Label> lbTrackNames = GetListLabels(count, FontStyle.Bold, "lbTrackName", string.Empty, new Point(10, 10));            
            // Each Resources property is read once here, so all calendar boxes share one image and
            // all small-horse boxes share another.
            List<PictureBox> pbCalendars = GetListPictureBoxes(count, "pbCalendar", new Point(10, 10), Resources.calendar);
            List<PictureBox> pbSmallHorses = GetListPictureBoxes(count, "pbSmallHorse", new Point(10, 4), Resources.SmallHorse);

            for (int x = 0; x < count; x++)
            {
                TabPage newTabPage = new TabPage();
                newTabPage.Location = new Point(4, 22);
                newTabPage.Name = "tbRace" + (x + 1).ToString();
                newTabPage.Padding = new Padding(3);
                newTabPage.Size = new Size(574, 291);
                // TabIndex is 0-based, while Name, Tag and Text use the 1-based race number: the
                // third page is tbRace3 with Tag 3, Text "3" and TabIndex 2.
                newTabPage.TabIndex = x;
                newTabPage.Tag = (x + 1);
                // Refers to the first image in the ImageList of whichever TabControl later holds
                // the page.
                newTabPage.ImageIndex = 0;
                // InvariantCulture keeps the tab caption as plain digits whatever the current
                // culture.
                newTabPage.Text = (x + 1).ToString(CultureInfo.InvariantCulture);
                newTabPage.UseVisualStyleBackColor = true;
                // Add order sets the z-order, because the first control added sits on top.
                // pnHorses therefore lies over pnGrays and every label, and pbSmallHorses ends up
                // at the bottom. Reordering these calls changes what overlaps what.
                newTabPage.Controls.Add(pnHorses[x]);
                newTabPage.Controls.Add(pnGrays[x]);
                newTabPage.Controls.Add(lbRaceRainfalls[x]);
                newTabPage.Controls.Add(lbRaceRainfallLabels[x]);
                newTabPage.Controls.Add(lbRaceIrrigations[x]);
                newTabPage.Controls.Add(lbRaceIrrigationLabels[x]);
                newTabPage.Controls.Add(lbRaceRails[x]);
                newTabPage.Controls.Add(lbRaceRailLabels[x]);
                newTabPage.Controls.Add(lbRacePaces[x]);
                newTabPage.Controls.Add(lbRacePaceLabels[x]);
                newTabPage.Controls.Add(lbRaceTrackConditions[x]);
                newTabPage.Controls.Add(lbRaceTrackConditionLabels[x]);
                newTabPage.Controls.Add(lbRaceWeathers[x]);
                newTabPage.Controls.Add(lbRaceWeatherLabels[x]);
                newTabPage.Controls.Add(lbRaceStarterss[x]);
                newTabPage.Controls.Add(lbRaceStarterLabels[x]);
                newTabPage.Controls.Add(lbRaceWeights[x]);
                newTabPage.Controls.Add(lbRaceWeightLabels[x]);
                newTabPage.Controls.Add(lbAveRaceStrengths[x]);
                newTabPage.Controls.Add(lbAveRaceStrengthLabels[x]);
                newTabPage.Controls.Add(lbActualRaceStrengths[x]);
                newTabPage.Controls.Add(lbActualRaceStrengthLabels[x]);
                newTabPage.Controls.Add(lbMrbss[x]);
                newTabPage.Controls.Add(lbMrbsLabels[x]);
                newTabPage.Controls.Add(lbMrrss[x]);
                newTabPage.Controls.Add(lbMrrsLabels[x]);
                newTabPage.Controls.Add(lbRaceClaims[x]);
                newTabPage.Controls.Add(lbRaceApprLabels[x]);
                newTabPage.Controls.Add(lbRaceEarnings[x]);
                newTabPage.Controls.Add(lbRaceClasss[x]);
                newTabPage.Controls.Add(lbRaceDists[x]);
                newTabPage.Controls.Add(lbRaceNames[x]);
                newTabPage.Controls.Add(lbRaceJumps[x]);
                newTabPage.Controls.Add(lbRaceJumpLabels[x]);
                newTabPage.Controls.Add(lbRaceDates[x]);
                newTabPage.Controls.Add(lbRaceNumbers[x]);
                newTabPage.Controls.Add(lbTrackNames[x]);
                newTabPage.Controls.Add(pbCalendars[x]);
                newTabPage.Controls.Add(pbSmallHorses[x]);
                newTabPage.Visible = false;
                newTabPage.BackColor = Color.White;
                pages.Add(newTabPage);
            }

            return pages;
        }

    }
}
