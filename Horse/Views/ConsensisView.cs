/*
 * Shows the formulas held by FormulasManager in a read-only grid and lets the user add, edit,
 * delete, activate and save them. Add and Edit open a modal FormulaView that is handed the grid
 * itself. Delete removes the formula through the manager and rebinds the grid to the same list.
 * The Active check box is toggled in code and capped at ten checked rows. Save writes through the
 * manager and then runs the callback stored by Bind.
 */
using HorseRacing.BusinessLogic;
using System;
using System.Windows.Forms;

namespace Horse.Views
{
    /// <summary>
    /// Formula list with add, edit, delete and save, and a limit of ten active formulas.
    /// </summary>
    public class ConsensisView : BaseForm
    {
        /// <summary>
        /// Set only by Bind and run by the Save button; like any reference field it is null until
        /// Bind assigns it.
        /// </summary>
        public SaveDelegate _saveDelegate;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnSaveFormula;
        private Button btnAddFormula;
        private DataGridView dgvFormulas;
        private DataGridViewTextBoxColumn IdFormula;
        private DataGridViewCheckBoxColumn formulaActive;
        private DataGridViewTextBoxColumn FormulaName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn424;
        private DataGridViewTextBoxColumn Mode;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.ComponentModel.IContainer components = null;

        public ConsensisView()
        {
            InitializeComponent();

            // Only the designer columns are shown. The handlers below reach cells by index, so
            // IdFormula must stay at 0 and formulaActive at 1.
            dgvFormulas.AutoGenerateColumns = false;
            dgvFormulas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Binding to the manager's own list lets Delete rebind to that same list after the
            // manager removes an entry.
            dgvFormulas.DataSource = FormulasManager.Instance.Formulas.Formulas;
        }

        /// <summary>
        /// Stores the callback that Save runs after the formulas are written.
        /// </summary>
        public void Bind(SaveDelegate saveDelegate)
        {
            _saveDelegate = saveDelegate;
        }

        void btnAddFormula_Click(object sender, EventArgs e)
        {
            var formulaView = new FormulaView();
            // Create mode passes no formula, only the grid for the dialog to work with.
            formulaView.BindData(dgvFormulas, WindowMode.Create, null);

            // ShowDialog blocks until the dialog closes, and a modally shown form is not disposed
            // on close, hence the explicit Dispose.
            formulaView.ShowDialog();
            formulaView.Dispose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used, even if several are selected.
            if (dgvFormulas.SelectedRows.Count == 0) return;

            //There always must be at least one row for validation purposes
            if (Boolean.Parse(dgvFormulas.SelectedRows[0].Cells[1].Value.ToString()) && dgvFormulas.Rows.Count > 1)
            {
                // The Active flag moves to a neighbour: selected index 0 moves it to row 1, and
                // any other index moves it to row 0. With a single row nothing is moved.
                dgvFormulas.Rows[dgvFormulas.SelectedRows[0].Index == 0 ? 1 : 0].Cells[1].Value = true;
            }

            // The Id is read from hidden column 0 before the grid is detached, since the bound
            // rows are cleared once DataSource is null.
            Guid id = Guid.Parse(dgvFormulas.SelectedRows[0].Cells[0].Value.ToString());

            // Detaching the grid while the formula is removed, then rebinding, makes it rebuild
            // its rows from the changed list.
            dgvFormulas.DataSource = null;
            FormulasManager.Instance.DeleteFormula(id);
            dgvFormulas.DataSource = FormulasManager.Instance.Formulas.Formulas;
        }

        void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvFormulas.SelectedRows.Count == 0) return;

            Guid id = Guid.Parse(dgvFormulas.SelectedRows[0].Cells[0].Value.ToString());

            var formulaView = new FormulaView();
            // GetFormula looks up the entry by the Id in hidden column 0, so the dialog edits the
            // formula that matches the selected row.
            formulaView.BindData(dgvFormulas, WindowMode.Edit, FormulasManager.Instance.GetFormula(id));

            formulaView.ShowDialog();
            formulaView.Dispose();
        }

        private void btnSaveFormula_Click(object sender, EventArgs e)
        {
            // The callback and the confirmation run only if SaveFormulas returns without throwing.
            FormulasManager.Instance.SaveFormulas();
            // Bind must be called before Save is clicked, because the delegate is invoked without
            // a check.
            _saveDelegate();

            MessageBox.Show("Changes are successfully saved.");
        }

        private void dgvFormulas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. The grid is read-only, so the Active check box is
            // toggled here in code.
            if (e.ColumnIndex == 1 && e.RowIndex > -1)
            {
                var dgv = (DataGridView) sender;
                // The cell value is parsed from its text, so it must read as True or False.
                var isActive = Boolean.Parse(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                if (isActive)
                {
                    // Unchecking needs no limit check.
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                }
                else
                {
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;

                    // Active rows are counted after the new check. With ten already active, the
                    // eleventh makes 11 and is unchecked again.
                    int count = 0;

                    // Every row is counted, the clicked one included, and each Active cell must
                    // hold a bool for the cast.
                    for (int i = 0; i < dgv.RowCount; i++)
                        if ((bool) dgv.Rows[i].Cells[1].Value) count++;
                    
                    if (count > 10) dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;

                }

            }
        }

        /// <summary>
        /// Releases the designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added to the grid in the order Id, Active, Name, Expression, Mode, and each
        /// button's Click plus the grid's CellContentClick are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            btnEdit = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnSaveFormula = new System.Windows.Forms.Button();
            btnAddFormula = new System.Windows.Forms.Button();
            dgvFormulas = new System.Windows.Forms.DataGridView();
            formulaActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            IdFormula = new System.Windows.Forms.DataGridViewTextBoxColumn();
            FormulaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn424 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Mode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(dgvFormulas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEdit
            // 
            btnEdit.Location = new System.Drawing.Point(216, 364);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 20;
            btnEdit.Text = "Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(111, 364);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(75, 23);
            btnDelete.TabIndex = 19;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnSaveFormula
            // 
            btnSaveFormula.Location = new System.Drawing.Point(314, 364);
            btnSaveFormula.Name = "btnSaveFormula";
            btnSaveFormula.Size = new System.Drawing.Size(75, 23);
            btnSaveFormula.TabIndex = 18;
            btnSaveFormula.Text = "Save";
            btnSaveFormula.UseVisualStyleBackColor = true;
            btnSaveFormula.Click += new System.EventHandler(btnSaveFormula_Click);
            // 
            // btnAddFormula
            // 
            btnAddFormula.Location = new System.Drawing.Point(12, 364);
            btnAddFormula.Name = "btnAddFormula";
            btnAddFormula.Size = new System.Drawing.Size(75, 23);
            btnAddFormula.TabIndex = 17;
            btnAddFormula.Text = "Add";
            btnAddFormula.UseVisualStyleBackColor = true;
            btnAddFormula.Click += new System.EventHandler(btnAddFormula_Click);
            // 
            // dgvFormulas
            // 
            dgvFormulas.AllowUserToAddRows = false;
            dgvFormulas.AllowUserToDeleteRows = false;
            dgvFormulas.AllowUserToResizeRows = false;
            dgvFormulas.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvFormulas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFormulas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            IdFormula,
            formulaActive,
            FormulaName,
            dataGridViewTextBoxColumn424,
            Mode});
            dgvFormulas.Location = new System.Drawing.Point(1, 1);
            dgvFormulas.Name = "dgvFormulas";
            dgvFormulas.ReadOnly = true;
            dgvFormulas.RowHeadersVisible = false;
            dgvFormulas.Size = new System.Drawing.Size(761, 347);
            dgvFormulas.TabIndex = 16;
            dgvFormulas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvFormulas_CellContentClick);
            // 
            // formulaActive
            // 
            formulaActive.DataPropertyName = "Active";
            formulaActive.HeaderText = "";
            formulaActive.Name = "formulaActive";
            formulaActive.ReadOnly = true;
            formulaActive.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            formulaActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            formulaActive.Width = 40;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "Id";
            dataGridViewTextBoxColumn1.HeaderText = "Id";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            dataGridViewTextBoxColumn2.HeaderText = "Name";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "Expression";
            dataGridViewTextBoxColumn3.HeaderText = "Formula";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 500;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "Mode";
            dataGridViewTextBoxColumn4.HeaderText = "Mode";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // IdFormula
            // 
            IdFormula.DataPropertyName = "Id";
            IdFormula.HeaderText = "Id";
            IdFormula.Name = "IdFormula";
            IdFormula.ReadOnly = true;
            IdFormula.Visible = false;
            // 
            // FormulaName
            // 
            FormulaName.DataPropertyName = "Name";
            FormulaName.HeaderText = "Name";
            FormulaName.Name = "FormulaName";
            FormulaName.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn424
            // 
            dataGridViewTextBoxColumn424.DataPropertyName = "Expression";
            dataGridViewTextBoxColumn424.HeaderText = "Formula";
            dataGridViewTextBoxColumn424.Name = "dataGridViewTextBoxColumn424";
            dataGridViewTextBoxColumn424.ReadOnly = true;
            dataGridViewTextBoxColumn424.Width = 500;
            // 
            // Mode
            // 
            Mode.DataPropertyName = "Mode";
            Mode.HeaderText = "Mode";
            Mode.Name = "Mode";
            Mode.ReadOnly = true;
            // 
            // ConsensisView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 399);
            this.Controls.Add(btnEdit);
            this.Controls.Add(btnDelete);
            this.Controls.Add(btnSaveFormula);
            this.Controls.Add(btnAddFormula);
            this.Controls.Add(dgvFormulas);
            this.Name = "ConsensisView";
            this.Text = "Consensis";
            ((System.ComponentModel.ISupportInitialize)(dgvFormulas)).EndInit();
            this.ResumeLayout(false);

        }

        #region Delegates

        /// <summary>
        /// Parameterless callback type that Bind stores and Save invokes after the formulas are
        /// written.
        /// </summary>
        public delegate void SaveDelegate();
        #endregion


    }
}
