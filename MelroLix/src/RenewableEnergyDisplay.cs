/*
 * Shows or hides the labels of a renewable source that the site may not have, so that a missing
 * source is not read as zero.
 */
using System.Windows.Forms;

namespace MelroLix
{
    public static class RenewableEnergyDisplay
    {
        public static void SetVisible(bool visible, params Control[] controls)
        {
            foreach (Control control in controls)
            {
                control.Visible = visible;
            }
        }

        /// <summary>
        /// One flag per row of the table: the controls of a row whose flag is false are hidden.
        /// </summary>
        public static void ConfigureRows(TableLayoutPanel table, params bool[] rows)
        {
            table.SuspendLayout();
            foreach (Control control in table.Controls)
            {
                int row = table.GetRow(control);
                if (row >= 0 && row < rows.Length)
                {
                    control.Visible = rows[row];
                }
            }
            table.ResumeLayout();
        }
    }
}
