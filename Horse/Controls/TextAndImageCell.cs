using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Horse.Controls
{
    /// <summary>
    /// A text cell that paints an 18x18 image at the left edge and its formatted text to the right
    /// of it.
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    { 
        private Image imageValue;
        private Size imageSize;    

        // Override the Clone method so that the Image property is copied.
        public override object Clone() 
        {
            // The cast relies on base.Clone creating an instance of the runtime type. The base
            // copy does not carry these private fields, so without them a clone would lose its
            // image.
            TextAndImageCell cell = base.Clone() as TextAndImageCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            return cell;
        } 

        // By default, the image is taken from the cell's Value property.
        // If the cell is not associated with a row or column, this property
        // returns the image value stored in the imageValue field.
        // If the cell is associated with a TextAndImageColumn, and the
        // imageValue field has not been set, this property returns the
        // default image of the associated TextAndImageColumn. 
        public Image Image
        {
            get
            {
                if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
                {
                    return this.imageValue;
                }
                else
                {
                    // An image set on the cell wins. Otherwise the owning column's image is used,
                    // which may also be null.
                    return this.imageValue != null? this.imageValue : this.OwningTextAndImageColumn.Image;
                }
            }
            set
            {
                // Assigning the same image again is a no-op. imageSize is kept in step and is
                // Size.Empty when the image is null.
                if (this.imageValue != value)
                {
                    this.imageValue = value;
                    this.imageSize = value != null ? value.Size : Size.Empty;
                }
            }
        } 

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value,
                                      object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            Font cellFont = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Regular);
            // formattedValue must be a string or null here; any other type throws
            // InvalidCastException.
            string cellValue = (string)formattedValue;

            // The image box is fixed at 18x18 with a 2 px inset. Text starts at 22 = 2 inset + 18
            // image + 2 gap, so a 100 px wide cell leaves 78 px for text.
            Rectangle rectImage = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, 18, 18);
            Rectangle rectText = new Rectangle(cellBounds.X + 22, cellBounds.Y + 4, cellBounds.Right - cellBounds.X - 22, cellBounds.Height);

            // The whole cell is painted white and the fixed font is used, so cellStyle colours,
            // font and selection highlighting do not appear.
            graphics.FillRectangles(Brushes.White, new Rectangle[] { cellBounds });
            graphics.DrawString(cellValue, cellFont, Brushes.Black, rectText);
            cellFont.Dispose();
            

            if (this.Image != null)
            {
                // The container saves the clip region so that SetClip only limits the image.
                // EndContainer restores it before the border is drawn.
                GraphicsContainer container = graphics.BeginContainer();
                graphics.SetClip(rectImage);
                graphics.DrawImage(Image, rectImage);
                graphics.EndContainer(container);
            }
            

            // Paint the border.
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        } 

        // This method returns the owning column as a TextAndImageColumn object. If the cell belongs
        // to a different column type, such as DataGridViewColumn, it returns null.
        private TextAndImageColumn OwningTextAndImageColumn
        {
            get
            {
                // Null when the owning column is any other column type, or when there is no owning
                // column.
                return this.OwningColumn as TextAndImageColumn;
            }
        }
    } //public class TextAndImageCell : DataGridViewTextBoxCell 
}
