/*
 * Extension methods that check the tick state of a grid's column named DeleteColumn, used to drive
 * the header checkbox and the Delete button.
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public static class DataGridViewExt
    {
        /// <summary>
        /// Returns false when the grid has no data source or no rows, or when the BindingSource
        /// count differs from the row count. Otherwise it ANDs the ticks of all rows, so a single
        /// unticked row makes it false. The DataSource must be a BindingSource or the cast throws.
        /// </summary>
        public static bool IsAllSelected(this DataGridView dataGridView)
        {
            bool result = false;
            if (dataGridView.DataSource != null)
            {
                BindingSource source = (BindingSource)dataGridView.DataSource;
                if (dataGridView.Rows.Count > 0 && source.Count == dataGridView.Rows.Count)
                {
                    result = Convert.ToBoolean(dataGridView.Rows[0].Cells["DeleteColumn"].EditedFormattedValue);
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        result &= Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false for an empty grid; otherwise ORs every row's tick, so one ticked row makes
        /// it true. Reading EditedFormattedValue counts ticks that are not yet committed.
        /// </summary>
        public static bool IsAnySelected(this DataGridView dataGridView)
        {
            bool result = false;
            if (dataGridView.Rows.Count > 0)
            {
                result = Convert.ToBoolean(dataGridView.Rows[0].Cells["DeleteColumn"].EditedFormattedValue);
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    result |= Convert.ToBoolean(row.Cells["DeleteColumn"].EditedFormattedValue);
                }
            }
            return result;
        }
    }
}
