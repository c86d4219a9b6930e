/*
 * Wraps MessageBox.Show in one static method that passes text, caption, buttons and icon through
 * and returns the chosen result.
 */
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// The program's message box.
    /// </summary>
    public static class AppMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
