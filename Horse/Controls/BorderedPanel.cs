/*
 * Paints the panel itself, filling its client area with BackColor and then drawing a one-pixel
 * gray outline, double-buffered and fully repainted on every resize.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Horse.Controls
{
    public class BorderedPanel : Panel
    {
        public BorderedPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var backBrush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(backBrush, ClientRectangle);
            }
            // Width and height minus one keep the right and bottom edges inside the client area,
            // because DrawRectangle covers one pixel beyond the given size.
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }
}
