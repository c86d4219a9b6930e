/*
 * Turns the protected DoubleBuffered property of a ListView or DataGridView on or off through
 * reflection, since outside code cannot set it directly.
 */
using System.Reflection;
using System.Windows.Forms;

namespace MelroLix.Extensions
{
    public static class ControlExt
    {
        public static void DoubleBuffered(this ListView listView, bool enabled)
        {
            // The property is looked up on the control's runtime type and set with no index
            // arguments.
            listView.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listView, enabled, null);
        }

        public static void DoubleBuffered(this DataGridView dataGridView, bool enabled)
        {
            dataGridView.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dataGridView, enabled, null);
        }
    }
}
