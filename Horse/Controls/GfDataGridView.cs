/*
 * Saves and restores a grid's column layout (position, visibility, width) under the grid's Name in
 * the shared MainSettingsManager settings, and re-sorts the grid from the sort column stored in
 * that same entry. On control creation SetColumnOrder either applies the saved entry or, when none
 * exists yet, snapshots the current layout through SaveColumnOrder with "TN" ascending as the
 * default sort. Sort reads the entry separately and needs DataSource to be an IBindingList. Any
 * change is written back to disk at once through SaveData.
 */
using HorseRacing.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using HorseRacing.Common.Helpers;
using System.Data;
using System.Globalization;

namespace Horse.Controls
{
    [ToolboxBitmap(typeof(DataGridView))]
    public class GfDataGridView : DataGridView
    {
        /// <summary>
        /// Matches header text case-insensitively under the invariant culture and returns the first
        /// matching column, or null if no header matches.
        /// </summary>
        private DataGridViewColumn FindColumn(string text)
        {
            foreach (DataGridViewColumn col in Columns)
            {
                if (string.Compare(text, col.HeaderText, true, CultureInfo.InvariantCulture) == 0)
                {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// sets the column order
        /// </summary>
        public void SetColumnOrder(string defaultSortColumn = "TN", bool ignoreColumnWidth = false)
        {
            // Nothing is saved for this grid's Name yet, so the current layout becomes the stored
            // one. SaveColumnOrder stores nothing unless AllowUserToOrderColumns is true, so
            // without it this branch runs again on every call.
            if (MainSettingsManager.Instance.Data.ColumnOrder == null || !MainSettingsManager.Instance.Data.ColumnOrder.ContainsKey(Name))
            {
                SaveColumnOrder(defaultSortColumn, FormOrder.Ascending);
            }
            else
            {
                var sortInfo = MainSettingsManager.Instance.Data.ColumnOrder[Name];

                if (sortInfo != null)
                {
                    // Items are applied from the lowest DisplayIndex upward, so each column is
                    // placed after the columns that come before it.
                    var columnItems = sortInfo.ColumnOrderItems.OrderBy(i => i.DisplayIndex);

                    foreach (var item in columnItems)
                    {
                        // ColumnIndex is the column's position as recorded by SaveColumnOrder, so
                        // the grid needs the same columns in the same order as when it was saved.
                        // Columns whose header starts with "CNS" keep their current visibility and
                        // ignore the saved flag.
                        if (!Columns[item.ColumnIndex].HeaderText.StartsWith("CNS")) Columns[item.ColumnIndex].Visible = item.Visible;

                        // With ignoreColumnWidth set, only visibility is restored: width and
                        // display order both stay as they are.
                        if (!ignoreColumnWidth)
                        {
                            Columns[item.ColumnIndex].Width = item.Width;
                            Columns[item.ColumnIndex].DisplayIndex = item.DisplayIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sorts the view using the data saved in the column order for the view
        /// </summary>
        public void Sort()
        {
            // DataSource must be an IBindingList. A null or empty source, or a grid with no saved
            // entry, leaves the grid unsorted.
            if (DataSource == null || ((IBindingList)DataSource).Count == 0) return;

            SortInfo sortInfo = null;
            // When the settings hold no dictionary at all, the null-conditional skips the lookup
            // and sortInfo stays null.
            MainSettingsManager.Instance.Data.ColumnOrder?.TryGetValue(Name, out sortInfo);

            if (sortInfo != null)
            {
                // A non-empty TempSortColumn takes priority over the stored SortColumn. Any
                // direction other than Ascending maps to Descending.
                if (!string.IsNullOrEmpty(sortInfo.TempSortColumn))
                {
                    var column = FindColumn(sortInfo.TempSortColumn);

                    // If no column header matches the stored name, the grid is left unsorted.
                    if (column != null) Sort(column, sortInfo.TempSortDirection == FormOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                }
                else
                {
                    var column = FindColumn(sortInfo.SortColumn);

                    if (column != null) Sort(column, sortInfo.SortDirection == FormOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                }
            }
        }

        private void SaveColumnOrder(string defaultSortColumn, FormOrder sortDirection)
        {
            if (AllowUserToOrderColumns)
            {
                var columnItems = new List<ColumnOrderItem>();
                var cols = Columns;

                for (int i = 0; i < cols.Count; i++)
                {
                    // Each entry records the column's position in Columns together with its
                    // current DisplayIndex, visibility, width and header text.
                    columnItems.Add(new ColumnOrderItem()
                    {
                        ColumnIndex = i,
                        DisplayIndex = cols[i].DisplayIndex,
                        Visible = cols[i].Visible,
                        Width = cols[i].Width,
                        Name = cols[i].HeaderText
                    });
                }

                if (MainSettingsManager.Instance.Data.ColumnOrder == null)
                {
                    MainSettingsManager.Instance.Data.ColumnOrder = new SerializableDictionary<string, SortInfo>();
                }

                // An existing entry keeps its sort column and direction; only its column items are
                // replaced below.
                if (!MainSettingsManager.Instance.Data.ColumnOrder.ContainsKey(Name))
                {
                    MainSettingsManager.Instance.Data.ColumnOrder[Name] = new SortInfo
                    {
                        SortColumn = defaultSortColumn,
                        SortDirection = sortDirection
                    };
                }

                MainSettingsManager.Instance.Data.ColumnOrder[Name].ColumnOrderItems = columnItems;
                MainSettingsManager.Instance.SaveData();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Runs with the default arguments: "TN" as the initial sort column, and widths and
            // positions restored.
            SetColumnOrder();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
