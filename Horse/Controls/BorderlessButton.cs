/*
 * Lets the button paint normally, then traces a 5-pixel BackColor rectangle over its edge so the
 * usual border is painted over.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Horse.Controls
{
    public class BorderlessButton : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (var pen = new Pen(BackColor, 5)) pevent.Graphics.DrawRectangle(pen, ClientRectangle);
        }
    }
}
