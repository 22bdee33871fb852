namespace Horse
{
    using System;
    using System.Windows.Forms;

    using HorseRacing.BusinessEntities.BlackBook;
    using HorseRacing.BusinessLogic;

    public partial class HorseBlackBookView : BaseForm
    {
        private DataGridView _grid;
        private WindowMode _windowMode;
        private Guid _id;

        public HorseBlackBookView()
        {
            InitializeComponent();
            // Only the designer columns exist, which the cell indexes rely on.
            this.dgvBlackBook.AutoGenerateColumns = false;
            this.dgvBlackBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Must run before the form is shown, since saving writes to dgv. blackBook may be null; in
        /// Create mode only its horse name is used, to prefill.
        /// </summary>
        public void BindData(DataGridView dgv, WindowMode windowMode, BlackBook blackBook)
        {
            this._windowMode = windowMode;
            this._grid = dgv;

            // Loads before the name is filled in below; filling it raises TextChanged, which
            // reloads the grid with that name as the filter.
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, tbHorse.Text, string.Empty, string.Empty);

            if (this._windowMode == WindowMode.Edit && blackBook != null)
            {
                this._id = blackBook.Id;
                this.tbHorse.Text = blackBook.Horse;
                this.tbComment.Text = blackBook.Comment;
                this.dtExpirationDate.Value = blackBook.ExpirationDate;
            }

            if (this._windowMode == WindowMode.Create && blackBook != null)
            {
                this.tbHorse.Text = blackBook.Horse;
            }
        }

        private void dtDate_ValueChanged(object sender, EventArgs e)
        {
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, tbHorse.Text, string.Empty, string.Empty);
        }

        private void tbHorse_TextChanged(object sender, EventArgs e)
        {
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, tbHorse.Text, string.Empty, string.Empty);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_windowMode == WindowMode.Create)
            {
                BlackBook blackBook = new BlackBook();
                blackBook.Id = Guid.NewGuid();
                blackBook.Horse = this.tbHorse.Text;
                blackBook.Comment = this.tbComment.Text;
                blackBook.ExpirationDate = this.dtExpirationDate.Value;
                blackBook.Type = BlackBookType.Horse;

                BlackBookManager.Instance.Data.Add(blackBook);
                // Clearing the source first makes the grid drop its old binding, so the next
                // assignment rebinds and shows the new entry even if the same list instance comes
                // back. Null is used rather than a throwaway object, which Mono's grid rejects.
                this._grid.DataSource = null;
                this._grid.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Horse);
            }
            else
            {
                BlackBook blackBook = new BlackBook();
                blackBook.Id = this._id;
                blackBook.Horse = this.tbHorse.Text;
                blackBook.Comment = this.tbComment.Text;
                blackBook.ExpirationDate = this.dtExpirationDate.Value;
                blackBook.Type = BlackBookType.Horse;

                // Replaces the entry with the same Id. If none matches, the list and caller grid
                // stay unchanged and the form still closes.
                for (int i = 0; i < BlackBookManager.Instance.Data.Count; i++)
                {
                    if (BlackBookManager.Instance.Data[i].Id == blackBook.Id)
                    {
                        BlackBookManager.Instance.Data[i] = blackBook;

                        this._grid.DataSource = null;
                        this._grid.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Horse);
                        break;
                    }
                }
            }

            this.Close();
        }

        private void dgvBlackBook_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1.
            if (e.RowIndex < 0)
                return;

            var clickedGrid = (DataGridView)sender;
            // Setting Text would raise TextChanged and reload this grid's DataSource during the
            // click; unhooking keeps the clicked list in place. Cell 1 is the Horse column, bound
            // to HorseName (Id, Horse, Trainer, Jockey), the name the black book matches runners
            // by.
            tbHorse.TextChanged -= new EventHandler(tbHorse_TextChanged);
            this.tbHorse.Text = clickedGrid.Rows[e.RowIndex].Cells[1].Value.ToString();
            tbHorse.TextChanged += new EventHandler(tbHorse_TextChanged);
        }
    }
}
