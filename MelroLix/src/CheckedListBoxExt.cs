/*
 * Checks or unchecks every item of a CheckedListBox by calling SetItemChecked for each index.
 */
using System.Windows.Forms;

namespace MelroLix
{
    public static class CheckedListBoxExt
    {
        public static void CheckAll(CheckedListBox listBox, bool check)
        {
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                listBox.SetItemChecked(i, check);
            }
        }
    }
}
