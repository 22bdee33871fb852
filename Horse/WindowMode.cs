
/*
 * Two modes numbered from 1, plus a delegate taking a grid, a cell event and a MainForm.Close.
 */
namespace Horse
{
    public enum WindowMode { Create = 1, Edit = 2, };
    public delegate void GoToRace(System.Windows.Forms.DataGridView dgv, System.Windows.Forms.DataGridViewCellEventArgs e, MainForm.Close close);
}
