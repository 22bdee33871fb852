namespace HorseRacing.Common.Helpers
{
    public static class NumberHelper
    {
        /// <summary>
        /// Pads a number to two digits, so 5 gives "05" and 12 gives "12".
        /// </summary>
        public static string FillNumber(int number)
        {
            return number.ToString("00");
        }
    }
}
