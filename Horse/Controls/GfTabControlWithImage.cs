/*
 * Owner-draws tab headers with three colour schemes chosen by selection and caption. The selected
 * tab gets bold black text on white. Unselected "Meeting" and "Results" tabs get white text on red
 * (242,99,83). All other unselected tabs get white text on teal (64,206,208). Tabs other than
 * "Meeting" and "Results" also get a 16×16 icon on the left. The two icon bitmaps are static, so
 * all instances share them. Unlike GfTabControl, it does not store the selected index.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Horse.Controls
{
    public class GfTabControlWithImage : TabControl
    {
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            DrawMode = TabDrawMode.OwnerDrawFixed;
            DrawItem += new DrawItemEventHandler(this.DrawItemMethod);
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

            if (e.Index == tabControl.SelectedIndex)
            {
                drawFont = new Font(e.Font, FontStyle.Bold);
                drawBrush = new SolidBrush(Color.Black);
                highlight = new SolidBrush(Color.White);
            }
            else if (caption == "Meeting" || caption == "Results")
            {
                drawFont = e.Font;
                drawBrush = new SolidBrush(Color.White);
                highlight = new SolidBrush(Color.FromArgb(242, 99, 83));
            }
            else
            {
                drawFont = e.Font;
                drawBrush = new SolidBrush(Color.White);
                highlight = new SolidBrush(Color.FromArgb(64, 206, 208));
            }

            e.Graphics.FillRectangle(highlight, tabBounds);
            // The icon is drawn at (X+3, Y+8), choosing the plain or inverted bitmap by selection.
            // The text box moves 7 pixels right without getting narrower, so the centred text
            // shifts right by 7. For example, on a 100-pixel tab at X=0 the text centres at 57
            // instead of 50.
            if (caption != "Meeting" && caption != "Results")
            {
                e.Graphics.DrawImage(e.Index == tabControl.SelectedIndex ? _skyImage : _skyInvertImage, new Rectangle(tabBounds.X+3, tabBounds.Y + 8, 16, 16));
                tabBounds = new Rectangle(tabBounds.X + 7, tabBounds.Y + 10, tabBounds.Width, tabBounds.Height - 10);
                e.Graphics.DrawString(caption.Replace("_", " "), drawFont, drawBrush, tabBounds, sf);
            }
            else
            {
                // The two named tabs have no icon and use the same 10-pixel downward offset as
                // GfTabControl.
                tabBounds = new Rectangle(tabBounds.X, tabBounds.Y + 10, tabBounds.Width, tabBounds.Height - 10);
                e.Graphics.DrawString(caption.Replace("_", " "), drawFont, drawBrush, tabBounds, sf);
            }

            sf.Dispose();
            // Only the bold font for the selected tab is created here; e.Font is owned by the
            // event arguments.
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
        /// <summary>
        /// Static field initializers run before the type is first used, so both bitmaps exist
        /// before any tab is drawn, even though the fields are declared after the methods.
        /// </summary>
        private static Image _skyImage = new Bitmap(Properties.Resources.sky);
        private static Image _skyInvertImage = new Bitmap(Properties.Resources.skyInvert);
    }
}
