/*
 * Both classes are DataGridView text cells that take over the whole painting step without calling
 * the base Paint, so selection highlighting, cell style colors and the built-in text rendering are
 * not drawn. EmptyDataGridViewTextBoxCell fills its bounds with a color fixed at construction and
 * draws nothing but the border. ScratchingDataGridViewTextBoxCell draws its formatted value in
 * gray on white and a red "Scr" label at the right edge. Each ends with PaintBorder so that grid
 * lines still appear.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Horse.Controls
{
    public class EmptyDataGridViewTextBoxCell : DataGridViewTextBoxCell
    { 
        Color _backColor;

        public EmptyDataGridViewTextBoxCell(Color backColor)                   
        {        
            _backColor = backColor;
        }

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value,
                                      object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {                        
            // The value and formatted value are ignored, so the cell shows only the solid color
            // even when its row holds data.
            using (var brush = new SolidBrush(_backColor)) graphics.FillRectangles(brush, new Rectangle[] { cellBounds });
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }
    }

    public class ScratchingDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {         
        public ScratchingDataGridViewTextBoxCell()                   
        {                                
        }

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value,
                                      object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            Font cellFont = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Regular);
            string cellValue = (string)formattedValue;       
                
            // The text area starts 2 px in and stops 27 px before the right edge, which is where
            // the 25 px label area begins. For a 100 px cell at X = 0, the text spans 2 to 75 and
            // the label spans 75 to 100.
            Rectangle rectText = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 27, cellBounds.Height);
            Rectangle rectScr = new Rectangle(cellBounds.Right - 25, cellBounds.Y + 2, 25, cellBounds.Height);

            graphics.FillRectangles(Brushes.White, new Rectangle[] { cellBounds });
            graphics.DrawString(cellValue, cellFont, Brushes.Gray, rectText);
            graphics.DrawString("Scr", cellFont, Brushes.Red, rectScr);                          
            cellFont.Dispose();

            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }
    }
}
