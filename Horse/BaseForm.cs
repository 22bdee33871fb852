using System.Windows.Forms;

namespace Horse
{
    /// <summary>
    /// Common base of the program's forms.
    /// </summary>
    public class BaseForm : Form
    {
    }
}
