/*
 * Shared enums and constants for ordering, figure choice, sort direction, file names and folder
 * paths.
 */
namespace HorseRacing.Common
{
    public enum MeetingOrder
    {
        Time = 1,
        Track = 2
    }

    public enum CRFigure
    {
        /// <summary>
        /// No explicit values here, so members run from 0 and default(CRFigure) is Calculated; the
        /// other enums start at 1, so their default 0 matches no member.
        /// </summary>
        Calculated,
        LastStart,
        BestValue,
        AverageValue
    }

    public enum FormOrder
    {
        Ascending = 1,
        Descending = 2
    }

    /// <summary>
    /// Const values are copied into each assembly that uses them, so changing one needs those
    /// assemblies rebuilt.
    /// </summary>
    public static class Settings
    {
        public const string MainFolder = "C:\\Price";
        public const string MeetMenuFile = "MEETMENU.DBF";
        public const string AvBaseFile = "AVBASE.DBF";
        public const string BlankFile = "blank.csv";
        public const string BetSel = "BetSel.exe";
        public const string PurchasePage = "http://www.vendor.example/purchase/";
        public const string PR1 = "PR1";
        public const string PR2 = "PR2";
        public const string PR3 = "PR3";
        public const string PR4 = "PR4";
        public const string PR5 = "PR5";
        public const string PR6 = "PR6";
        public const string PR7 = "PR7";
        public const string PR8 = "PR8";
        public const string PR9 = "PR9";
        public const string PR10 = "PR10";
    }
}
