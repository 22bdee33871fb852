using System.Drawing;

namespace Horse
{
    /// <summary>
    /// Shared 10pt fonts for the race tab labels and the horse drawing. Each font is created once
    /// and handed to every caller, so callers must not dispose it.
    /// </summary>
    public static class FontHelper
    {
        private static readonly Font Font10 = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
        private static readonly Font Font10Bold = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);

        public static Font GetFont10()
        {
            return Font10;
        }

        public static Font GetFont10Bold()
        {
            return Font10Bold;
        }
    }
}
