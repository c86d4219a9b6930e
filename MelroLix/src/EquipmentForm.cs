/*
 * Runs the equipment list screen: a grid bound through ItemsBindingSource to the equipment list of
 * an EquipmentViewModel, with a check box first column that marks rows for delete and duplicate.
 * Every create, edit, delete and duplicate goes through _viewModel. Each one reports an
 * information alarm on success, or shows a message box and reports a warning alarm on failure,
 * then calls Searching. Searching rebuilds _viewModel from the search box text and rebinds the
 * grid. _viewModel stays null until the Shown event runs the first search, so no action can work
 * before that.
 */
namespace MelroLix
{
	using MelroLix.ViewModels;
	using Renmevik.Drivers;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class EquipmentForm : Form
	{
		/// <summary>
		/// Overlaid on the header of column 0 by InitializeDataGridView; it ticks or clears every
		/// row box at once.
		/// </summary>
		private CheckBox HeaderCheckBox;
		/// <summary>
		/// Replaced on every search, so add, edit and remove go to the view model behind the rows
		/// now shown.
		/// </summary>
		EquipmentViewModel _viewModel;

		public EquipmentForm()
		{
			InitializeComponent();
			InitializeDataGridView();
		}

		private void EquipmentForm_Shown(object sender, EventArgs e)
		{
			Searching();
		}


		/// <summary>
		/// Mirrors row selection into the column 0 check boxes, so selecting a row ticks it and an
		/// unselected row has its box cleared.
		/// </summary>
		private void ItemTable_SelectionChanged(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				row.Cells[0].Value = row.Selected;
			}

			HeaderCheckBox.Checked = ItemTable.IsAllSelected();
			Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
		}

		private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			HeaderCheckBox.Checked = ItemTable.IsAllSelected();
			Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
		}


		private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				var equipment = ItemTable.Rows[e.RowIndex].DataBoundItem as Equipment;

				Editing(equipment);
			}
		}


		private void HeaderCheckBox_Click(object sender, EventArgs e)
		{
			// Commits any cell still being edited before every box is overwritten.
			ItemTable.EndEdit();

			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				(row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
			}

			// The buttons follow the header box directly: checked means every row is ticked,
			// cleared means none.
			Delete.Enabled = Duplicate.Enabled = HeaderCheckBox.Checked;
		}

		private void CreateNew_Click(object sender, EventArgs e)
		{
			Creating();
		}


		private void Delete_Click(object sender, EventArgs e)
		{
			Deleting();
		}

		private void Duplicate_Click(object sender, EventArgs e)
		{
			Duplicating();
		}

		private void Search_Click(object sender, EventArgs e)
		{
			Searching();
		}

		private void SearchWord_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				Searching();
			}
		}

		/// <summary>
		/// Subscribed only while the create dialog from Creating is open, so each item it raises is
		/// added and the grid refreshed before the dialog returns; a null item is ignored.
		/// </summary>
		private void EquipmentEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
		{
			if (e.Item != null)
			{
				var element = (Equipment)e.Item;

				var actionResult = _viewModel.Add(element);

				if (actionResult.State == ActionState.Success)
				{
					Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"설비 '{element.EquipmentName}'이(가) 등록되었습니다.");
				}
				else
				{
					AppMessageBox.Show(actionResult.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, actionResult.Message);
				}

				Searching();
			}
		}

		private void InitializeDataGridView()
		{
			// Row index -1 gives the header cell of column 0, and the box sits 12 pixels in from
			// its top left corner, e.g. a header at (0,0) puts it at (12,12).
			var cellDisplayRectangle = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
			HeaderCheckBox = new CheckBox();

			HeaderCheckBox.Location = new Point(cellDisplayRectangle.X + 12, cellDisplayRectangle.Y + 12);
			HeaderCheckBox.BackColor = Color.White;
			HeaderCheckBox.Size = new Size(16, 16);
			HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
			ItemTable.Controls.Add(HeaderCheckBox);
			ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
			ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
			ItemTable.AutoGenerateColumns = false;

			ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
			ItemTable.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		}

		private int GetCheckedCount()
		{
			int ret = 0;

			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				// EditedFormattedValue includes a tick not yet committed, so the count matches
				// what the grid shows.
				if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
				{
					ret++;
				}
			}

			return ret;
		}


		private void Creating()
		{
			var editForm = new EquipmentEditForm();

			editForm.RaiseContinueEvent += EquipmentEditForm_RaiseContinueEvent;

			if (editForm.ShowDialog() == DialogResult.OK)
			{
				var actionResult = _viewModel.Add(editForm.Equipment);

				if (actionResult.State == ActionState.Success)
				{
					Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"설비 '{editForm.Equipment.EquipmentName}'이(가) 등록되었습니다.");
				}
				else
				{
					AppMessageBox.Show(actionResult.Message, "새로 만들기", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// On failure a new empty create dialog opens at once; the warning is reported
					// only after that nested dialog and its own add finish.
					Creating();
					Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, actionResult.Message);
				}

				Searching();
			}

			editForm.RaiseContinueEvent -= EquipmentEditForm_RaiseContinueEvent;
			editForm.Dispose();
		}


		private void Editing(Equipment equipment)
		{
			var editForm = new EquipmentEditForm(equipment);

			if (editForm.ShowDialog() == DialogResult.OK)
			{
				var actionResult = _viewModel.Edit(editForm.Equipment);

				if (actionResult.State == ActionState.Success)
				{
					Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"설비 '{editForm.Equipment.EquipmentName}'의 정보가 수정되었습니다.");
				}
				else
				{
					AppMessageBox.Show(actionResult.Message, "설비 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Reopens the editor with the values just entered so they can be corrected;
					// the warning follows once that nested edit ends.
					Editing(editForm.Equipment);
					Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, actionResult.Message);
				}

				Searching();
			}
			editForm.Dispose();
		}


		private void Deleting()
		{
			// Used only to show the number in the prompt; the loop below rereads each box.
			int count = GetCheckedCount();

			if (AppMessageBox.Show($"{count}건의 항목을 삭제합니다. 정말 삭제합니까?", "삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				foreach (DataGridViewRow row in ItemTable.Rows)
				{
					if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
					{
						var equipment = (Equipment)row.DataBoundItem;

						if (equipment != null)
						{
							var actionResult = _viewModel.Remove(equipment.EquipmentId);

							if (actionResult.State == ActionState.Success)
							{
								// The meter entry in the data connection settings is removed only
								// when the remove succeeded, so a failed row keeps its settings.
								Program.SettingsManager.Settings.DataConnections.RemoveMeter(equipment.EquipmentId);
								Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"설비 '{equipment.EquipmentName}'이(가) 삭제되었습니다.");
							}
							else
							{
								AppMessageBox.Show(actionResult.Message, "설비 정보 삭제", MessageBoxButtons.OK, MessageBoxIcon.Error);
								Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, actionResult.Message);
							}
						}
					}
				}

				Searching();
			}
		}


		private void Searching()
		{
			_viewModel = new EquipmentViewModel(SearchWord.Text);

			ItemsBindingSource.DataSource = _viewModel.Equipments;
			// Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
			ItemTable.DataSource = null;
			ItemTable.DataSource = ItemsBindingSource;

			SearchResults.Text = $"총 {ItemsBindingSource.Count}건";
		}

		private void Duplicating()
		{
			Random random = new Random();

			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
				{
					var equipment = (Equipment)row.DataBoundItem;

					if (equipment != null)
					{
						// Each copy is named from a prefix and random.Next(1000, 9999), which
						// yields 1000 to 9998, e.g. 4821.
						var newEquipment = equipment.Duplicate($"설비_{random.Next(1000, 9999)}");

						var actionResult = _viewModel.Add(newEquipment);
						if (actionResult.State == ActionState.Success)
						{
							Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, $"설비 '{equipment.EquipmentName}'이(가) '{newEquipment.EquipmentName}'로 복제되었습니다.");
						}
						else
						{
							AppMessageBox.Show(actionResult.Message, "복제하기", MessageBoxButtons.OK, MessageBoxIcon.Error);
							Program.AlarmManager.Report(this, AlarmSource.InputDataWarning, AlarmLevel.Warning, actionResult.Message);
						}
					}
				}
			}

			Searching();
		}
	}
}
