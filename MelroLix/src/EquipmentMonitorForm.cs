/*
 * Shows the equipment of the selected building in a read-only grid and refreshes each item's
 * running state on a background loop while the form is open. Load binds buildings and then
 * equipment, Shown starts polling and FormClosing stops it, while the search button stops, rebinds
 * and restarts. The shared BindingList is refilled on the UI thread only while no loop runs, and
 * the loop then rewrites each item's Running in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class EquipmentMonitorForm : Form
    {
        /// <summary>
        /// Task and cancellation source of the current poll loop; Start replaces both and StopAsync
        /// clears them, so they are null while nothing runs.
        /// </summary>
        Task _UpdateTask = null;
        CancellationTokenSource _UpdateCancelToken = null;
        BindingList<EquipmentValue> _EquipmentValues = null;


        public EquipmentMonitorForm()
        {
            this.InitializeComponent();
            this.InitializeDataGridView();
            this._EquipmentValues = new BindingList<EquipmentValue>();
        }


        private void EquipmentMonitorForm_Load(object sender, EventArgs e)
        {
            // Equipment depends on the building selected here, so buildings must bind first.
            this.BindingBuildings();
            this.BindingEquipments();
        }
        private void EquipmentMonitorForm_Shown(object sender, EventArgs e)
        {
            this.Start();
        }
        private void EquipmentMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Stop();
        }
        private void Buildings_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            // Starting from the current width means the list only widens; names measuring 180 and
            // 230 pixels with more items than MaxDropDownItems and a 17-pixel scrollbar give 247,
            // replacing a width of 200.
            int maxWidth = combo.DropDownWidth;
            using (Graphics g = combo.ComboBox.CreateGraphics())
            {
            Font font = combo.Font;
            int scrollbarSize = combo.Items.Count > combo.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

            // Every item is expected to be a Building, since the foreach cast throws on any other
            // type.
            foreach (Building b in combo.Items)
            {
                int width = (int)g.MeasureString(b.BuildingName, font).Width + scrollbarSize;

                if (maxWidth < width)
                {
                    maxWidth = width;
                }
            }
            }

            combo.DropDownWidth = maxWidth;
        }
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox combo = sender as ToolStripComboBox;

            using (Graphics g = combo.ComboBox.CreateGraphics())
            {
            Font font = combo.Font;

            Building building = combo.SelectedItem as Building;
            if (building != null)
            {
                // Adds the scrollbar width and 20 pixels to the measured name, so a 150-pixel name
                // with a 17-pixel scrollbar gives 187; with no selection the width stays.
                combo.Width = (int)g.MeasureString(building.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
            }
        }
        private async void Search_Click(object sender, EventArgs e)
        {
            // Polling must end before the shared list is cleared and refilled, because the loop
            // indexes it from another thread.
            await this.StopAsync();
            // The page may have closed while the old update was ending.
            if (this.IsDisposed) return;
            this.BindingEquipments();
            this.Start();
        }


        private void InitializeDataGridView()
        {
            // Keeps the grid to the designer columns, which bind to Name, ConnectedDataPoint and
            // StatusText by property name.
            this.EquipmentGridView.AutoGenerateColumns = false; 
            this.EquipmentGridView.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
        }
        private void BindingBuildings()
        {
            /// Initialize buildings.
            this.Buildings.ComboBox.DataSource = Core.GetBuildings(true);
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";

            /// Set default.
            if (Program.SettingsManager.Settings.BuildingId != Guid.Empty)
            {
                this.Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
            }
        }
        private void BindingEquipments()
        {
            // Rows from the previous building are dropped first, so with no building selected the
            // grid ends up empty.
            this._EquipmentValues.Clear();

            Building building = this.Buildings.SelectedItem as Building;
            if (building != null)
            {
                Core.GetEquipments(building.BuildingId, true).ForEach(item =>
                {
                    this._EquipmentValues.Add(new EquipmentValue
                    {
                        MeterId = item.EquipmentId,
                        Name = item.EquipmentName,
                        ConnectedDataPoint = Program.SettingsManager.GetConnectedNode(item.EquipmentId),
                        Running = item.Running
                    });
                });
            }

            this.EquipmentGridView.DataSource = this._EquipmentValues;
        }
        private void UpdateEquipments()
        {
            for (int i = 0; i < this._EquipmentValues.Count; i++)
            {
                // Checked before each query, so a stop takes effect after at most one pending Core
                // call.
                if (this._UpdateCancelToken.IsCancellationRequested)
                {
                    break;
                }

                Equipment equipment = Core.GetEquipment(this._EquipmentValues[i].MeterId, true);
                // Equipment Core no longer returns keeps its last running state.
                if (equipment != null)
                {
                    this._EquipmentValues[i].Running = equipment.Running;
                }
            }
        }


        private void Start()
        {
            // A fresh source per run; the token is copied to a local so the lambda keeps this
            // run's token after the field changes.
            this._UpdateCancelToken = new CancellationTokenSource();

            try
            {
                CancellationToken token = this._UpdateCancelToken.Token;
                this._UpdateTask = Task.Run(() => this.UpdateAsync(token), token);
            }
            catch (Exception exception)
            {
                Program.AlarmManager.Report
                    (this, AlarmSource.Application, AlarmLevel.Error, exception.Message);
            }
        }
        private void Stop()
        {
            // Not awaited, so closing goes on while the loop winds down.
            this.StopAsync();
        }
        private async Task StopAsync()
        {
            if (this._UpdateCancelToken != null)
            {
                // Snapshots the pair so the finally block clears the fields only if no later Start
                // has replaced them meanwhile.
                CancellationTokenSource tokenSource = this._UpdateCancelToken;
                Task task = this._UpdateTask;

                try
                {
                    tokenSource.Cancel();
                    // A cancelled Task.Delay surfaces here as OperationCanceledException and
                    // counts as a normal stop.
                    if (task != null) await task;
                }
                catch (OperationCanceledException)
                {
                    // Do nothing.
                }
                catch (Exception exception)
                {
                    Program.AlarmManager.Report
                        (this, AlarmSource.Application, AlarmLevel.Error, exception.Message);
                }
                finally
                {
                    tokenSource.Dispose();
                    if (this._UpdateCancelToken == tokenSource) this._UpdateCancelToken = null;

                    task?.Dispose();
                    if (this._UpdateTask == task) this._UpdateTask = null;
                }
            }
        }
        private async Task UpdateAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                this.UpdateEquipments();

                // Waits a second between passes and throws once the token is cancelled, ending the
                // task without waiting out the delay.
                await Task.Delay(1000, token);
            }
        }
    }
}
