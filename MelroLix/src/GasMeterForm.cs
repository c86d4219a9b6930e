/*
 * Lists gas meters matching the search box in a grid and lets the user register, edit, delete,
 * duplicate and bulk-import them. Searching builds a fresh GasMeterViewModel from the search text
 * and rebinds the grid, and every change goes through that current instance, is reported to the
 * alarm log, then refreshes the list with another search. Column 0 of each row is a checkbox that
 * follows the row selection, and the header checkbox and the Delete and Duplicate buttons follow
 * those checkboxes. Searching must run before any other action, which the Shown handler does,
 * because _viewModel stays null until then.
 */
namespace 	MelroLix
{
	// 가스량계 등록 및 편집

	#region Using Directives

	using MelroLix.ViewModels;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// Description of GasMeterForm.
	/// </summary>
	public partial class GasMeterForm : Form
	{
		/// <summary>
		/// Created in InitializeDataGridView and placed inside the header cell of column 0;
		/// clicking it writes its state into every row's column-0 cell.
		/// </summary>
		CheckBox HeaderCheckBox;
		/// <summary>
		/// Replaced on every search, so Add, Edit and Remove always act on the instance created for
		/// the latest search text.
		/// </summary>
		GasMeterViewModel _viewModel;

		/// <summary>
		/// Constructor
		/// </summary>
		public GasMeterForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it reads the ItemTable created there.
			InitializeDataGridView();
		}

		#region Event Handler

		/// <summary>
		/// 폼 활성화 이벤트
		/// </summary>
		void GasMeterForm_Shown(object sender, EventArgs e)
		{
			// 가스 데이터 가져오기
			Searching();
		}

		/// <summary>
		/// 그리드 체크박스 변경 이벤트 핸들러
		/// </summary>
		void ItemTable_SelectionChanged(object sender, EventArgs e)
		{
			// Checks exactly the selected rows and unchecks all others, so a plain click on one
			// row clears the checks left on other rows.
			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				bool color = row.Selected;
				row.Cells[0].Value = color;
			}

			HeaderCheckBox.Checked = ItemTable.IsAllSelected();
			Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
		}

		/// <summary>
		/// 컨텐츠 체크박스 클릭 이벤트 핸들러
		/// </summary>
		void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			HeaderCheckBox.Checked = ItemTable.IsAllSelected();
			Delete.Enabled = Duplicate.Enabled = ItemTable.IsAnySelected();
		}

		/// <summary>
		/// 더블클릭시 Edit 폼 호출
		/// </summary>
		void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double clicks on the column header arrive with RowIndex -1 and are ignored, since
			// Rows[-1] would throw.
			if (e.RowIndex >= 0)
			{
				var gasMeter = ItemTable.Rows[e.RowIndex].DataBoundItem as GasMeter;

				Editing(gasMeter);
			}
		}

		/// <summary>
		/// 전체 체크박스 이벤트 핸들러
		/// </summary>
		void HeaderCheckBox_Click(object sender, EventArgs e)
		{
			// 체크박스들의 상태를 모두 변경
			ItemTable.EndEdit();
			// EndEdit above commits any pending cell edit first, so this loop's values are not
			// overwritten when that edit ends; Delete and Duplicate then follow the header state
			// alone.
			foreach (var row in ItemTable.Rows)
			{
				(((row as DataGridViewRow).Cells[0]) as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
			}

			Delete.Enabled = Duplicate.Enabled = HeaderCheckBox.Checked;
		}

		/// <summary>
		/// 등록 버튼 콜백함수
		/// </summary>
		void CreateNew_Click(object sender, EventArgs e)
		{
			Creating();
		}

		/// <summary>
		/// 삭제 버튼 콜백함수
		/// </summary>
		void Delete_Click(object sender, EventArgs e)
		{
			Deleting();
		}

		/// <summary>
		/// 복제 버튼 콜백함수
		/// </summary>
		void Duplicate_Click(object sender, EventArgs e)
		{
			Duplicating();
		}

		/// <summary>
		/// 검색 버튼 콜백함수
		/// </summary>
		void Search_Click(object sender, EventArgs e)
		{
			Searching();
		}

		/// <summary>
		/// 가져오기 양식 다운로드 콜백함수
		/// </summary>
		void DownloadForm_Click(object sender, EventArgs e)
		{
			Downloading();
		}

		/// <summary>
		/// 가져오기 버튼 콜백함수
		/// </summary>
		void Import_ButtonClick(object sender, EventArgs e)
		{
			Importing();
		}

		/// <summary>
		/// 검색 키입력 이벤트
		/// </summary>
		void SearchWord_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				Searching();
		}

		/// <summary>
		/// 수정사항 관련 이벤트 핸들러
		/// </summary>
		void GasMeterEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
		{
			// Saves each item sent from an open registration dialog at once, without waiting for
			// that dialog to close; a null item saves nothing.
			if (e.Item != null)
			{
				var item = (GasMeter)e.Item;
				var result = _viewModel.Add(item);

				AlarmSource source;
				AlarmLevel level;
				var msg = string.Empty;
				if (result.State == ActionState.Success)
				{
					source = AlarmSource.InputDataModify;
					level = AlarmLevel.Information;
					msg = Translation.ItemRegisteredMessage + " '" + item.GasMeterName + "'";
				}
				else
				{
					source = AlarmSource.InputDataWarning;
					level = AlarmLevel.Warning;
					msg = result.Message;
					// Unlike Creating, a failure here shows the error but does not reopen any
					// dialog.
					AppMessageBox.Show(result.Message,
						Translation.Registration,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				Program.AlarmManager.Report(this, source, level, msg);
				Searching();
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 데이터 그리드 기본 설정 초기화
		/// </summary>
		void InitializeDataGridView()
		{
			// Row index -1 gives the header cell of column 0, and the 12-pixel offset places the
			// 16 by 16 box inside it; the position is set only here.
			var headerCell = ItemTable.GetCellDisplayRectangle(0, -1, true);
			var headerLocation = headerCell.Location;

			HeaderCheckBox = new CheckBox();
			HeaderCheckBox.Location = new Point(headerLocation.X + 12, headerLocation.Y + 12);
			HeaderCheckBox.BackColor = Color.White;
			HeaderCheckBox.Size = new Size(16, 16);
			HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
			ItemTable.Controls.Add(HeaderCheckBox);

			ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
			ItemTable.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
			// Keeps only the designer's columns when the binding source is set, so column 0 stays
			// the checkbox column.
			ItemTable.AutoGenerateColumns = false;
			ItemTable.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
			ItemTable.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
		}

		/// <summary>
		/// 체크된 항목 수를 확인
		/// </summary>
		int GetCheckedCount()
		{
			int count = 0;
			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				// EditedFormattedValue includes a checkbox toggled but not yet committed, and
				// Convert.ToBoolean turns a null value into false.
				var isSelected = Convert.ToBoolean(row.Cells[0].EditedFormattedValue);
				if (isSelected)
					count++;
			}

			return count;
		}

		/// <summary>
		/// 등록 폼 호출
		/// </summary>
		void Creating()
		{
			// Passing null opens an empty registration dialog; the continue handler stays
			// subscribed only while this dialog is open and is removed afterwards.
			var editForm = new GasMeterEditForm(null);
			editForm.RaiseContinueEvent += new GasMeterEditForm.ContinueEventHandler(GasMeterEditForm_RaiseContinueEvent);

			if (editForm.ShowDialog() == DialogResult.OK)
			{
				var result = _viewModel.Add(editForm.GasMeter);

				AlarmSource source;
				AlarmLevel level;
				var msg = string.Empty;
				if (result.State == ActionState.Success)
				{
					source = AlarmSource.InputDataModify;
					level = AlarmLevel.Information;
					msg = Translation.ItemRegisteredMessage + " '" + editForm.GasMeter.GasMeterName + "'";
				}
				else
				{
					source = AlarmSource.InputDataWarning;
					level = AlarmLevel.Warning;
					msg = result.Message;
					AppMessageBox.Show(result.Message,
						Translation.Registration,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// Opens a fresh empty dialog, so the values just entered are not kept; the
					// warning for this failure is reported only after that nested dialog and its
					// own save have finished.
					Creating();
				}
				Program.AlarmManager.Report(this, source, level, msg);
				Searching();
			}
			// Removing a new delegate works because delegates compare equal by target and method.
			editForm.RaiseContinueEvent -= new GasMeterEditForm.ContinueEventHandler(GasMeterEditForm_RaiseContinueEvent);
			editForm.Dispose();
		}

		/// <summary>
		/// 수정 폼 호출
		/// </summary>
		void Editing(GasMeter gasMeter)
		{
			var editForm = new GasMeterEditForm(gasMeter);

			if (editForm.ShowDialog() == DialogResult.OK)
			{
				var result = _viewModel.Edit(editForm.GasMeter);

				AlarmSource source;
				AlarmLevel level;
				var msg = string.Empty;
				if (result.State == ActionState.Success)
				{
					source = AlarmSource.InputDataModify;
					level = AlarmLevel.Information;
					msg = Translation.ItemEditedMessage + " '" + editForm.GasMeter.GasMeterName + "'";
				}
				else
				{
					source = AlarmSource.InputDataWarning;
					level = AlarmLevel.Warning;
					msg = result.Message;
					AppMessageBox.Show(result.Message,
						Translation.Edit,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// Reopens the dialog with the values the user just entered, so they can be
					// corrected and saved again.
					Editing(editForm.GasMeter);
				}
				Program.AlarmManager.Report(this, source, level, msg);
				Searching();
			}
			editForm.Dispose();
		}

		/// <summary>
		/// 삭제 메세지 박스 호출
		/// </summary>
		void Deleting()
		{
			var selectedCount = GetCheckedCount();
			if (selectedCount == 0)
			{
				return;
			}

			var result = AppMessageBox.Show(Translation.ItemDeleteSelectedMessage,
				Translation.Delete,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);

			if (result == DialogResult.Yes)
			{
				AlarmSource source;
				AlarmLevel level;
				var msg = string.Empty;
				// Each checked row is removed on its own and gets its own alarm entry; the list is
				// refreshed once, after the whole loop.
				foreach (DataGridViewRow row in ItemTable.Rows)
				{
					var isSelected = Convert.ToBoolean(row.Cells[0].EditedFormattedValue);
					if (isSelected)
					{
						var gasMeter = (GasMeter)row.DataBoundItem;
						if (gasMeter != null)
						{
							var response = _viewModel.Remove(gasMeter.GasMeterId);

							if (response.State == ActionState.Success)
							{
								// On success the meter's id is also removed from the data
								// connection settings.
								Program.SettingsManager.Settings.DataConnections.RemoveMeter(gasMeter.GasMeterId);
								source = AlarmSource.InputDataModify;
								level = AlarmLevel.Information;
								msg = Translation.ItemDeletedMessage + " '" + gasMeter.GasMeterName + "'";
							}
							else
							{
								source = AlarmSource.InputDataWarning;
								level = AlarmLevel.Warning;
								msg = response.Message;
								AppMessageBox.Show(response.Message,
									Translation.Delete,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							}
							Program.AlarmManager.Report(this, source, level, msg);
						}
					}
				}
				Searching();
			}
		}

		/// <summary>
		/// 가스량계 정보 호출
		/// </summary>
		void Searching()
		{
			_viewModel = new GasMeterViewModel(SearchWord.Text);

			// The grid binds through ItemsBindingSource, so the count label below shows how many
			// meters the search returned.
			ItemsBindingSource.DataSource = _viewModel.GasMeters;
			// Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
			ItemTable.DataSource = null;
			ItemTable.DataSource = ItemsBindingSource;

			SearchResults.Text = string.Format("총 {0}건", ItemsBindingSource.Count);
		}

		/// <summary>
		/// 가스량계 복제
		/// </summary>
		void Duplicating()
		{
			AlarmSource source;
			AlarmLevel level;
			var msg = string.Empty;

			// One Random for the whole loop gives each copy its own suffix; Next(1000, 9999)
			// yields 1000 to 9998, because the upper bound is exclusive.
			Random rand = new Random();
			foreach (DataGridViewRow row in ItemTable.Rows)
			{
				var isSelected = Convert.ToBoolean(row.Cells[0].EditedFormattedValue);
				if (isSelected)
				{
					var data = (GasMeter)row.DataBoundItem;
					if (data != null)
					{
						var name = string.Format("{0} {1}", Translation.GasMeter, rand.Next(1000, 9999));
						// A copy gets the translated meter label plus the number, for example the
						// label followed by 4821, and a failed Add only shows its message before
						// the loop moves on to the next row.
						var newItem = data.Duplicate(name);
						var result = _viewModel.Add(newItem);
						if (result.State == ActionState.Success)
						{
							source = AlarmSource.InputDataModify;
							level = AlarmLevel.Information;
							msg = Translation.ItemDuplicateMessage + " '" + newItem.GasMeterName + "'";
						}
						else
						{
							source = AlarmSource.InputDataWarning;
							level = AlarmLevel.Warning;
							msg = result.Message;
							AppMessageBox.Show(result.Message,
								Translation.Duplicate,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
						Program.AlarmManager.Report(this, source, level, msg);
					}
				}
			}
			Searching();
		}

		/// <summary>
		/// 엑셀 다운로드 양식 저장
		/// </summary>
		void Downloading()
		{
			var savfile = new SaveFileDialog()
			{
				DefaultExt = "csv",
				Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
				InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop),
				FileName = string.Format("{0}_{1:yyyyMMddHHmmss}", Translation.GasMeter, DateTime.Now)
			};
			if (savfile.ShowDialog() == DialogResult.OK)
			{
				// Encoding.UTF8 writes a byte order mark, and false overwrites an existing file.
				using (var sw = new StreamWriter(savfile.FileName, false, System.Text.Encoding.UTF8))
				{
					StringBuilder sb = new StringBuilder();

					sb.Append("Name,");
					sb.Append("Purpose,");
					sb.Append("Manufacturer,");
					sb.Append("Model,");
					sb.Append("Location,");
					sb.Append("ManagementLevel,");
					sb.Append("CalibrationCycel,");
					sb.Append("GasRatePlanType,");
					sb.Append("GasRapeater,");
					sb.Append("Correction");

					sw.WriteLine(sb.ToString());

					// A sample row with ten fields, one per header column and an empty name,
					// showing the expected value formats.
					sw.WriteLine(",없음,,,,3,24개월,일반용1,온압보정기,0");
				}
			}
		}

		/// <summary>
		/// Asks for a building first, then adds one meter per CSV line to that building and reports
		/// a single summary alarm.
		/// </summary>
		void Importing()
		{
			var form = new BuildingSelectForm();
			var ret = form.ShowDialog();
			if (ret == DialogResult.OK)
			{
				var openfile = new OpenFileDialog()
				{
					DefaultExt = "csv",
					Filter = "CSV (쉼표로 분리) (*.csv)|*.csv",
					InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
				};
				if (openfile.ShowDialog() == DialogResult.OK)
				{
					UseWaitCursor = true;
					var total = 0;
					var success = 0;
					using (var sr = new StreamReader(openfile.FileName, Encoding.UTF8))
					{
						// Skips the header row written by Downloading.
						sr.ReadLine();
						while (!sr.EndOfStream)
						{
							// Splits on every comma with no quote handling, so a value that
							// contains a comma moves the following fields one column to the right.
							var values = sr.ReadLine().Split(',');
							// Counts every data line, including ones Substitute rejects by
							// returning null, so those lines count as failures.
							total++;
							var meter = GasMeter.Substitute(form.BuildingId, values);
							if (meter != null)
							{
								var state = _viewModel.Add(meter);
								if (state.State == ActionState.Success)
								{
									success++;
								}
							}
							// Runs on the UI thread for every line, so a file of 200 lines blocks
							// the screen for at least 10 seconds.
							Thread.Sleep(50);
						}
					}
					UseWaitCursor = false;
					// With 10 lines and 8 saved, a warning reports 8 of 10; a file holding only
					// the header gives total 0 and reports an informational message for zero
					// meters.
					if (total - success == 0)
					{
						Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Information, $"{total}개의 가스량계 정보를 일괄 등록했습니다.");
					}
					else
					{
						Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Warning, $"{total}개 중 {success}개의 가스량계 정보만 등록했습니다.");
					}
					Searching();
				}
			}
			form.Dispose();
		}
		#endregion
	}
}
