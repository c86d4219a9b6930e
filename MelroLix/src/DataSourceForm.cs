/*
 * Holds a window's controls, a tree beside a data grid in a split container over a two-label
 * status strip, and fills the tree on load.
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class DataSourceForm : Form
    {
        public DataSourceForm()
        {
            InitializeComponent();
        }

        private void DataSourceForm_Load(object sender, EventArgs e)
        {
            // Runs after the constructor's InitializeComponent, so the controls already exist.
            InitializeNodes();
        }
    }
}
