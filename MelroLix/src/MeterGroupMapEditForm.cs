/*
 * A dialog that edits the list of meter ids for one meter group. The constructor fills the
 * NewMeters list with one item per incoming id, keeping the Guid in the item's Tag and the name
 * from Core.GetMeterName as its text. Checking a meter-type radio button loads that type's meters
 * for the group's building into the Meters combo box. Add copies the combo's selected id into the
 * list, and Remove deletes the selected rows. OK rebuilds MappedMeters from the list items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class MeterGroupMapEditForm : Form
    {
        private MeterGroup _MeterGroup;
        /// <summary>
        /// Stays null until OK_Click runs, so a caller that reads MappedMeters after Cancel gets
        /// null.
        /// </summary>
        private List<Guid> _MappedMeters;

        public List<Guid> MappedMeters { get { return _MappedMeters; } }

        /// <summary>
        /// Both arguments must be non-null, because group.MeterGroupName and mappedMeters.ForEach
        /// are read directly. Duplicate ids in mappedMeters are copied as they are; only
        /// AddMeter_Click rejects repeats.
        /// </summary>
        public MeterGroupMapEditForm(MeterGroup group, List<Guid> mappedMeters)
        {
            InitializeComponent();

            _MeterGroup = group;

            MeterGroupName.Text = group.MeterGroupName;

            mappedMeters.ForEach((id) =>
            {
                string name = Core.GetMeterName(id);

                NewMeters.Items.Add(new ListViewItem(name) { Tag = id });
            });
        }

        private void AddMeter_Click(object sender, EventArgs e)
        {
            // SelectedValue is null while the combo has no data source, either before any type is
            // chosen or after a handler clears it for a type with no meters.
            if (Meters.SelectedValue == null)
                return;

            // The cast assumes the bound id property (the ValueMember set by the radio handlers)
            // holds a Guid.
            Guid id = (Guid)Meters.SelectedValue;
            string name = Core.GetMeterName(id);

            // This scans every list item and compares the Guids in their Tags. Adding the same
            // meter twice shows the error message and leaves the list unchanged.
            foreach (ListViewItem item in NewMeters.Items)
            {
                if (id == (Guid)item.Tag)
                {
                    AppMessageBox.Show("이미 추가된 계측기입니다.", "추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            NewMeters.Items.Add(new ListViewItem(name) { Tag = id });
        }

        private void RemoveMeter_Click(object sender, EventArgs e)
        {
            // Rows are removed from the highest selected index down, because RemoveAt shifts later
            // items up. With rows 1 and 3 selected, removing 3 first leaves row 1 where it was.
            // Going upward would remove 1 and then take out the row that was 4.
            for (int index = NewMeters.SelectedIndices.Count - 1; index >= 0; index--)
            {
                int selected = NewMeters.SelectedIndices[index];

                NewMeters.Items.RemoveAt(selected);
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // A fresh list on every click keeps repeated OK presses from adding ids twice. The
            // order matches the order of the rows on screen.
            _MappedMeters = new List<Guid>();

            foreach (ListViewItem item in NewMeters.Items)
            {
                Guid id = (Guid)item.Tag;

                _MappedMeters.Add(id);
            }
        }

        private void PowerMeter_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button being cleared as well as on the one being set, so
            // only the newly checked type reloads the combo.
            if ((sender as RadioButton).Checked)
            {
                List<PowerMeter> meters = Core.GetPowerMeters(_MeterGroup.BuildingId, true);

                if(meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "PowerMeterId";
                    Meters.DisplayMember = "PowerMeterName";

                    AddMeter.Enabled = true;
                }
                else
                {
                    // With no meters of this type, the combo and Add are disabled and the data
                    // source is cleared. This makes SelectedValue null, so a stale meter of
                    // another type cannot be added.
                    AppMessageBox.Show("등록된 전력량계가 없습니다. 전력량계를 먼저 등록하거나 다른 계측기를 선택하세요.", Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Meters.Enabled = false;
                    AddMeter.Enabled = false;
                    Meters.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as PowerMeter_CheckedChanged and differs only in the fetch
        /// method and the bound property names. Keep the five type handlers in step when changing
        /// one of them.
        /// </summary>
        private void GasMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<GasMeter> meters = Core.GetGasMeters(_MeterGroup.BuildingId, true);

                if(meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "GasMeterId";
                    Meters.DisplayMember = "GasMeterName";

                    AddMeter.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("등록된 가스량계가 없습니다. 가스량계를 먼저 등록하거나 다른 계측기를 선택하세요.", Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Meters.Enabled = false;
                    AddMeter.Enabled = false;
                    Meters.DataSource = null;
                }
            }
        }

        private void Calorimeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<Calorimeter> meters = Core.GetCalorimeters(_MeterGroup.BuildingId, true);

                if(meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "CalorimeterId";
                    Meters.DisplayMember = "CalorimeterName";

                    AddMeter.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("등록된 열량계가 없습니다. 열량계를 먼저 등록하거나 다른 계측기를 선택하세요.", Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Meters.Enabled = false;
                    AddMeter.Enabled = false;
                    Meters.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Has the same structure as the other type handlers. Here ValueMember and DisplayMember
        /// must match the AirQualityMeter property names for the binding to resolve.
        /// </summary>
        private void AirQualityMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<AirQualityMeter> meters = Core.GetAirQualityMeters(_MeterGroup.BuildingId, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "AirQualityMeterId";
                    Meters.DisplayMember = "AirQualityMeterName";

                    AddMeter.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("등록된 공기질 측정기가 없습니다. 공기질 측정기를 먼저 등록하거나 다른 계측기를 선택하세요.", Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Meters.Enabled = false;
                    AddMeter.Enabled = false;
                    Meters.DataSource = null;
                }
            }
        }

        /// <summary>
        /// The water meter handler applies the same rules: it reloads only when checked, and it
        /// clears and disables the combo when the building has no water meters.
        /// </summary>
        private void WaterMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<WaterMeter> meters = Core.GetWaterMeters(_MeterGroup.BuildingId, true);

                if(meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "WaterMeterId";
                    Meters.DisplayMember = "WaterMeterName";

                    AddMeter.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("등록된 수도량계가 없습니다. 수도량계를 먼저 등록하거나 다른 계측기를 선택하세요.", Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Meters.Enabled = false;
                    AddMeter.Enabled = false;
                    Meters.DataSource = null;
                }
            }
        }
    }
}
