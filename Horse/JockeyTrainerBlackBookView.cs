/*
 * Provides a form for creating or editing a black book entry of jockey, trainer or
 * jockey-and-trainer type, alongside a grid of race horse info filtered by date and by the typed
 * jockey and trainer names. BindData must be called after construction: it stores the type, mode
 * and the caller's grid, loads the filter grid, hides unused fields and prefills from the given
 * entry. Each date or name change re-queries MeetingLoader. Save writes into
 * BlackBookManager.Instance.Data, rebinds the caller's grid to entries of the same type and closes
 * the form.
 */
namespace Horse
{
    using System;
    using System.Windows.Forms;

    using HorseRacing.BusinessEntities.BlackBook;
    using HorseRacing.BusinessLogic;

    public partial class JockeyTrainerBlackBookView : BaseForm
    {
        /// <summary>
        /// Set by BindData; decides which fields show, which cells a row click copies, and the Type
        /// stored on save.
        /// </summary>
        private BlackBookType _type;
        /// <summary>
        /// The caller's grid, rebound after a save; btnSave_Click dereferences it, so BindData must
        /// run first.
        /// </summary>
        private DataGridView _grid;
        private WindowMode _windowMode;
        /// <summary>
        /// Set only in Edit mode with a non-null entry, and used to find the entry to replace on
        /// save.
        /// </summary>
        private Guid _id;

        public JockeyTrainerBlackBookView()
        {
            InitializeComponent();
            // Columns come from the designer with DataPropertyName set, so auto-generation would
            // add duplicates.
            this.dgvBlackBook.AutoGenerateColumns = false;
            this.dgvBlackBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public void BindData(BlackBookType type, DataGridView dgv, WindowMode windowMode, BlackBook blackBook)
        {
            this._type = type;
            this._windowMode = windowMode;
            this._grid = dgv;

            // Runs before any prefill, so the boxes are usually empty here; the prefill below then
            // fires TextChanged, which queries again with the loaded names.
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, string.Empty, tbTrainer.Text, tbJockey.Text);

            if (this._type == BlackBookType.Jockey)
            {
                this.tbTrainer.Visible = false;
                this.lbTrainer.Visible = false;
            }

            if (this._type == BlackBookType.Trainer)
            {
                this.lbJockey.Visible = false;
                this.tbJockey.Visible = false;

                // Moves the trainer field into the jockey's slot so the only visible field sits at
                // the left.
                this.tbTrainer.Location = this.tbJockey.Location;
                this.lbTrainer.Location = this.lbJockey.Location;
            }

            if (this._windowMode == WindowMode.Edit && blackBook != null)
            {
                this._id = blackBook.Id;

                // Reads both _type and the type parameter, which hold the same value at this
                // point.
                if (this._type == BlackBookType.Jockey || type == BlackBookType.JockeyTrainer)
                    this.tbJockey.Text = blackBook.Jockey;

                if (this._type == BlackBookType.Trainer || type == BlackBookType.JockeyTrainer)
                    this.tbTrainer.Text = blackBook.Trainer;

                this.dtExpirationDate.Value = blackBook.ExpirationDate;
            }

            // Create mode copies only the names; the expiration date keeps the picker's current
            // value and the Id is made at save.
            if (this._windowMode == WindowMode.Create && blackBook != null)
            {
                if (this._type == BlackBookType.Jockey || type == BlackBookType.JockeyTrainer)
                    this.tbJockey.Text = blackBook.Jockey;

                if (this._type == BlackBookType.Trainer || type == BlackBookType.JockeyTrainer)
                    this.tbTrainer.Text = blackBook.Trainer;
            }
        }

        private void dtDate_ValueChanged(object sender, EventArgs e)
        {
            // Every date change or keystroke in either name box runs this same query again.
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, string.Empty, tbTrainer.Text, tbJockey.Text);
        }

        private void tbJockey_TextChanged(object sender, EventArgs e)
        {
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, string.Empty, tbTrainer.Text, tbJockey.Text);
        }

        private void tbTrainer_TextChanged(object sender, EventArgs e)
        {
            this.dgvBlackBook.DataSource = MeetingLoader.Instance.GetRaceHorseInfos(dtDate.Value, string.Empty, tbTrainer.Text, tbJockey.Text);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any mode other than Create is saved as an edit.
            if (_windowMode == WindowMode.Create)
            {
                BlackBook blackBook = new BlackBook();
                blackBook.Id = Guid.NewGuid();
                blackBook.Jockey = this.tbJockey.Text;
                blackBook.Trainer = this.tbTrainer.Text;
                blackBook.ExpirationDate = this.dtExpirationDate.Value;
                blackBook.Type = this._type;

                BlackBookManager.Instance.Data.Add(blackBook);
                // Clearing the data source first makes the grid drop its old binding, so
                // the next assignment rebinds and shows the new entry even if the same list
                // instance comes back.
                this._grid.DataSource = null;
                this._grid.DataSource = BlackBookManager.Instance.GetByType(this._type);
            }
            else
            {
                BlackBook blackBook = new BlackBook();
                blackBook.Id = this._id;
                blackBook.Jockey = this.tbJockey.Text;
                blackBook.Trainer = this.tbTrainer.Text;
                blackBook.ExpirationDate = this.dtExpirationDate.Value;
                blackBook.Type = this._type;

                // Replaces the first entry with a matching Id; if none matches, the data and
                // caller's grid stay unchanged, yet the form still closes.
                for (int i = 0; i < BlackBookManager.Instance.Data.Count; i++)
                {
                    if (BlackBookManager.Instance.Data[i].Id == blackBook.Id)
                    {
                        BlackBookManager.Instance.Data[i] = blackBook;

                        this._grid.DataSource = null;
                        this._grid.DataSource = BlackBookManager.Instance.GetByType(this._type);
                        break;
                    }
                }
            }

            this.Close();
        }

        private void dgvBlackBook_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a row index of -1.
            if (e.RowIndex < 0)
                return;

            var clickedGrid = (DataGridView)sender;
            if(this._type == BlackBookType.Jockey)
            {
                // The handler is detached while the text is set, so copying a value does not
                // re-query and replace this grid's data under the click; Cells[3] is the Jockey
                // column, since column 0 is the hidden Id and column 1 is Horse.
                tbJockey.TextChanged -= new EventHandler(tbJockey_TextChanged);
                this.tbJockey.Text = Convert.ToString(clickedGrid.Rows[e.RowIndex].Cells[3].Value);
                tbJockey.TextChanged += new EventHandler(tbJockey_TextChanged);
            }

            if (this._type == BlackBookType.Trainer)
            {
                tbTrainer.TextChanged -= new EventHandler(tbTrainer_TextChanged);
                // Cells[2] is the Trainer column in the designer's column order.
                this.tbTrainer.Text = Convert.ToString(clickedGrid.Rows[e.RowIndex].Cells[2].Value);
                tbTrainer.TextChanged += new EventHandler(tbTrainer_TextChanged);
            }

            // Combined entries copy both names, each with its handler detached while the text is
            // set.
            if (this._type == BlackBookType.JockeyTrainer)
            {
                tbJockey.TextChanged -= new EventHandler(tbJockey_TextChanged);
                this.tbJockey.Text = Convert.ToString(clickedGrid.Rows[e.RowIndex].Cells[3].Value);
                tbJockey.TextChanged += new EventHandler(tbJockey_TextChanged);

                tbTrainer.TextChanged -= new EventHandler(tbTrainer_TextChanged);
                this.tbTrainer.Text = Convert.ToString(clickedGrid.Rows[e.RowIndex].Cells[2].Value);
                tbTrainer.TextChanged += new EventHandler(tbTrainer_TextChanged);
            }
        }
    }
}
