/*
 * Owner-draws the tab headers and keeps the selected tab index in the shared setting
 * SelectedBottomTabIndex. When the control is created it restores that index, switches to
 * OwnerDrawFixed and hooks DrawItem. On Dispose it writes the current index back and saves the
 * settings. Every instance of this class reads and writes the same setting.
 */
using System.Drawing;
using System.Windows.Forms;
using HorseRacing.Common;

namespace Horse.Controls
{
    public class GfTabControl : TabControl
    {
        private void SetActiveTab()
        {
            SelectedIndex = MainSettingsManager.Instance.Data.SelectedBottomTabIndex;
        }
        private void SaveActiveTab()
        {
            MainSettingsManager.Instance.Data.SelectedBottomTabIndex = SelectedIndex;
            MainSettingsManager.Instance.SaveData();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetActiveTab();
            DrawMode = TabDrawMode.OwnerDrawFixed;
            DrawItem += new DrawItemEventHandler(this.DrawItemMethod);
        }

        protected override void Dispose(bool disposing)
        {
            // The index is saved before base.Dispose runs, while SelectedIndex can still be read.
            SaveActiveTab();
            base.Dispose(disposing);
        }

        private void DrawItemMethod(object sender, DrawItemEventArgs e)
        {
            DrawTabText(this, e, TabPages[e.Index].Text);
        }

        /// <summary>
        /// Draws the run-time tab text with transparent background
        /// </summary>
        /// <param name="tabControl"></param>
        /// <param name="e"></param>
        /// <param name="caption"></param>
        public virtual void DrawTabText(TabControl tabControl, DrawItemEventArgs e, string caption)
        {
            Font drawFont;

            Brush drawBrush;

            var tabBounds = e.Bounds;

            Brush highlight;

            var sf = new StringFormat();

            sf.Alignment = StringAlignment.Center;

            // The selected tab gets bold black text on white. Every other tab gets regular white
            // text on gray (120,120,120).
            if (e.Index == tabControl.SelectedIndex)
            {
                drawFont = new Font(e.Font, FontStyle.Bold);
                drawBrush = new SolidBrush(Color.Black);
                highlight = new SolidBrush(Color.White);
            }
            else
            {
                drawFont = e.Font;
                drawBrush = new SolidBrush(Color.White);
                highlight = new SolidBrush(Color.FromArgb(120, 120, 120));
            }

            e.Graphics.FillRectangle(highlight, tabBounds);
            // The text box starts 10 pixels lower and is 10 pixels shorter, so centred text sits
            // below the top edge. For example, bounds at Y=0 with height 30 become Y=10 with
            // height 20.
            tabBounds = new Rectangle(tabBounds.X, tabBounds.Y + 10, tabBounds.Width, tabBounds.Height - 10);
            // Underscores in the tab text are shown as spaces.
            e.Graphics.DrawString(caption.Replace("_", " "), drawFont, drawBrush, tabBounds, sf);

            sf.Dispose();

            // Only the bold font is created here; e.Font belongs to the event arguments and is not
            // disposed.
            if (e.Index == tabControl.SelectedIndex)
            {
                drawFont.Dispose();
                highlight.Dispose();
                drawBrush.Dispose();
            }
            else
            {
                highlight.Dispose();
                drawBrush.Dispose();
            }
        }
    }
}
