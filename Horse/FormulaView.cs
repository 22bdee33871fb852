/*
 * Lets the user edit one formula in a dialog. BindData receives the formulas grid, a create or
 * edit mode and an optional formula; it adds the standard and advanced control sets from
 * ConsensusControlsHelper and shows only the set for the formula's mode. Each control is tied to a
 * parameter purely by name: a prefix ("checkBox", "comboBox", "textBox" or "panel"), then the mode
 * word, then the parameter name, and every lookup in SetParameter, GetParameter and GetRanks
 * depends on that naming. On save the form validates the checked parameters, rebuilds the
 * formula's parameter list in a fixed order, stores it in FormulasManager's list and rebinds the
 * grid. BindData must run before the form is used, because it sets the grid, the window mode and
 * the controls the handlers read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.BusinessLogic;
using OperationType = HorseRacing.BusinessEntities.Formula.OperationType;

namespace Horse
{
    public class FormulaView : BaseForm
    {
        /// <summary>
        /// Margin in pixels for the gap below the radio buttons, the gap between Save and Cancel,
        /// the space above the buttons and the right edge; see ResizeForm.
        /// </summary>
        private const int Step = 20;
        /// <summary>
        /// Grid bound to FormulasManager's formula list; btnSave_Click rebinds it, and in create
        /// mode its row count decides whether the new formula starts active.
        /// </summary>
        private DataGridView _formulasGrid;
        private WindowMode _windowMode;
        /// <summary>
        /// Formula under edit, set only when BindData gets edit mode and a non-null formula;
        /// btnSave_Click changes this same object in place.
        /// </summary>
        private Formula _formula;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        private Button btnSave;
        private RadioButton rbStandart;
        private RadioButton rbAdvance;

        public FormulaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches by substring, so every control whose name contains "Standard" or "Advanced" is
        /// affected. The radio buttons are named rbStandart and rbAdvance, which contain neither
        /// word, so this never hides them; names built as "panel" plus a parameter name don't match
        /// either.
        /// </summary>
        private void ChangeVisibility(FormulaMode mode, bool visible)
        {
            foreach (Control control in Controls)
            {
                if (control.Name.Contains(mode.ToString())) control.Visible = visible;
            }
        }

        /// <summary>
        /// Both control sets start at the same point, Step pixels from the left and Step pixels
        /// below the Standard radio button, so only one of them may be visible at a time.
        /// </summary>
        public void BindData(DataGridView dgv, WindowMode windowMode, Formula formula)
        {
            _windowMode = windowMode;
            _formulasGrid = dgv;

            Controls.AddRange(
                ConsensusControlsHelper.GetStandardControls(new Point(Step, rbStandart.Bottom + Step)).ToArray());
            Controls.AddRange(
                ConsensusControlsHelper.GetAdvancedControls(new Point(Step, rbStandart.Bottom + Step)).ToArray());

            // A null formula counts as standard mode. rbStandart starts out checked, so setting it
            // again raises no CheckedChanged, while checking rbAdvance runs its handler, which
            // repeats the visibility and resize steps.
            if (formula == null || formula.Mode == FormulaMode.Standard)
            {
                ChangeVisibility(FormulaMode.Advanced, false);
                ResizeForm(FormulaMode.Standard);
                rbStandart.Checked = true;
            }
            else
            {
                ChangeVisibility(FormulaMode.Standard, false);
                ResizeForm(FormulaMode.Advanced);
                rbAdvance.Checked = true;
            }

            // Only edit mode keeps the formula and copies its parameters into the controls; in
            // create mode the passed formula only picks the starting mode.
            if (_windowMode == WindowMode.Edit && formula != null)
            {
                _formula = formula;
                foreach (var formulaParameter in formula.Parameters)
                {
                    SetParameter(formulaParameter, formula.Mode);
                }
            }
        }

        /// <summary>
        /// Linear scan that selects the first equal item; every non-null item is unboxed to
        /// OperationType, so the combo box must hold only OperationType values. If nothing matches,
        /// SelectedIndex stays as it was.
        /// </summary>
        public static void SelectItemByValue(ComboBox cbo, OperationType value)
        {
            for (int i = 0; i < cbo.Items.Count; ++i)
            {
                object item = cbo.Items[i];
                if (item != null && (OperationType)cbo.Items[i] == value)
                {
                    cbo.SelectedIndex = i;
                    break;
                }
            }
        }

        private void ResizeForm(FormulaMode mode)
        {
            int maxWidth = 0;
            int maxHeight = 0;
            foreach (Control control in Controls)
            {
                // For either mode, both halves of this test reduce to skipping controls whose
                // names lack the mode word. Visibility is not checked, and the name match alone
                // already leaves out the other set.
                if ((mode == FormulaMode.Standard && !control.Name.Contains(mode.ToString())) ||
                    (mode == FormulaMode.Advanced && !control.Name.Contains(mode.ToString()))) continue;
                if (control.Right > maxWidth) maxWidth = control.Right;
                if (control.Bottom > maxHeight) maxHeight = control.Bottom;
            }

            // Example: with maxWidth 400, maxHeight 300 and 75 by 23 buttons, Cancel goes to (325,
            // 320) and Save to (230, 320); Width becomes 420 and Height 20 + 343 + 23 = 386.
            btnCancel.Location = new Point(maxWidth - btnCancel.Width, maxHeight + Step);
            btnSave.Location = new Point(btnCancel.Left - btnSave.Width - Step, maxHeight + Step);
            Width = maxWidth + Step;
            Height = Step + btnCancel.Bottom + btnCancel.Height;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the list from scratch in a fixed order: the 20 names below are read in both
        /// modes, with the mode's prefix, and 22 more only in advanced mode. Only checked
        /// parameters are added, so a form with nothing checked yields an empty list. Each name
        /// needs its check box, combo box and text box for the mode; a missing one makes the name
        /// lookup return null and the read throw.
        /// </summary>
        private void GetParameters(Formula resultFormula, FormulaMode mode)
        {
            resultFormula.Parameters = new List<FormulaParameter>();
            GetParameter(resultFormula.Parameters, "TN", mode);
            GetParameter(resultFormula.Parameters, "LS3", mode);
            GetParameter(resultFormula.Parameters, "LS2", mode);
            GetParameter(resultFormula.Parameters, "LS1", mode);
            GetParameter(resultFormula.Parameters, "BP", mode);
            GetParameter(resultFormula.Parameters, "API", mode);
            GetParameter(resultFormula.Parameters, "WR", mode);
            GetParameter(resultFormula.Parameters, "PR", mode);
            GetParameter(resultFormula.Parameters, "RP", mode);
            GetParameter(resultFormula.Parameters, "BRR", mode);
            GetParameter(resultFormula.Parameters, "PRR", mode);
            GetParameter(resultFormula.Parameters, "SPR", mode);
            GetParameter(resultFormula.Parameters, "BSR", mode);
            GetParameter(resultFormula.Parameters, "PKR", mode);
            GetParameter(resultFormula.Parameters, "LSR", mode);
            GetParameter(resultFormula.Parameters, "ADR", mode);
            GetParameter(resultFormula.Parameters, "AWR", mode);
            GetParameter(resultFormula.Parameters, "CIS", mode);
            GetParameter(resultFormula.Parameters, "MPR", mode);
            GetParameter(resultFormula.Parameters, "HCR", mode);
            if (mode == FormulaMode.Advanced)
            {
                GetParameter(resultFormula.Parameters, "FIN", mode);
                GetParameter(resultFormula.Parameters, "T1", mode);
                GetParameter(resultFormula.Parameters, "T2", mode);
                GetParameter(resultFormula.Parameters, "T3", mode);
                GetParameter(resultFormula.Parameters, "S1", mode);
                GetParameter(resultFormula.Parameters, "S2", mode);
                GetParameter(resultFormula.Parameters, "S3", mode);
                GetParameter(resultFormula.Parameters, "MG1", mode);
                GetParameter(resultFormula.Parameters, "MG2", mode);
                GetParameter(resultFormula.Parameters, "MG3", mode);
                GetParameter(resultFormula.Parameters, "AGE", mode);
                GetParameter(resultFormula.Parameters, "ALL", mode);
                GetParameter(resultFormula.Parameters, "WOLW", mode);
                GetParameter(resultFormula.Parameters, "WBTW", mode);
                GetParameter(resultFormula.Parameters, "SEX", mode);
                GetParameter(resultFormula.Parameters, "BWK", mode);
                GetParameter(resultFormula.Parameters, "WGHT", mode);
                GetParameter(resultFormula.Parameters, "RB", mode);
                GetParameter(resultFormula.Parameters, "MET", mode);
                GetParameter(resultFormula.Parameters, "SAT", mode);
                GetParameter(resultFormula.Parameters, "FAV", mode);
                GetParameter(resultFormula.Parameters, "TAT", mode);
            }
        }

        /// <summary>
        /// Checks run in order: number validation, then building the formula, then the empty check.
        /// FormulasManager's list changes and the form closes only when all of them pass; a failed
        /// check shows a message and leaves the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Formula formula;
            var mode = rbStandart.Checked ? FormulaMode.Standard : FormulaMode.Advanced;
            // Each checked parameter needs a number in its coefficient box ("checkBox" + mode + name
            // goes with "textBox" + mode + name) and, in advanced mode, in each box of "panel" + name.
            var names = Controls.OfType<CheckBox>().Where(box => box.Checked && box.Name.StartsWith("checkBox" + mode)).Select(box => box.Name.Substring(("checkBox" + mode).Length));
            // names is evaluated lazily here, and Any stops at the first checked parameter whose
            // coefficient, or in advanced mode any rank box, fails to parse with the current
            // culture. Unchecked parameters are never validated, which matches GetParameter
            // reading only checked ones.
            if (names.Any(name => !double.TryParse(Controls["textBox" + mode + name].Text, out _)
                || mode == FormulaMode.Advanced && Controls["panel" + name].Controls.OfType<TextBox>().Any(box => !double.TryParse(box.Text, out _))))
            {
                MessageBox.Show("Please enter a number as the coefficient and the ranks of each selected parameter");
                return;
            }
            // Number is one above FormulasManager's current maximum. Active is true only when the
            // grid has no rows, so the first formula added becomes the active one. The new Id is
            // what edit mode later matches on.
            if (_windowMode == WindowMode.Create)
            {
                formula = new Formula();
                formula.Mode = mode;
                formula.Id = Guid.NewGuid();
                formula.Number = FormulasManager.Instance.GetFormulaMaxNumber() + 1;
                formula.Active = _formulasGrid.Rows.Count == 0;
                GetParameters(formula, mode);
            }
            else
            {
                // This path needs BindData to have stored a non-null formula. Its Mode and
                // Parameters are already replaced by the time the empty check below runs.
                formula = _formula;
                formula.Mode = mode;
                GetParameters(formula, mode);
            }

            if (formula.Parameters.Count == 0)
            {
                MessageBox.Show("Please select any parameters");
                return;
            }

            if (_windowMode == WindowMode.Create)
            {
                // Setting DataSource to null before assigning the same list instance makes the
                // grid rebind and show the added row.
                FormulasManager.Instance.Formulas.Formulas.Add(formula);
                _formulasGrid.DataSource = null;
                _formulasGrid.DataSource = FormulasManager.Instance.Formulas.Formulas;
            }
            else
            {
                // Finds the stored formula by Id and replaces that entry. If no Id matches,
                // neither the list nor the grid changes, and the form still closes.
                for (var i = 0; i < FormulasManager.Instance.Formulas.Formulas.Count; i++)
                {
                    if (FormulasManager.Instance.Formulas.Formulas[i].Id == formula.Id)
                    {
                        FormulasManager.Instance.Formulas.Formulas[i] = formula;
                        _formulasGrid.DataSource = null;
                        _formulasGrid.DataSource = FormulasManager.Instance.Formulas.Formulas;
                        break;
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// OperationType is unboxed from the combo box's selected item, so an item must be
        /// selected. The coefficient is parsed with the current culture, the same parse
        /// btnSave_Click has already checked. Ranks stay null in standard mode.
        /// </summary>
        private void GetParameter(List<FormulaParameter> parameters, string name, FormulaMode mode)
        {
            if (((CheckBox)Controls["checkBox" + mode + name]).Checked)
            {
                parameters.Add(new FormulaParameter
                {
                    Name = name,
                    OperationType =
                        (OperationType)((ComboBox)Controls["comboBox" + mode + name])
                        .SelectedItem,
                    Coefficient =
                        double.Parse(Controls["textBox" + mode + name].Text),
                    Ranks = mode == FormulaMode.Advanced ? GetRanks(name) : null
                });
            }
        }

        /// <summary>
        /// Adds one Rank per TextBox in the panel, in the panel's Controls order, and skips other
        /// controls. SetParameter fills the boxes in the same order, so ranks round-trip by
        /// position. Example: boxes reading 1.5 and 3 yield ranks [1.5, 3].
        /// </summary>
        private List<Rank> GetRanks(string name)
        {
            var ranks = new List<Rank>();
            var panel = Controls["panel" + name];
            foreach (var control in panel.Controls)
            {
                var textBox = control as TextBox;
                if (textBox != null) ranks.Add(new Rank { Value = double.Parse(textBox.Text) });
            }
            return ranks;
        }

        private void SetParameter(FormulaParameter parameter, FormulaMode mode)
        {
            ((CheckBox)Controls["checkBox" + mode + parameter.Name]).Checked = true;
            SelectItemByValue(((ComboBox)Controls["comboBox" + mode + parameter.Name]),
                              parameter.OperationType);
            // Written with the current culture, which GetParameter reads it back with.
            Controls["textBox" + mode + parameter.Name].Text =
                parameter.Coefficient.ToString();
            // Rank i goes to the i-th TextBox of the panel, so Ranks must hold at least as many
            // entries as the panel has text boxes, or the index throws; any extra ranks are
            // ignored.
            if (mode == FormulaMode.Advanced)
            {
                var i = 0;
                var panel = Controls["panel" + parameter.Name];
                foreach (var control in panel.Controls)
                {
                    var textBox = control as TextBox;
                    if (textBox != null)
                    {
                        textBox.Text = parameter.Ranks[i].Value.ToString();
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// The two handlers keep the radio buttons opposite each other and run the same steps for
        /// the resulting state, so the same controls end up visible and sized whichever handler
        /// fires first.
        /// </summary>
        private void rbStandard_CheckedChanged(object sender, EventArgs e)
        {
            rbAdvance.Checked = !rbStandart.Checked;
            if (rbAdvance.Checked)
            {
                ChangeVisibility(FormulaMode.Standard, false);
                ChangeVisibility(FormulaMode.Advanced, true);
                ResizeForm(FormulaMode.Advanced);
            }
            else
            {
                ChangeVisibility(FormulaMode.Standard, true);
                ChangeVisibility(FormulaMode.Advanced, false);
                ResizeForm(FormulaMode.Standard);
            }

            // After a mode switch, HideAllPanels is called on all of the form's controls, as the
            // form's mouse click handler also does.
            ConsensusControlsHelper.HideAllPanels(Controls);
        }

        private void rbAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            rbStandart.Checked = !rbAdvance.Checked;
            if (rbAdvance.Checked)
            {
                ChangeVisibility(FormulaMode.Standard, false);
                ChangeVisibility(FormulaMode.Advanced, true);
                ResizeForm(FormulaMode.Advanced);
            }
            else
            {
                ChangeVisibility(FormulaMode.Standard, true);
                ChangeVisibility(FormulaMode.Advanced, false);
                ResizeForm(FormulaMode.Standard);
            }

            ConsensusControlsHelper.HideAllPanels(Controls);
        }

        /// <summary>
        /// Raised for clicks on the form's own surface, not on its child controls.
        /// </summary>
        private void FormulaView_MouseClick(object sender, MouseEventArgs e)
        {
            ConsensusControlsHelper.HideAllPanels(Controls);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button positions and form size set here are replaced by ResizeForm once BindData
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.rbStandart = new System.Windows.Forms.RadioButton();
            this.rbAdvance = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(301, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(161, 210);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // rbStandart
            // 
            this.rbStandart.AutoSize = true;
            this.rbStandart.Checked = true;
            this.rbStandart.Location = new System.Drawing.Point(12, 12);
            this.rbStandart.Name = "rbStandart";
            this.rbStandart.Size = new System.Drawing.Size(68, 17);
            this.rbStandart.TabIndex = 2;
            this.rbStandart.TabStop = true;
            this.rbStandart.Text = "Standard";
            this.rbStandart.UseVisualStyleBackColor = true;
            this.rbStandart.CheckedChanged += new System.EventHandler(this.rbStandard_CheckedChanged);
            // 
            // rbAdvance
            // 
            this.rbAdvance.AutoSize = true;
            this.rbAdvance.Location = new System.Drawing.Point(86, 12);
            this.rbAdvance.Name = "rbAdvance";
            this.rbAdvance.Size = new System.Drawing.Size(74, 17);
            this.rbAdvance.TabIndex = 3;
            this.rbAdvance.Text = "Advanced";
            this.rbAdvance.UseVisualStyleBackColor = true;
            this.rbAdvance.CheckedChanged += new System.EventHandler(this.rbAdvanced_CheckedChanged);
            // 
            // FormulaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 239);
            this.Controls.Add(this.rbAdvance);
            this.Controls.Add(this.rbStandart);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormulaView";
            this.Text = "Formula";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FormulaView_MouseClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
