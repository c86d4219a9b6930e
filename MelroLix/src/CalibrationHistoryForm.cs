/*
 * Lists calibration histories filtered by the search box, and runs create, edit and delete through
 * dialogs and a view model, reporting each outcome to the alarm manager. Every search builds a new
 * view model from the search text and rebinds the grid, so _viewModel stays null until the first
 * search on Shown and must exist before any add, edit or remove. The first grid column is a
 * checkbox that marks rows for deletion, and it is kept in step with the header box and the Delete
 * button. After each change the list is searched again.
 */
using MelroLix.ViewModels;
using System;
using System.Data.Entity.Validation;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
  public partial class CalibrationHistoryForm : Form
  {
    /// <summary>
    /// Select-all box placed over the header of column 0; it is created in InitializeDataGridView,
    /// so handlers that touch it rely on the constructor having run.
    /// </summary>
    CheckBox HeaderCheckBox;
    /// <summary>
    /// Replaced on every search; holds the records the grid is bound to.
    /// </summary>
    CalibrationHistoryViewModel _viewModel;

    public CalibrationHistoryForm() {
      InitializeComponent();
      InitializeDataGridView();
    }

    private void CalibrationHistoryForm_Shown(object sender, EventArgs e) {
      Searching();
    }

    //// Select, Unselect All.
    private void ItemTable_SelectionChanged(object sender, EventArgs e) {
      // Column 0 follows row selection here, so selecting rows also marks them for deletion and
      // clears the marks on unselected rows.
      foreach (DataGridViewRow row in ItemTable.Rows) {
        row.Cells[0].Value = row.Selected;
      }
      HeaderCheckBox.Checked = ItemTable.IsAllSelected();
      Delete.Enabled = ItemTable.IsAnySelected();
    }

    /// <summary>
    /// Runs after a cell's content is clicked, so the header box and Delete button are recomputed
    /// from the new marks.
    /// </summary>
    private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      HeaderCheckBox.Checked = ItemTable.IsAllSelected();
      Delete.Enabled = ItemTable.IsAnySelected();
    }

    private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
      if (e.RowIndex >= 0) { // not header
        // The bound item is the record shown in the row, or null if it is not a
        // CalibrationHistory.
        var dataRow = ItemTable.Rows[e.RowIndex].DataBoundItem as CalibrationHistory;
        Editing(dataRow);
      }
    }

    private void HeaderCheckBox_Click(object sender, EventArgs e) {
      // Commits any checkbox edit in progress so the pending cell value does not replace what the
      // loop writes.
      ItemTable.EndEdit();
      foreach (DataGridViewRow row in ItemTable.Rows) {
        (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
      }
      // Delete is enabled exactly when every row was just marked.
      Delete.Enabled = HeaderCheckBox.Checked;
    }

    private void CreateNew_Click(object sender, EventArgs e) {
      Creating();
    }

    private void Delete_Click(object sender, EventArgs e) {
      Deleting();
    }

    private void Search_Click(object sender, EventArgs e) {
      Searching();
    }

    private void SearchWord_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) { // Enter
        Searching();
      }
    }

    /// <summary>
    /// Handles a save requested from the create dialog while it stays open; a null item means there
    /// is nothing to save. Success or failure is reported and the list refreshed, as with a normal
    /// OK.
    /// </summary>
    private void CalibrationEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e) {
      if (e.Item != null) {
        var newContract = (CalibrationHistory)e.Item;
        var result = _viewModel.Add(newContract);
        AlarmLevel level;
        AlarmSource source;
        string msg;
        if (result.State == ActionState.Success) {
          source = AlarmSource.InputDataModify;
          level = AlarmLevel.Information;
          msg = $"{Translation.ItemRegisteredMessage} '{newContract.MeterName}'";
        } else {
          source = AlarmSource.InputDataWarning;
          level = AlarmLevel.Warning;
          msg = result.Message;
          AppMessageBox.Show(result.Message, 
            Translation.Registration, 
            MessageBoxButtons.OK, 
            MessageBoxIcon.Error);
        }
        Program.AlarmManager.Report(this, source, level, msg);
        Searching();
      }
    }

    private void InitializeDataGridView() {
      //// Create a Select/Unselect All CheckBox.
      Point p = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
      HeaderCheckBox = new CheckBox();
      HeaderCheckBox.Location = new Point(p.X + 12, p.Y + 12);
      HeaderCheckBox.BackColor = Color.White;
      HeaderCheckBox.Size = new Size(16, 16);
      HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
      ItemTable.Controls.Add(HeaderCheckBox);

      ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
      ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
      ItemTable.AutoGenerateColumns = false;
      ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
      ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
    }
    private int GetCheckedCount() {
      int count = 0;
      foreach (DataGridViewRow row in ItemTable.Rows) {
        // EditedFormattedValue includes a checkbox change not yet committed, so a just-clicked
        // mark counts.
        if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue)) {
          count++;
        }
      }
      return count;
    }

    #region CRUD

    private void Creating() {
      var form = new CalibrationEditForm(null);
      // Lets the dialog save entries before it closes; the handler is detached once the dialog
      // returns.
      form.RaiseContinueEvent += CalibrationEditForm_RaiseContinueEvent;
      if (form.ShowDialog() == DialogResult.OK) {
        AlarmLevel level;
        AlarmSource source;
        string msg;
        var result = _viewModel.Add(form.CalibrationHistory);
        if (result.State == ActionState.Success) {
          source = AlarmSource.InputDataModify;
          level = AlarmLevel.Information;
          msg = $"{Translation.ItemRegisteredMessage} '{form.CalibrationHistory.MeterName}'";
        } else {
          source = AlarmSource.InputDataWarning;
          level = AlarmLevel.Warning;
          msg = result.Message;
          AppMessageBox.Show(result.Message,
            Translation.Registration,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
          // On failure a new, empty create dialog opens before this call reports the warning and
          // refreshes.
          Creating();
        }
        Program.AlarmManager.Report(this, source, level, msg);
        Searching();
      }
      form.RaiseContinueEvent -= CalibrationEditForm_RaiseContinueEvent;
      form.Dispose();
    }

    private void Editing(CalibrationHistory history) {
      var form = new CalibrationEditForm(history);
      if (form.ShowDialog() == DialogResult.OK) {
        AlarmLevel level;
        AlarmSource source;
        string msg;
        var result = _viewModel.Edit(form.CalibrationHistory);
        if (result.State == ActionState.Success) {
          source = AlarmSource.InputDataModify;
          level = AlarmLevel.Information;
          msg = $"{Translation.ItemEditedMessage} '{form.CalibrationHistory.MeterName}'";
        } else {
          source = AlarmSource.InputDataWarning;
          level = AlarmLevel.Warning;
          msg = result.Message;
          AppMessageBox.Show(result.Message,
            Translation.Edit,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
          // On failure the edit dialog reopens with the values just entered so they can be
          // corrected; its outcome is handled before this call reports the warning.
          Editing(form.CalibrationHistory);
        }
        Program.AlarmManager.Report(this, source, level, msg);
        Searching();
      }
      form.Dispose();
    }

    private void Deleting() {
      var deleteCount = GetCheckedCount();
      if (deleteCount == 0) {
        return;
      }

      var result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage,
                  Translation.Delete,
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Warning);
      // Rows are removed one at a time by id; a failure is shown and reported, but the remaining
      // marked rows are still tried.
      if (result == DialogResult.Yes) {
        foreach (DataGridViewRow row in ItemTable.Rows) {
          if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue)) {
            var item = (CalibrationHistory)row.DataBoundItem;
            if (item != null) {
              var deleteResult = _viewModel.Remove(item.CalibrationId);
              AlarmLevel level;
              AlarmSource source;
              string msg;
              if (deleteResult.State == ActionState.Success) {
                source = AlarmSource.InputDataModify;
                level = AlarmLevel.Information;
                msg = $"{Translation.ItemDeletedMessage} '{item.MeterName}' : '{item.CalibrationDate}'";
              } else {
                source = AlarmSource.InputDataWarning;
                level = AlarmLevel.Warning;
                msg = deleteResult.Message;
                AppMessageBox.Show(deleteResult.Message,
                  Translation.Delete,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
              }
              Program.AlarmManager.Report(this, source, level, msg);
            }
          }
        }
        // One refresh runs after all removals rather than one per row.
        Searching();
      }
    }

    private void Searching() {
      // The search word is passed as typed, even when empty; what it matches is decided by the
      // view model.
      _viewModel = new CalibrationHistoryViewModel(SearchWord.Text);
      HistoryBindingSource.DataSource = _viewModel.CalibrationHistories;
      // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
      ItemTable.DataSource = null;
      ItemTable.DataSource = HistoryBindingSource;
      // Count is read after rebinding, so 12 matches show "12" followed by the entries label.
      SearchResults.Text = $"{HistoryBindingSource.Count} {Translation.Entries}";
    }
    #endregion
  }
}
