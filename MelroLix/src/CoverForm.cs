/*
 * The empty page MainForm shows while the program's database does not exist yet, so the window has
 * a child until the database is created from the settings.
 */
using System.Windows.Forms;

namespace MelroLix
{
    public partial class CoverForm : Form
    {
        public CoverForm()
        {
            InitializeComponent();
        }
    }
}
