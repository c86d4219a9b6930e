/*
 * Asks for one fixed number, the value of a constant node on the data-link canvas. The constructor
 * takes the present value (0 for a new node); OK hands the typed value back in DecimalValue.
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class DecimalValueEditForm : Form
    {
        /// <summary>
        /// The value shown when the dialog opens, and the typed one after OK.
        /// </summary>
        public double DecimalValue { get; set; }

        public DecimalValueEditForm(double value = 0)
        {
            InitializeComponent();

            DecimalValue = value;
            Value.Value = Math.Max(Value.Minimum, Math.Min(Value.Maximum, (decimal)value));
        }

        private void OK_Click(object sender, EventArgs e)
        {
            DecimalValue = (double)Value.Value;
        }
    }
}
