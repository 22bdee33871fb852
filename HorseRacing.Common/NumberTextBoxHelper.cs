using System.Windows.Forms;

namespace HorseRacing.Common
{
    public static class NumberTextBoxHelper
    {
        /// <summary>
        /// For a text box's KeyPress: lets digits and control keys through and drops any other key.
        /// </summary>
        public static void AllowOnlyNumbers(KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
    }
}
