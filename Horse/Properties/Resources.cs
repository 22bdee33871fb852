// The program's art is missing. These are blank placeholders made in code: transparent images for
// icons and horses, and plain single-colour tiles for the track surfaces.
using System.Drawing;

namespace Horse.Properties
{
    /// <summary>
    /// Every get returns a new Bitmap, so callers may keep or dispose what they receive.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Tab icon, drawn into 16x16.
        /// </summary>
        public static Bitmap sky
        {
            get { return Blank(16, 16); }
        }

        public static Bitmap skyInvert
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Turf texture, tiled over the horse panel and stretched over speed-map cells.
        /// </summary>
        public static Bitmap grass
        {
            get { return Plain(64, 64, Color.FromArgb(120, 180, 90)); }
        }

        public static Bitmap Dirt
        {
            get { return Plain(64, 64, Color.FromArgb(170, 130, 90)); }
        }

        public static Bitmap Synthetic
        {
            get { return Plain(64, 64, Color.FromArgb(150, 150, 150)); }
        }

        /// <summary>
        /// Speed-map cell backgrounds, stretched to the cell.
        /// </summary>
        public static Bitmap Dirt_small
        {
            get { return Plain(32, 20, Color.FromArgb(170, 130, 90)); }
        }

        public static Bitmap Synthetic_small
        {
            get { return Plain(32, 20, Color.FromArgb(150, 150, 150)); }
        }

        /// <summary>
        /// Running horse, drawn at 110x58 on the horse panel and 58x25 in speed-map cells.
        /// </summary>
        public static Bitmap HorseClock
        {
            get { return Blank(110, 58); }
        }

        public static Bitmap HorseAnti
        {
            get { return Blank(110, 58); }
        }

        /// <summary>
        /// Black-book marker, drawn into an 18x18 box in the grid's Horse cell.
        /// </summary>
        public static Bitmap blackbook
        {
            get { return Blank(18, 18); }
        }

        /// <summary>
        /// Icons shown at their own size in an auto-sized PictureBox on each race tab.
        /// </summary>
        public static Bitmap calendar
        {
            get { return Blank(16, 16); }
        }

        public static Bitmap SmallHorse
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// A new Bitmap is 32bpp ARGB with every pixel zero, which is fully transparent.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        private static Bitmap Plain(int width, int height, Color color)
        {
            var bitmap = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }
    }
}
