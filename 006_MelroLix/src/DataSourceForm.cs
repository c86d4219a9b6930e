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
        private System.ComponentModel.IContainer components;
        private ImageList NodeImageList;
        private StatusStrip BottomStatusStrip;
        private ToolStripStatusLabel StatusText;
        private ToolStripStatusLabel ResultText;
        private SplitContainer splitContainer1;
        private TreeView DataSourceTree;
        private DataGridView DataSourceView;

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
