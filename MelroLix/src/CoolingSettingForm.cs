/*
 * Lists cooling settings in a grid bound through ItemsBindingSource to a view model, and lets the
 * user add, edit or delete them. The first column holds checkboxes that follow row selection, and
 * an extra checkbox drawn over that column's header checks or clears every row at once. Creating
 * and editing open CoolingSettingEditForm modally and hand its result to the view model. Every
 * outcome is reported to Program.AlarmManager before the grid is reloaded. _viewModel is assigned
 * only by Searching, which first runs when the form is shown, so the action methods depend on that
 * having happened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelroLix.ViewModels;

// 시간대별 기기 제어 설정
namespace MelroLix
{
  public partial class CoolingSettingForm : Form
  {
    /// <summary>
    /// Not part of the designer layout: InitializeDataGridView creates it and adds it as a child of
    /// ItemTable, over the first column's header.
    /// </summary>
    private CheckBox HeaderCheckBox;
    private CoolingSettingViewModel _viewModel;

    public CoolingSettingForm()
    {
      InitializeComponent();
      InitializeDataGridView();
    }

    #region Event

    private void CoolingSettingForm_Shown(object sender, EventArgs e)
    {
      Searching();
    }

    private void ItemTable_SelectionChanged(object sender, EventArgs e)
    {
      // Sync
      foreach (DataGridViewRow row in ItemTable.Rows)
      {
        // Writing the selection state into the check cell keeps checks equal to selection, so rows
        // selected by mouse or keyboard are also marked for Delete.
        var cell = row.Cells[0] as DataGridViewCheckBoxCell;
        cell.Value = row.Selected;
      }
      HeaderCheckBox.Checked = ItemTable.IsAllSelected();
      Delete.Enabled = ItemTable.IsAnySelected();
    }

    private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Make Header checkbox
      HeaderCheckBox.Checked = ItemTable.IsAllSelected();
      Delete.Enabled = ItemTable.IsAnySelected();
    }

    private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // RowIndex is -1 for the column header, which has no bound item.
      if (e.RowIndex >= 0)
      {
        // The as-cast yields null if the row is not bound to a CoolingSetting, and that null is
        // passed to Editing unchanged.
        var coolingSetting = ItemTable.Rows[e.RowIndex].DataBoundItem as CoolingSetting;
        Editing(coolingSetting);
      }
    }

    private void HeaderCheckBox_Click(object sender, EventArgs e)
    {
      // CellContentClick 이벤트는 더미 셀을 클릭할 때 이벤트가 발생하지 않음
      // CheckBox를 선택할 수 있게 해주기 위해 강제로 EndEdit를 호출
      ItemTable.EndEdit();

      foreach (DataGridViewRow row in ItemTable.Rows)
      {
        var cell = row.Cells[0] as DataGridViewCheckBoxCell;
        cell.Value = HeaderCheckBox.Checked;
      }
      // Delete follows the header state directly, because checking the header checks every row and
      // clearing it clears them all.
      Delete.Enabled = HeaderCheckBox.Checked;
    }

    private void CreateNew_Click(object sender, EventArgs e)
    {
      Creating();
    }

    private void Delete_Click(object sender, EventArgs e)
    {
      Deleting();
    }

    #endregion Event

    private void InitializeDataGridView()
    {
      // Get the column header cell bounds
      Rectangle rect = ItemTable.GetCellDisplayRectangle(0, -1, true);

      HeaderCheckBox = new CheckBox();

      Point p = rect.Location;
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

    private int GetCheckedCount()
    {
      var checkedCount = 0;
      foreach (DataGridViewRow row in ItemTable.Rows)
      {
        // EditedFormattedValue includes a checkbox change still in edit mode, so a tick not yet
        // committed is counted.
        if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
        {
          ++checkedCount;
        }
      }

      return checkedCount;
    }

    private void Creating()
    {
      using (var dialog = new CoolingSettingEditForm(null))
      // Cancel leaves both the grid and the alarm log untouched.
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        ActionResult result = _viewModel.Add(dialog.CoolingSetting);
        AlarmSource source;
        AlarmLevel level;
        string message;
        if (result.State == ActionState.Success)
        {
          source = AlarmSource.InputDataModify;
          level = AlarmLevel.Information;
          message = Translation.ItemRegisteredMessage;
        }
        else
        {
          source = AlarmSource.InputDataWarning;
          level = AlarmLevel.Warning;
          message = result.Message;
          AppMessageBox.Show(result.Message, Translation.Registration,
              MessageBoxButtons.OK, MessageBoxIcon.Error);
          // On failure a fresh create dialog opens before this attempt is reported. The nested
          // attempt's report and refresh therefore come first, and the chain ends when the user
          // cancels or an add succeeds.
          Creating(); //계속 생성하기 재귀 호출
        }
        Program.AlarmManager.Report(this, source, level, message);

        Searching();
      }
    }

    private void Editing(CoolingSetting coolingSetting)
    {
      using (var dialog = new CoolingSettingEditForm(coolingSetting))
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        var result = _viewModel.Edit(dialog.CoolingSetting);
        AlarmSource source;
        AlarmLevel level;
        string message;
        if (result.State == ActionState.Success)
        {
          source = AlarmSource.InputDataModify;
          level = AlarmLevel.Information;
          // A building named North yields the edited message, a space and North in single quotes.
          message = Translation.ItemEditedMessage + " '" + dialog.CoolingSetting.BuildingName + "'";
        }
        else
        {
          source = AlarmSource.InputDataWarning;
          level = AlarmLevel.Warning;
          message = result.Message;
          AppMessageBox.Show(result.Message, Translation.Edit,
              MessageBoxButtons.OK, MessageBoxIcon.Error);
          // Reopens the editor with the values just rejected, so the user corrects them instead of
          // starting over. As in Creating, this attempt is reported only after the nested one
          // returns.
          Editing(dialog.CoolingSetting); // 재 편집하기 재귀 호출
        }
        Program.AlarmManager.Report(this, source, level, message);
        Searching();
      }
    }

    private void Deleting()
    {
      if (GetCheckedCount() == 0)
      {
        return;
      }
      if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
      {
        AlarmSource source;
        AlarmLevel level;
        string message;

        // Each checked row is removed and reported on its own, so a failure shows an error and the
        // loop continues with the remaining rows. The grid reloads once after the loop.
        foreach (DataGridViewRow row in ItemTable.Rows)
        {
          var isChecked = Convert.ToBoolean(row.Cells[0].EditedFormattedValue);
          if (isChecked)
          {
            var coolingSetting = row.DataBoundItem as CoolingSetting;
            if (coolingSetting != null)
            {
              ActionResult result = _viewModel.Remove(coolingSetting.CoolingSettingId);
              if (result.State == ActionState.Success)
              {
                source = AlarmSource.InputDataModify;
                level = AlarmLevel.Information;
                message = Translation.ItemDeletedMessage;
              }
              else
              {
                source = AlarmSource.InputDataWarning;
                level = AlarmLevel.Warning;
                message = result.Message;
                AppMessageBox.Show(result.Message, Translation.Delete,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
              Program.AlarmManager.Report(this, source, level, message);
            }
          }
        }

        Searching();
      }
    }

    private void Searching()
    {
      // Each refresh builds a new view model, and every later add, edit or remove goes through
      // that instance.
      _viewModel = new CoolingSettingViewModel();

      ItemsBindingSource.DataSource = _viewModel.CoolingSettings;
      // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
      ItemTable.DataSource = null;
      ItemTable.DataSource = ItemsBindingSource;

      // Shows the bound row count, so three items produce 3, a space and Translation.Entries.
      SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
    }
  }
}
