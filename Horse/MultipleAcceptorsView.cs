/*
 * Shows the multiple acceptors returned by the meeting loader for one tick count, race number and
 * track in a read-only grid, and lets the user act on a row. The constructor stores the query keys
 * and callbacks. Load runs the query and binds the result. Resize keeps the grid and the no-data
 * label fitted to the form. Rows whose Scratching value is positive are painted red. A right mouse
 * press on a data cell stores that row's horse, jockey and trainer in fields, which the menu
 * handlers later use to pre-fill Black Book entries or to copy the clicked cell.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Horse.Controls;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessLogic;
using Horse.Views;

#endregion

namespace Horse
{
	public partial class MultipleAcceptorsView : BaseForm
	{
		/// <summary>
		/// Called on double-click with the grid, the click arguments and this form's Close method;
		/// this form does not navigate by itself.
		/// </summary>
		public GoToRace _goToRace = null;
		public GoToHorse _goToHorse = null;
		/// <summary>
		/// Passed unchanged, together with _goToHorse, to each BlackBookView this form opens.
		/// </summary>
		public Views.BlackBookView.SaveDelegate _reBindGrids = null;
		

		private long _ticks;
		private int _raceNumber;
		private string _track;
		/// <summary>
		/// Set by ShowMenu on each right press of a data cell and read by the menu handlers, so
		/// they keep the last row's values until the next right press.
		/// </summary>
		private string _currentHorse, _currentJockey, _currentTrainer, _currentCellValue;

		public MultipleAcceptorsView(long ticks, int raceNumber, string track, GoToRace goToRace, 
			Views.BlackBookView.SaveDelegate reBindGrids, GoToHorse goToHorse)
		{
			InitializeComponent();
			// Without this the grid would add a column for each property of the bound items
			// instead of using only the designer columns.
			dgvMultipleAcceptors.AutoGenerateColumns = false;
			Height = 600;
			Width = 1024;

			// Called directly with null arguments, which the handler ignores, so the grid is sized
			// to the 1024 by 600 window before the form is first shown.
			MultipleAcceptorsView_Resize(null, null);
			this._ticks = ticks;
			this._goToRace = goToRace;
			this._goToHorse = goToHorse;
			this._reBindGrids = reBindGrids;
			_raceNumber = raceNumber;
			_track = track;
		}

		#region "Events"

		private void MultipleAcceptorsView_Load(object sender, EventArgs e)
		{
			List<RaceHorseInfo> lstAcceptors = MeetingLoader.Instance.GetMultipleAcceptors(_ticks, _raceNumber, _track);
			IBindingList sortableList = new SortableBindingList<RaceHorseInfo>();
			for (int i = 0; i < lstAcceptors.Count; i++)
			{
				sortableList.Add(lstAcceptors[i]);
			}
			dgvMultipleAcceptors.DataSource = sortableList;
			// With zero rows the grid is hidden and the no-data label is shown in its place; with
			// one or more rows, the reverse.
			dgvMultipleAcceptors.Visible = sortableList.Count > 0;
			lblNoData.Visible = sortableList.Count == 0;			
		}

		private void MultipleAcceptorsView_Resize(object sender, EventArgs e)
		{
			// The grid keeps a margin of 10 pixels in width and 30 in height. The label is
			// centred, so with a Width of 1024 and a 90-pixel label its Left is 512 - 45 = 467.
			dgvMultipleAcceptors.Width = Width - 10;
			dgvMultipleAcceptors.Height = Height - 30;
			lblNoData.Top = Height/2 - lblNoData.Height/2;
			lblNoData.Left = Width/2 - lblNoData.Width/2;
		}

		private void dgvMultipleAcceptors_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex >= 0 && (e.RowIndex < ((DataGridView)sender).Rows.Count))
			{
				DataGridViewRow row = ((DataGridView) sender).Rows[e.RowIndex];
				int number;
				// Cells[2] is the hidden Scratching column, third in the designer's column order.
				// A value of "3" turns the row red, while null, "0", a negative number or
				// non-numeric text leaves the row's style untouched.
				if (row.Cells[2].Value != null && int.TryParse(row.Cells[2].Value.ToString(), out number) && number > 0)
				{
					row.DefaultCellStyle.ForeColor = Color.Red;
					// The row is given a regular-style copy of the form's font only when it has no
					// font of its own.
					if (row.DefaultCellStyle.Font == null) row.DefaultCellStyle.Font = new Font(Font, FontStyle.Regular);
				}
			}
		}

		private void dgvMultipleAcceptors_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The loading panel is shown before the callback and hidden after it returns. The
			// callback receives Close so that it can shut this form.
			Progress(true);
			_goToRace(((DataGridView) sender), e, Close);
			Progress(false);		
		}

		private void Progress(bool show)
		{
			pnLoading.Visible = show;
			// DoEvents lets the panel and label paint at once, because the caller then runs work
			// on the UI thread before control returns to the message loop.
			Application.DoEvents();
			lbLoading.Visible = show;
			Application.DoEvents();
		}

		#region cells

		private void ShowMenu(DataGridView dgv, DataGridViewCellMouseEventArgs e)
		{
			// The previous menu is disposed on every mouse press, whichever button is used, so
			// menus do not pile up.
			dgv.ContextMenuStrip?.Dispose();
			// The menu is only for data cells. A header click clears it, so no stale menu appears
			// there.
			if (e.Button == MouseButtons.Right && (e.RowIndex != -1) && (e.ColumnIndex != -1))
			{
				foreach (DataGridViewCell cell in dgv.Rows[e.RowIndex].Cells)
				{
					// Columns are found by header text, so renaming a header in the designer stops
					// that value from being stored.
					if (cell.OwningColumn.HeaderText == @"Horse")
					{
						_currentHorse = cell.Value.ToString();
					}
					// A Scratched jockey cell is stored as no jockey.
					if (cell.OwningColumn.HeaderText == @"Jockey")
					{
						_currentJockey = cell.Value.ToString() != "Scratched" ? cell.Value.ToString() : string.Empty;
					}
					if (cell.OwningColumn.HeaderText == @"Trainer")
					{
						_currentTrainer = cell.Value.ToString();
					}
				}
				// The clicked cell becomes current and selected, so a right click moves the
				// selection as a left click would. Its value, or null, is saved for Copy.
				dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
				dgv.CurrentCell.Selected = true;
				_currentCellValue = dgv.CurrentCell.Value != null ? dgv.CurrentCell.Value.ToString() : null;
				dgv.Focus();
				// Each item acts on MouseDown and reads the fields set above. The menu is assigned
				// to the grid so that it is ready for this right click.
				var cm = new ContextMenuStrip();
				var menuOpenHorse = new ToolStripMenuItem("Add Horse to Black Book");
				menuOpenHorse.MouseDown += new MouseEventHandler(MenuOpenHorse_MouseDown);
				cm.Items.AddRange(new ToolStripItem[] { menuOpenHorse });
				var menuOpenJockey = new ToolStripMenuItem("Add Jockey to Black Book");
				menuOpenJockey.MouseDown += new MouseEventHandler(MenuOpenJockey_MouseDown);
				cm.Items.AddRange(new ToolStripItem[] { menuOpenJockey });
				var menuOpenTrainer = new ToolStripMenuItem("Add Trainer to Black Book");
				menuOpenTrainer.MouseDown += new MouseEventHandler(MenuOpenTrainer_MouseDown);
				cm.Items.AddRange(new ToolStripItem[] { menuOpenTrainer });
				var menuOpenJockeyTrainer = new ToolStripMenuItem("Add Jockey/Trainer Combination to Black Book");
				menuOpenJockeyTrainer.MouseDown += new MouseEventHandler(MenuOpenJockeyTrainer_MouseDown);
				cm.Items.AddRange(new ToolStripItem[] { menuOpenJockeyTrainer });
				var menuOpenCopy = new ToolStripMenuItem("Copy to clipboard");
				menuOpenCopy.MouseDown += new MouseEventHandler(MenuOpenCopy_MouseDown);
				cm.Items.AddRange(new ToolStripItem[] { menuOpenCopy });
				dgv.ContextMenuStrip = cm;
			}
			else
			{
				dgv.ContextMenuStrip = null;
			}
		}

		private void MenuOpenJockeyTrainer_MouseDown(object sender, MouseEventArgs e)
		{
			// All four Black Book handlers follow this order. They bind a BlackBookView for the
			// type, then open the entry editor in Create mode, pre-filled from the stored row and
			// bound to the matching grid of that view. After the editor closes they show the view
			// itself, then dispose both.
			Views.BlackBookView blackBookView = new Views.BlackBookView();
			blackBookView.Bind(BlackBookType.JockeyTrainer, _reBindGrids, _goToHorse);

			JockeyTrainerBlackBookView jockeyTrainerBlackBook = new JockeyTrainerBlackBookView();
			jockeyTrainerBlackBook.BindData(BlackBookType.JockeyTrainer, blackBookView.JockeyTrainerDataGridView, WindowMode.Create,
				new BlackBook() { Jockey = _currentJockey, Trainer = _currentTrainer });
			jockeyTrainerBlackBook.ShowDialog();
			jockeyTrainerBlackBook.Dispose();
			blackBookView.ShowDialog();			
			blackBookView.Dispose();
		}

		private void MenuOpenTrainer_MouseDown(object sender, MouseEventArgs e)
		{
			Views.BlackBookView blackBookView = new Views.BlackBookView();
			blackBookView.Bind(BlackBookType.Trainer, _reBindGrids, _goToHorse);

			JockeyTrainerBlackBookView jockeyTrainerBlackBook = new JockeyTrainerBlackBookView();
			jockeyTrainerBlackBook.BindData(BlackBookType.Trainer, blackBookView.TrainerDataGridView, WindowMode.Create,
				new BlackBook() { Trainer = _currentTrainer });
			jockeyTrainerBlackBook.ShowDialog();
			jockeyTrainerBlackBook.Dispose();
			blackBookView.ShowDialog();
			blackBookView.Dispose();
		}

		private void MenuOpenJockey_MouseDown(object sender, MouseEventArgs e)
		{
			Views.BlackBookView blackBookView = new Views.BlackBookView();
			blackBookView.Bind(BlackBookType.Jockey, _reBindGrids, _goToHorse);

			JockeyTrainerBlackBookView jockeyTrainerBlackBook = new JockeyTrainerBlackBookView();
			jockeyTrainerBlackBook.BindData(BlackBookType.Jockey, blackBookView.JockeyDataGridView, WindowMode.Create,
				new BlackBook() { Jockey = _currentJockey });
			jockeyTrainerBlackBook.ShowDialog();
			jockeyTrainerBlackBook.Dispose();
			blackBookView.ShowDialog();
			blackBookView.Dispose();
		}

		private void MenuOpenHorse_MouseDown(object sender, MouseEventArgs e)
		{
			Views.BlackBookView blackBookView = new Views.BlackBookView();
			blackBookView.Bind(BlackBookType.Horse, _reBindGrids, _goToHorse);
			var horseBlackBook = new HorseBlackBookView();
			horseBlackBook.BindData(blackBookView.HorseDataGridView, WindowMode.Create, 
				new BlackBook() { Horse = _currentHorse });
			horseBlackBook.ShowDialog();
			horseBlackBook.Dispose();
			blackBookView.ShowDialog();
			blackBookView.Dispose();
		}

		private void MenuOpenCopy_MouseDown(object sender, MouseEventArgs e)
		{
			// Clipboard.SetText throws on null or empty text, so those values are skipped.
			if (!string.IsNullOrEmpty(_currentCellValue)) Clipboard.SetText(_currentCellValue);
		}

		#endregion

		#region Events

		private void dgvMultipleAcceptors_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			ShowMenu((DataGridView)sender, e);
		}

		#endregion

		#endregion
	}
}
