/*
 * Lists the buildings whose name holds the search word, through BuildingViewModel, and creates, edits
 * and deletes them. New and Edit open BuildingEditForm; each outcome is reported to the alarm manager,
 * a failure also in a message box, and the list is then searched again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;

namespace MelroLix
{
    public partial class BuildingForm : Form
    {
        /// <summary>
        /// Holds one BuildingViewModel in _viewModel, which each Searching call replaces before
        /// rebinding the grid to its Buildings. The first search runs on Shown, so the view model
        /// exists before any button handler uses it. Add, Edit and Remove go through it, and Report
        /// then searches again to rebuild it.
        /// </summary>
        private BuildingViewModel _viewModel;

        public BuildingForm()
        {
            InitializeComponent();
            // The columns are declared in the designer with DataPropertyName; without this,
            // binding would also add a column for every property of Building.
            ItemTable.AutoGenerateColumns = false;
        }

        private void BuildingForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void CreateNew_Click(object sender, EventArgs e)
        {
            var form = new BuildingEditForm(null);
            // The Add call is reached only after the dialog's own checks have passed, because a
            // refused input leaves the dialog open.
            if (form.ShowDialog() == DialogResult.OK)
                Report(_viewModel.Add(form.Building), Translation.ItemRegisteredMessage, form.Building.BuildingName, Translation.Registration);
            form.Dispose();
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty, so nothing opens.
            if (ItemTable.CurrentRow?.DataBoundItem is Building building)
                Editing(building);
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header.
            if (e.RowIndex >= 0)
                Editing(ItemTable.Rows[e.RowIndex].DataBoundItem as Building);
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            // Rows without a bound Building are dropped. An empty selection returns before the
            // confirmation is asked.
            var buildings = ItemTable.SelectedRows.Cast<DataGridViewRow>().Select(s => s.DataBoundItem as Building).Where(w => w != null).ToList();
            if (buildings.Count == 0)
                return;

            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Each Report reruns Searching, so every later Remove goes to a fresh view model.
                // The list was captured first, so rebinding does not change what gets deleted.
                foreach (var building in buildings)
                    Report(_viewModel.Remove(building.BuildingId), Translation.ItemDeletedMessage, building.BuildingName, Translation.Delete);
            }
        }

        private void Editing(Building building)
        {
            var form = new BuildingEditForm(building);
            if (form.ShowDialog() == DialogResult.OK)
                Report(_viewModel.Edit(form.Building), Translation.ItemEditedMessage, form.Building.BuildingName, Translation.Edit);
            form.Dispose();
        }

        private void Report(ActionResult result, string message, string name, string caption)
        {
            // Success logs the item name as information. Any other state logs the view model's
            // message as a warning and shows it.
            if (result.State == ActionState.Success)
            {
                Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"{message} '{name}'");
            }
            else
            {
                Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, result.Message);
                AppMessageBox.Show(result.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Searching();
        }

        private void Searching()
        {
            _viewModel = new BuildingViewModel(SearchWord.Text.Trim());
            ItemTable.DataSource = _viewModel.Buildings;
        }
    }
}
