/*
 * Asks which building an import is for. The meter import of the power, gas and indoor-unit lists
 * applies BuildingId to every row it reads; OK is disabled when no building exists.
 */
using System;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class BuildingSelectForm : Form
    {
        /// <summary>
        /// The chosen building, set by OK.
        /// </summary>
        public Guid BuildingId { get; private set; }

        public BuildingSelectForm()
        {
            InitializeComponent();

            Buildings.DataSource = Core.GetBuildings(true);
            OK.Enabled = Buildings.Items.Count > 0;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            BuildingId = (Guid)Buildings.SelectedValue;
        }
    }
}
