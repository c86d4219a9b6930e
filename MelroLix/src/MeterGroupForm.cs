/*
 * Lists the meter groups (demand points) whose name holds the search word, through MeterGroupViewModel.
 * The bar under the list edits the selected group's building, name and description: New adds a group
 * from it, Save writes it onto the selected group keeping its meters, Members picks the group's meters
 * in MeterGroupMapEditForm, Delete retires the selected group. Each outcome goes to the alarm manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    public partial class MeterGroupForm : Form
    {
        private MeterGroupViewModel _viewModel;

        public MeterGroupForm()
        {
            InitializeComponent();
            // Turned off so the grid shows only the columns already defined on it, not one column
            // for every property of MeterGroup.
            ItemTable.AutoGenerateColumns = false;
            // Copies the current row into the edit bar each time the selection moves, so the bar
            // always starts from the selected group.
            ItemTable.SelectionChanged += ItemTable_SelectionChanged;
            Buildings.DataSource = Core.GetBuildings(true);
        }

        /// <summary>
        /// The list is first filled when the form is shown rather than in the constructor; the
        /// search box is still empty then, so every group is listed.
        /// </summary>
        private void MeterGroupForm_Shown(object sender, EventArgs e)
        {
            Searching();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// Null when no row is current, for example in an empty list; every button handler except
        /// New returns early on null.
        /// </summary>
        private MeterGroup SelectedGroup => ItemTable.CurrentRow?.DataBoundItem as MeterGroup;

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // On null the bar keeps its last values, so after a search that finds nothing, New
            // reuses the text left over from the previous selection.
            var group = SelectedGroup;
            if (group == null)
                return;

            Buildings.SelectedValue = group.BuildingId;
            GroupName.Text = group.MeterGroupName;
            Description.Text = group.Description;
        }

        private void CreateNew_Click(object sender, EventArgs e)
        {
            if (!CheckInputs(out Guid buildingId))
                return;

            // Built only from the bar, selected row or not; names and descriptions are trimmed, so
            // "  Lobby " is stored as "Lobby", and a new group always starts enabled.
            var group = new MeterGroup { BuildingId = buildingId, MeterGroupName = GroupName.Text.Trim(), Description = Description.Text.Trim(), Enabled = true };
            Report(_viewModel.Add(group), Translation.ItemRegisteredMessage, group.MeterGroupName, Translation.Registration);
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // The bound object is changed in place before Edit runs; Report then reloads the list,
            // so a failed edit does not stay on screen.
            var group = SelectedGroup;
            if (group == null || !CheckInputs(out Guid buildingId))
                return;

            group.BuildingId = buildingId;
            group.MeterGroupName = GroupName.Text.Trim();
            group.Description = Description.Text.Trim();
            // Passes the group's present meter ids read from the database, so saving the bar
            // leaves the group's membership as it was.
            Report(_viewModel.Edit(group, GetMeters(group.MeterGroupId)), Translation.ItemEditedMessage, group.MeterGroupName, Translation.Edit);
        }

        private void Members_Click(object sender, EventArgs e)
        {
            var group = SelectedGroup;
            if (group == null)
                return;

            // Hands over the group as it was last loaded, so changes typed into the bar but not
            // saved are not included in this edit.
            using (var form = new MeterGroupMapEditForm(group, GetMeters(group.MeterGroupId)))
            {
                // Cancel or a null result leaves membership alone and skips both the report and
                // the refresh.
                if (form.ShowDialog() == DialogResult.OK && form.MappedMeters != null)
                    Report(_viewModel.Edit(group, form.MappedMeters), Translation.ItemEditedMessage, group.MeterGroupName, Translation.Edit);
            }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            var group = SelectedGroup;
            if (group == null)
                return;

            // Answering No removes nothing and leaves the list as it is.
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                Report(_viewModel.Remove(group), Translation.ItemDeletedMessage, group.MeterGroupName, Translation.Delete);
        }

        private bool CheckInputs(out Guid buildingId)
        {
            // Any value that is not a Guid, such as no selection, becomes Guid.Empty and fails the
            // check; the description may be left empty.
            buildingId = Buildings.SelectedValue is Guid id ? id : Guid.Empty;
            if (buildingId == Guid.Empty || string.IsNullOrWhiteSpace(GroupName.Text))
            {
                AppMessageBox.Show(Translation.Required, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                GroupName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens and disposes its own context on every call; a group with no map rows gives an
        /// empty list, not null.
        /// </summary>
        private static List<Guid> GetMeters(Guid meterGroupId)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
                return db.MeterGroupMap.Where(w => w.MeterGroupId == meterGroupId).Select(s => s.MeterId).ToList();
        }

        private void Report(ActionResult result, string message, string name, string caption)
        {
            // Success logs the message with the quoted name, e.g. "... 'Lobby'"; failure logs the
            // view model's message as a warning and also shows it in an error box.
            if (result.State == ActionState.Success)
            {
                Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"{message} '{name}'");
            }
            else
            {
                Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, result.Message);
                AppMessageBox.Show(result.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs on both outcomes, so the grid is always reloaded from a new view model.
            Searching();
        }

        private void Searching()
        {
            // Each search builds a new view model from the trimmed search word, replacing the one
            // the handlers above will use next.
            _viewModel = new MeterGroupViewModel(SearchWord.Text.Trim());
            ItemTable.DataSource = _viewModel.MeterGroups;
        }
    }
}
