using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessEntities.Formula;

namespace Horse
{
    /// <summary>
    /// Builds the parameter controls of FormulaView. Each parameter gets a CheckBox, a ComboBox of
    /// OperationType values and a coefficient TextBox, named prefix + mode + parameter name, for
    /// example "checkBoxAdvancedTN". Advanced mode also gives each parameter a button that shows
    /// its rank panel, named "panel" + parameter name without the mode, which holds one TextBox
    /// per rank of RankHelper.GetAdvancedList in that list's order.
    /// </summary>
    public static class ConsensusControlsHelper
    {
        private const int RowHeight = 27;
        private const int CheckBoxWidth = 65;
        private const int ComboBoxWidth = 50;
        private const int TextBoxWidth = 40;
        private const int ButtonWidth = 25;
        private const int Gap = 5;
        private const int StandardColumns = 2;
        private const int AdvancedColumns = 3;
        private const int PanelWidth = 160;
        private const int PanelHeight = 200;
        private const int RankRowHeight = 24;

        /// <summary>
        /// The parameters of both modes, in the order FormulaView reads them.
        /// </summary>
        private static readonly string[] StandardNames =
        {
            "TN", "LS3", "LS2", "LS1", "BP", "API", "WR", "PR", "RP", "BRR",
            "PRR", "SPR", "BSR", "PKR", "LSR", "ADR", "AWR", "CIS", "MPR", "HCR"
        };

        /// <summary>
        /// The parameters only advanced mode has.
        /// </summary>
        private static readonly string[] AdvancedNames =
        {
            "FIN", "T1", "T2", "T3", "S1", "S2", "S3", "MG1", "MG2", "MG3", "AGE",
            "ALL", "WOLW", "WBTW", "SEX", "BWK", "WGHT", "RB", "MET", "SAT", "FAV", "TAT"
        };

        /// <summary>
        /// Two columns of parameter rows starting at location.
        /// </summary>
        public static List<Control> GetStandardControls(Point location)
        {
            return GetControls(FormulaMode.Standard, StandardNames, StandardColumns, location);
        }

        /// <summary>
        /// Three columns of parameter rows starting at location, followed by the hidden rank
        /// panels. A panel opens below its parameter's row, moved up where it would pass the last
        /// row.
        /// </summary>
        public static List<Control> GetAdvancedControls(Point location)
        {
            var names = StandardNames.Concat(AdvancedNames).ToArray();
            var controls = GetControls(FormulaMode.Advanced, names, AdvancedColumns, location);
            var rows = (names.Length + AdvancedColumns - 1) / AdvancedColumns;
            var bottom = location.Y + rows * RowHeight;
            var panels = new List<Control>();

            for (var i = 0; i < names.Length; i++)
            {
                var left = location.X + (i / rows) * ColumnWidth(FormulaMode.Advanced);
                var top = location.Y + (i % rows) * RowHeight;

                var panel = GetRankPanel(names[i]);
                panel.Location = new Point(left, Math.Min(top + RowHeight, bottom - PanelHeight));
                panels.Add(panel);

                var button = new Button
                {
                    Name = "button" + FormulaMode.Advanced + names[i],
                    Text = "...",
                    Location = new Point(left + CheckBoxWidth + ComboBoxWidth + TextBoxWidth + 3 * Gap, top),
                    Size = new Size(ButtonWidth, 21),
                    UseVisualStyleBackColor = true
                };
                // A click opens this parameter's panel and closes any other; a second click closes
                // it.
                button.Click += (sender, e) =>
                {
                    var visible = !panel.Visible;
                    HideAllPanels(panel.Parent.Controls);
                    panel.Visible = visible;
                    if (visible) panel.BringToFront();
                };
                controls.Add(button);
            }

            controls.AddRange(panels);
            return controls;
        }

        /// <summary>
        /// Hides every rank panel in controls, that is every Panel whose name starts with "panel".
        /// </summary>
        public static void HideAllPanels(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is Panel && control.Name.StartsWith("panel")) control.Visible = false;
            }
        }

        private static int ColumnWidth(FormulaMode mode)
        {
            var width = CheckBoxWidth + ComboBoxWidth + TextBoxWidth + 3 * Gap;
            return mode == FormulaMode.Advanced ? width + ButtonWidth + 2 * Gap : width + Gap;
        }

        /// <summary>
        /// Lays the names out top to bottom, then left to right. Every parameter starts unchecked,
        /// with Add selected and a coefficient of 1.
        /// </summary>
        private static List<Control> GetControls(FormulaMode mode, string[] names, int columns, Point location)
        {
            var controls = new List<Control>();
            var rows = (names.Length + columns - 1) / columns;

            for (var i = 0; i < names.Length; i++)
            {
                var left = location.X + (i / rows) * ColumnWidth(mode);
                var top = location.Y + (i % rows) * RowHeight;

                controls.Add(new CheckBox
                {
                    Name = "checkBox" + mode + names[i],
                    Text = names[i],
                    Location = new Point(left, top + 2),
                    Size = new Size(CheckBoxWidth, 17)
                });

                var comboBox = new ComboBox
                {
                    Name = "comboBox" + mode + names[i],
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Location = new Point(left + CheckBoxWidth + Gap, top),
                    Size = new Size(ComboBoxWidth, 21)
                };
                // The items are the boxed enum values, which FormulaView casts back.
                foreach (OperationType operationType in Enum.GetValues(typeof(OperationType)))
                {
                    comboBox.Items.Add(operationType);
                }
                comboBox.SelectedIndex = 0;
                controls.Add(comboBox);

                controls.Add(new TextBox
                {
                    Name = "textBox" + mode + names[i],
                    Text = "1",
                    Location = new Point(left + CheckBoxWidth + ComboBoxWidth + 2 * Gap, top),
                    Size = new Size(TextBoxWidth, 20)
                });
            }

            return controls;
        }

        /// <summary>
        /// A label and a TextBox per rank, each TextBox starting at the rank's value of 0.
        /// </summary>
        private static Panel GetRankPanel(string name)
        {
            var panel = new Panel
            {
                Name = "panel" + name,
                AutoScroll = true,
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = SystemColors.Control,
                Size = new Size(PanelWidth, PanelHeight),
                Visible = false
            };

            var ranks = RankHelper.GetAdvancedList(name);
            for (var i = 0; i < ranks.Count; i++)
            {
                panel.Controls.Add(new Label
                {
                    Text = ranks[i].Name,
                    Location = new Point(Gap, i * RankRowHeight + 3 + Gap),
                    Size = new Size(70, 17)
                });
                panel.Controls.Add(new TextBox
                {
                    Text = ranks[i].Value.ToString(),
                    Location = new Point(70 + 2 * Gap, i * RankRowHeight + Gap),
                    Size = new Size(TextBoxWidth, 20)
                });
            }

            return panel;
        }
    }
}
