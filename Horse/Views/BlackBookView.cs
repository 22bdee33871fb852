/*
 * Shows four black book lists (horses, jockeys, trainers and jockey+trainer pairs), each grid
 * bound in the constructor to the matching list from BlackBookManager.Instance.GetByType. Add and
 * edit open a dialog that is handed the grid. Delete removes the entry by the Id in the hidden
 * first column and then rebinds the grid. Save persists the manager's data and then calls the
 * callback stored by Bind. The lookup buttons match every black book entry against one day's
 * runners and show the hits in TodaysStartersView. Bind must run before Save or any grid
 * double-click, because those invoke the delegates Bind stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using HorseRacing.BusinessLogic;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.Common;
using System.Drawing.Printing;

namespace Horse.Views
{
  public enum SearchType { Horse = 1, Jockey = 2, Trainer = 3, Sire = 4, Dam = 5, DamSire = 6, Track = 7 };
  public enum BottomTabs { Race = 0, Ratings = 1, Rankings = 2, Percentages = 3, Prices = 4, MyCalc = 5, LS1 = 6, LS2 = 7, LS3 = 8, LS4 = 9, LS5 = 10, Breeding = 11, Results = 12, Comments = 13, Consensus = 14, PvtRtgs = 15, Plus = 16, Trainer = 17, Jockey = 18 };
  /// <summary>
  /// The handler gets the list type, the grid and the clicked cell, so it can read that row. It
  /// also gets two close callbacks: the grid handlers here pass MainForm.Close and null, and the
  /// lookup path passes a CloseBlackBookView through TodaysStartersView.
  /// </summary>
  public delegate void GoToHorse(BlackBookType type, System.Windows.Forms.DataGridView dgv, System.Windows.Forms.DataGridViewCellEventArgs e, MainForm.Close close, BlackBookView.CloseBlackBookView closeBlackBookView);

  public partial class BlackBookView : BaseForm
  {
    /// <summary>
    /// Parameterless callback; the lookup handlers wrap this.Close in it so the starters dialog can
    /// close this form.
    /// </summary>
    public delegate void CloseBlackBookView();
    public delegate void SaveDelegate();
    /// <summary>
    /// Set by Bind and invoked after every save; it stays null until Bind runs.
    /// </summary>
    public SaveDelegate _saveDelegate;
    /// <summary>
    /// Set by Bind and invoked on each double-click in any of the four grids.
    /// </summary>
    public GoToHorse _goToHorse;

    /// <summary>
    /// Exposes the grids so code outside the form can read or rebind them.
    /// </summary>
    public DataGridView HorseDataGridView
    {
      get { return this.dgvBlackBook; }
    }

    public DataGridView JockeyDataGridView
    {
      get { return this.dgvJockey; }
    }

    public DataGridView TrainerDataGridView
    {
      get { return this.dgvTrainer; }
    }

    public DataGridView JockeyTrainerDataGridView
    {
      get { return this.dgvJockeyTrainer; }
    }


    /// <summary>
    /// Constructor
    /// </summary>
    public BlackBookView()
    {
      InitializeComponent();
      // Only the designer columns are shown, each filled by its DataPropertyName, so the hidden Id
      // column stays at index 0 where the delete and edit handlers read it.
      this.dgvBlackBook.AutoGenerateColumns = false;
      this.dgvBlackBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dgvBlackBook.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Horse);

      this.dgvJockey.AutoGenerateColumns = false;
      this.dgvJockey.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dgvJockey.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Jockey);

      this.dgvTrainer.AutoGenerateColumns = false;
      this.dgvTrainer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dgvTrainer.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Trainer);

      this.dgvJockeyTrainer.AutoGenerateColumns = false;
      this.dgvJockeyTrainer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dgvJockeyTrainer.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.JockeyTrainer);
    }

    /// <summary>
    /// Bind the control
    /// </summary>
    public void Bind(BlackBookType type, SaveDelegate saveDelegate, GoToHorse goToHorse)
    {
      // Only chooses the opening tab; a type not listed leaves the designer default, index 0, the
      // Horses tab.
      switch (type)
      {
        case BlackBookType.Horse:
          this.tbInnerBlackBook.SelectedTab = this.tbHorse;
          break;
        case BlackBookType.Jockey:
          this.tbInnerBlackBook.SelectedTab = this.tbJockey;
          break;
        case BlackBookType.Trainer:
          this.tbInnerBlackBook.SelectedTab = this.tbTrainer;
          break;
        case BlackBookType.JockeyTrainer:
          this.tbInnerBlackBook.SelectedTab = this.tbTrainerJockey;
          break;
      }

      this._saveDelegate = saveDelegate;
      this._goToHorse = goToHorse;
    }

    /// <summary>
    /// Builds the result in the order of BlackBookManager.Instance.Data, comparing names
    /// case-insensitively through ToLower. A runner is added once per entry it matches: a horse
    /// entry plus an entry for its jockey yields that runner twice.
    /// </summary>
    private List<RaceHorseInfo> GetRaceHorseInfoListByDate(DateTime date)
    {
      // The day is passed as ticks; both callers truncate to midnight, so the ticks name the day
      // itself.
      List<RaceHorseInfo> raceMasterList = MeetingLoader.Instance.GetRaceHorseInfosByDate(date.Ticks);
      List<RaceHorseInfo> raceSelected = new List<RaceHorseInfo>();

      foreach (BlackBook bb in BlackBookManager.Instance.Data)
      {
        if (bb.Type == BlackBookType.Horse)
        {
          List<RaceHorseInfo> list = raceMasterList.FindAll(x => x.HorseName.ToLower() == bb.Horse.ToLower());
          raceSelected.AddRange(list);
        }

        if (bb.Type == BlackBookType.Jockey)
        {
          List<RaceHorseInfo> list = raceMasterList.FindAll(x => x.Jockey.ToLower() == bb.Jockey.ToLower());
          raceSelected.AddRange(list);
        }

        if (bb.Type == BlackBookType.Trainer)
        {
          List<RaceHorseInfo> list = raceMasterList.FindAll(x => x.Trainer.ToLower() == bb.Trainer.ToLower());
          raceSelected.AddRange(list);
        }

        if (bb.Type == BlackBookType.JockeyTrainer)
        {
          // A pair entry matches a runner only when both the jockey and the trainer match.
          List<RaceHorseInfo> list = raceMasterList.FindAll(x => x.Jockey.ToLower() == bb.Jockey.ToLower() && x.Trainer.ToLower() == bb.Trainer.ToLower());
          raceSelected.AddRange(list);
        }
      }

      // Empty when no runner matches or the black book has no entries.
      return raceSelected;
    }

    private void btnLookupTodaysStarters_Click(object sender, EventArgs e)
    {
      // Drops the time of day: 14:30 today becomes 00:00 today.
      DateTime dt = new DateTime(DateTime.Now.Year,DateTime.Now.Month, DateTime.Now.Day);

      List<RaceHorseInfo> raceSelected = this.GetRaceHorseInfoListByDate(dt);

      // No dialog opens when nothing matched; only the message is shown.
      if (raceSelected.Count == 0)
      {
        MessageBox.Show("Todays starters are not found");
        return;
      }

      TodaysStartersView view = new TodaysStartersView();
      // The close callback lets the starters dialog close this form after navigating.
      view.BindData(raceSelected, this._goToHorse, new CloseBlackBookView(this.Close));
      view.ShowDialog();
    }

    private void btnLookupTomorrowsStarters_Click(object sender, EventArgs e)
    {
      // The day is added before truncating, so 23:59 on the last day of a month gives 00:00 on the
      // 1st of the next month.
      DateTime dt = DateTime.Now.AddDays(1);
      DateTime dtTomorrow =new DateTime(dt.Year, dt.Month, dt.Day);

      List<RaceHorseInfo> raceSelected = this.GetRaceHorseInfoListByDate(dtTomorrow);

      if (raceSelected.Count == 0)
      {
        MessageBox.Show("Tomorrows starters are not found");
        return;
      }

      TodaysStartersView view = new TodaysStartersView();
      view.BindData(raceSelected, this._goToHorse, new CloseBlackBookView(this.Close));
      view.ShowDialog();
    }

    private void btnSaveBlackBook_Click(object sender, EventArgs e)
    {
      // Persists the manager's in-memory entries first; the owner is notified only afterwards.
      BlackBookManager.Instance.SaveData(null);
      this._saveDelegate.Invoke();
      MessageBox.Show("Changes are successfully saved.");
    }

    private void btnAddBlackBook_Click(object sender, EventArgs e)
    {
      // The dialog receives the grid so it can refresh it itself; this handler does no rebind
      // after ShowDialog returns.
      HorseBlackBookView view = new HorseBlackBookView();
      view.BindData(dgvBlackBook, WindowMode.Create, null);
      view.ShowDialog();
    }

    private void btnDeleteBlackBook_Click(object sender, EventArgs e)
    {
      // Expects at least one selected row; Cells[0] is the hidden Id column, parsed as a Guid.
      Guid id = Guid.Parse(dgvBlackBook.SelectedRows[0].Cells[0].Value.ToString());
      // Unbinding first and then binding the list GetByType returns afresh makes the grid rebuild
      // its rows after the entry is removed.
      dgvBlackBook.DataSource = null;
      BlackBookManager.Instance.DeleteData(id);
      dgvBlackBook.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Horse);
    }

    private void btnEditBlackBook_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvBlackBook.SelectedRows[0].Cells[0].Value.ToString());
      HorseBlackBookView view = new HorseBlackBookView();
      // In Edit mode the dialog gets the stored entry looked up by the selected row's Id.
      view.BindData(dgvBlackBook, WindowMode.Edit, BlackBookManager.Instance.GetData(id));
      view.ShowDialog();
    }

    private void btnAddJockey_Click(object sender, EventArgs e)
    {
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      // The same dialog class handles jockey, trainer and pair entries; the type argument says
      // which kind it is.
      view.BindData(BlackBookType.Jockey, dgvJockey, WindowMode.Create, null);
      view.ShowDialog();
    }

    private void btnDeleteJockey_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvJockey.SelectedRows[0].Cells[0].Value.ToString());
      dgvJockey.DataSource = null;
      BlackBookManager.Instance.DeleteData(id);
      dgvJockey.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Jockey);
    }

    private void btnEditJockey_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvJockey.SelectedRows[0].Cells[0].Value.ToString());
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      view.BindData(BlackBookType.Jockey, dgvJockey, WindowMode.Edit, BlackBookManager.Instance.GetData(id));
      view.ShowDialog();
    }

    private void btnAddTrainer_Click(object sender, EventArgs e)
    {
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      view.BindData(BlackBookType.Trainer, dgvTrainer, WindowMode.Create, null);
      view.ShowDialog();
    }

    private void btnDeleteTrainer_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvTrainer.SelectedRows[0].Cells[0].Value.ToString());
      dgvTrainer.DataSource = null;
      BlackBookManager.Instance.DeleteData(id);
      dgvTrainer.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.Trainer);
    }

    private void btnEditTrainer_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvTrainer.SelectedRows[0].Cells[0].Value.ToString());
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      view.BindData(BlackBookType.Trainer, dgvTrainer, WindowMode.Edit, BlackBookManager.Instance.GetData(id));
      view.ShowDialog();
    }

    private void btnAddTrainerJockey_Click(object sender, EventArgs e)
    {
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      view.BindData(BlackBookType.JockeyTrainer, dgvJockeyTrainer, WindowMode.Create, null);
      view.ShowDialog();
    }

    private void btnDeleteTrainerJockey_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvJockeyTrainer.SelectedRows[0].Cells[0].Value.ToString());
      dgvJockeyTrainer.DataSource = null;
      BlackBookManager.Instance.DeleteData(id);
      dgvJockeyTrainer.DataSource = BlackBookManager.Instance.GetByType(BlackBookType.JockeyTrainer);
    }

    private void btnEditTrainerJockey_Click(object sender, EventArgs e)
    {
      Guid id = Guid.Parse(dgvJockeyTrainer.SelectedRows[0].Cells[0].Value.ToString());
      JockeyTrainerBlackBookView view = new JockeyTrainerBlackBookView();
      view.BindData(BlackBookType.JockeyTrainer, dgvJockeyTrainer, WindowMode.Edit, BlackBookManager.Instance.GetData(id));
      view.ShowDialog();
    }

    private void dgvJockeyTrainer_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // The loading panel stays visible while the navigation handler runs synchronously and is
      // hidden once it returns.
      this.Progress(true);
      this._goToHorse.Invoke(BlackBookType.JockeyTrainer, sender as DataGridView, e, new MainForm.Close(this.Close), null);
      this.Progress(false);
    }

    private void dgvTrainer_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      this.Progress(true);
      this._goToHorse.Invoke(BlackBookType.Trainer, sender as DataGridView, e, new MainForm.Close(this.Close), null);
      this.Progress(false);
    }

    private void dgvJockey_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      this.Progress(true);
      this._goToHorse.Invoke(BlackBookType.Jockey, sender as DataGridView, e, new MainForm.Close(this.Close), null);
      this.Progress(false);
    }

    private void dgvBlackBook_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      this.Progress(true);
      this._goToHorse.Invoke(BlackBookType.Horse, sender as DataGridView, e, new MainForm.Close(this.Close), null);
      this.Progress(false);
    }

    /// <summary>
    /// Both the panel and the label start hidden in the designer. Each DoEvents call lets the
    /// change paint before the caller's synchronous work blocks the UI thread.
    /// </summary>
    private void Progress(bool show)
    {
      this.pnLoading.Visible = show;
      Application.DoEvents();
      this.lbLoading.Visible = show;
      Application.DoEvents();
    }
  }
}
