using HorseRacing.BusinessEntities.BlackBook;

namespace Horse.Views
{
    /// <summary>
    /// The values start at 1, so default(SearchType), which is 0, is not a named member.
    /// </summary>
    public enum SearchType { Horse = 1, Jockey = 2, Trainer = 3, Sire = 4, Dam = 5, DamSire = 6, Track = 7 };
    /// <summary>
    /// The values are explicit and consecutive from 0 to 18, so a new member needs its own distinct
    /// number.
    /// </summary>
    public enum BottomTabs { Race = 0, Ratings = 1, Rankings = 2, Percentages = 3, Prices = 4, MyCalc = 5, LS1 = 6, LS2 = 7, LS3 = 8, LS4 = 9, LS5 = 10, Breeding = 11, Results = 12, Comments = 13, Consensus = 14, PvtRtgs = 15, Plus = 16, Trainer = 17, Jockey = 18 };
    public delegate void GoToHorse(BlackBookType type, System.Windows.Forms.DataGridView dgv, System.Windows.Forms.DataGridViewCellEventArgs e, MainForm.Close close, BlackBookView.CloseBlackBookView closeBlackBookView);
}
