using System.Collections.Generic;
using System.Windows.Forms;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;

namespace Horse.Views
{
    /// <summary>
    /// Lists the black-book starters found for a day. Double-clicking a runner hands the row to
    /// the owner's GoToHorse delegate.
    /// </summary>
    public partial class TodaysStartersView : BaseForm
    {
        private GoToHorse _goToHorse;
        private BlackBookView.CloseBlackBookView _closeBlackBookView;

        public TodaysStartersView()
        {
            InitializeComponent();
            // Only the designer columns show, each bound by DataPropertyName.
            this.dgvStarters.AutoGenerateColumns = false;
            this.dgvStarters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// closeBlackBookView is passed on to goToHorse, so the delegate can close the black book
        /// as well as this window.
        /// </summary>
        public void BindData(List<RaceHorseInfo> starters, GoToHorse goToHorse, BlackBookView.CloseBlackBookView closeBlackBookView)
        {
            this._goToHorse = goToHorse;
            this._closeBlackBookView = closeBlackBookView;
            this.dgvStarters.DataSource = starters;
        }

        private void dgvStarters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives RowIndex -1.
            if (e.RowIndex < 0)
                return;

            // The rows are runners, so the type is Horse. The columns follow the multiple
            // acceptors grid: Id, Ticks, Scratching, TN, Horse, Track, Date, Jockey, Trainer, RN.
            this._goToHorse.Invoke(BlackBookType.Horse, sender as DataGridView, e, new MainForm.Close(this.Close), this._closeBlackBookView);
        }
    }
}
