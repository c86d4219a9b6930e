/*
 * Manages a list of monthly saving targets for one building and one year. On first show, the form
 * selects the current year and runs a search. Each search builds a new view model from the chosen
 * building and year and binds its plans to the grid. Creating, editing and deleting go through
 * that view model. Each outcome is reported to the alarm manager, failures are also shown in a
 * message box, and then the search runs again so the grid is rebuilt. A check box placed over the
 * first column header works with the row check boxes and the row selection to enable the Delete
 * button.
 */
using Renmevik.Drivers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class MonthlyPlanForm : Form
    {
        /// <summary>
        /// Drawn over the header of column 0, because a check box column header has no check box of
        /// its own; it selects or clears every row check box.
        /// </summary>
        private CheckBox HeaderCheckBox;
        /// <summary>
        /// Holds every selectable year; built once by InitializeYears and bound to the Years combo
        /// box.
        /// </summary>
        private System.Collections.Generic.List<CustomValue> _YearsDataSource;
        /// <summary>
        /// Replaced on every search, so Add, Edit and Remove always act on the view model for the
        /// building and year last searched.
        /// </summary>
        private MelroLix.ViewModels.MonthlyPlanViewModel _ViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        public MonthlyPlanForm()
        {
            // Controls must exist before the combo boxes are bound and the header check box is
            // positioned, so this call comes first.
            InitializeComponent();

            // 년도 초기화
            InitializeYears();
            // 건물 초기화
            InitializeBuildings();

            // ItemTable 초기화
            InitializeDataGridView();
        }

        private void MonthlyPlanForm_Shown(object sender, EventArgs e)
        {
            // Changing the year raises no search by itself, so the search is called explicitly
            // below; a year outside the list built by InitializeYears matches no entry.
            this.Years.ComboBox.SelectedValue = DateTime.Today.Year; // 현재 년도

            // 검색
            Searching();
        }

        private void ItemTable_SelectionChanged(object sender, EventArgs e)
        {
            // Row selection drives the check boxes: after this loop, exactly the selected rows are
            // checked.
            foreach (DataGridViewRow row in this.ItemTable.Rows)
            {
                row.Cells[0].Value = row.Selected;
            }
            // The header box and the Delete button are recomputed from the rows, so they always
            // reflect the grid and not the last click.
            HeaderCheckBox.Checked = this.ItemTable.IsAllSelected();
            Delete.Enabled = this.ItemTable.IsAnySelected();
        }

        private void ItemTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a row check box is clicked, so the header box and the Delete button
            // follow manual checking as well as selection.
            HeaderCheckBox.Checked = this.ItemTable.IsAllSelected();
            Delete.Enabled = this.ItemTable.IsAnySelected();
        }

        private void ItemTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // A double-click on a header has RowIndex -1, which the check above skips; only
                // data rows open the editor.
                var plan = ItemTable.Rows[e.RowIndex].DataBoundItem as MonthlyPlan;
                Editing(plan);
            }
        }

        /// <summary>
        /// '월별 절감목표' 전체선택/해제 체크 박스 클릭시 처리
        /// </summary>
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            // Commits any check box still being edited, so that a pending edit does not override
            // the values written by the loop below.
            this.ItemTable.EndEdit();

            foreach (DataGridViewRow row in ItemTable.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = HeaderCheckBox.Checked;
            }

            // Checking all enables Delete and clearing all disables it; this assumes the grid has
            // rows.
            Delete.Enabled = HeaderCheckBox.Checked;
        }

        private void Buildings_DropDown(object sender, EventArgs e)
        {
            var combo = sender as ToolStripComboBox;
            // Starts from the current width, so the list only ever grows and never becomes
            // narrower than before.
            int width = combo.DropDownWidth;
            using (var g = combo.ComboBox.CreateGraphics())
            {
                Font font = combo.Font;
                // A scroll bar appears only when there are more items than MaxDropDownItems, so
                // its width is added only then; for example, 10 buildings with a limit of 8 adds
                // the scroll bar width.
                var scroll = (combo.Items.Count > combo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
                foreach (Building value in combo.Items)
                {
                    var newWidth = (int)g.MeasureString(value.BuildingName, font).Width + scroll;
                    if (width < newWidth)
                        width = newWidth;
                }
                combo.DropDownWidth = width;
            }
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = sender as ToolStripComboBox;
            using (var g = combo.ComboBox.CreateGraphics())
            {
                Font font = combo.Font;
                Building item = (Building)combo.SelectedItem;
                // With no selection the width is left unchanged; otherwise the box is sized to the
                // name plus the scroll bar width plus 20 pixels of margin.
                if (item != null)
                    combo.Width = (int)g.MeasureString(item.BuildingName, font).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }
        }

        /// <summary>
        /// 월별 절감목표 추가 클릭 처리
        /// </summary>
        private void CreateNew_Click(object sender, EventArgs e)
        {
            Creating();
        }

        /// <summary>
        /// 월별 절감목표 삭제 클릭 처리
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            Deleting();
        }

        /// <summary>
        /// 월별 절감목표 검색 클릭 처리
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        /// <summary>
        /// 월별 절감목표 팝업창에서 연속 입력 요청 처리
        /// </summary>
        private void MonthlyPlanEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
        {
            // Raised while the edit dialog stays open, so each plan entered in a row is saved,
            // reported and shown in the grid before the next one is entered; a null item is
            // ignored.
            if (e.Item != null)
            {
                MonthlyPlan item = (MonthlyPlan)e.Item;

                // 저장
                var result = _ViewModel.Add(item);
                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                if (result.State == MelroLix.ViewModels.ActionState.Success)
                {
                    // 알람 보고
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // Builds a message such as the registered text followed by '월별
                    // 절감목표(building,energy,yeartextmonthtext)'; Creating and Editing use the same
                    // format.
                    sb.Append(Translation.ItemRegisteredMessage);
                    sb.Append(" '월별 절감목표(" + item.BuildingName + ",");
                    sb.Append(item.EnergySourceName + ",");
                    sb.Append(item.TargetYearText + item.TargetMonthText + ")'");
                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = sb.ToString();
                }
                else
                {
                    // 알람 보고 (오류)
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    // Only failures are shown to the user; successes are only reported as an
                    // alarm.
                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // 보고
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색
                Searching();
            }
        }

        /// <summary>
        /// 년도 콤보박스 초기화
        /// </summary>
        private void InitializeYears()
        {
            var baseYear = Program.SettingsManager.Settings.BaseYear;

            // The range includes both ends, so a base year of 2000 gives 101 entries, from 2000 to
            // 2100.
            var maxYear = baseYear + 100; // 100년 추가
            this._YearsDataSource = new System.Collections.Generic.List<CustomValue>();
            for (var year = baseYear; year <= maxYear; year++)
            {
                this._YearsDataSource.Add(new CustomValue { Name = Helper.YearToString(year), Value = year });
            }
            // 년도 콤보박스 설정
            this.Years.ComboBox.DisplayMember = "Name";
            // Value holds the integer year, which MonthlyPlanForm_Shown matches against and
            // Searching reads back.
            this.Years.ComboBox.ValueMember = "Value";
            this.Years.ComboBox.DataSource = this._YearsDataSource;
        }

        /// <summary>
        /// 건물 콤보박스 초기화
        /// </summary>
        private void InitializeBuildings()
        {
            // 건물 콤보박스 설정
            this.Buildings.ComboBox.DataSource = MelroLix.ViewModels.MonthlyPlanViewModel.Buildings;
            // Searching reads SelectedItem as a Building object, and DropDown and
            // SelectedIndexChanged measure its BuildingName.
            this.Buildings.ComboBox.DisplayMember = "BuildingName";
            this.Buildings.ComboBox.ValueMember = "BuildingId";
        }

        /// <summary>
        /// ItemTable 초기화
        /// </summary>
        private void InitializeDataGridView()
        {
            // Reads the header cell rectangle of column 0 once, at construction; the check box
            // sits 12 pixels right of and below its corner.
            System.Drawing.Point p = ItemTable.GetCellDisplayRectangle(0, -1, true).Location;
            this.HeaderCheckBox = new CheckBox();
            this.HeaderCheckBox.Location = new System.Drawing.Point(p.X + 12, p.Y + 12);
            this.HeaderCheckBox.BackColor = System.Drawing.Color.White;
            this.HeaderCheckBox.Size = new System.Drawing.Size(16, 16);
            this.HeaderCheckBox.Click += new EventHandler(HeaderCheckBox_Click);
            // Added as a child of the grid so that it draws on top of the column header.
            ItemTable.Controls.Add(HeaderCheckBox);

            ItemTable.RowTemplate.Resizable = DataGridViewTriState.True;
            ItemTable.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            // Columns come from the designer, each bound through DataPropertyName, so the grid
            // adds no columns of its own from plan properties.
            ItemTable.AutoGenerateColumns = false;
            ItemTable.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.SkyBlue;
            ItemTable.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// 월별 절감목표 생성 창 띄우기
        /// </summary>
        private void Creating()
        {
            // 팝업창
            MonthlyPlanEditForm frm = new MonthlyPlanEditForm(null);
            // 이벤트 연결
            frm.RaiseContinueEvent += MonthlyPlanEditForm_RaiseContinueEvent;
            // Only OK saves the plan. Plans already saved through the continue event stay saved
            // even if the dialog is cancelled.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 저장
                var result = _ViewModel.Add(frm.Plan);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                if (result.State == MelroLix.ViewModels.ActionState.Success)
                {
                    // 알람 보고
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(Translation.ItemRegisteredMessage);
                    sb.Append(" '월별 절감목표(" + frm.Plan.BuildingName + ",");
                    sb.Append(frm.Plan.EnergySourceName + ",");
                    sb.Append(frm.Plan.TargetYearText + frm.Plan.TargetMonthText + ")'");

                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = sb.ToString();
                }
                else
                {
                    // 알람 보고 (오류)
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Registration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a failure, a new empty create dialog opens at once. That nested call
                    // reports and searches on its own, and then this call also reports the failure
                    // and searches.
                    Creating();
                }
                // 보고
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색
                Searching();
            }

            // 이벤트 해제
            frm.RaiseContinueEvent -= MonthlyPlanEditForm_RaiseContinueEvent;
            frm.Dispose();
        }

        /// <summary>
        /// 월별 절감목표 편집 창 띄우기
        /// </summary>
        private void Editing(MonthlyPlan plan)
        {
            // 팝업창
            MonthlyPlanEditForm frm = new MonthlyPlanEditForm(plan);
            // The dialog receives the bound plan object, so what happens to a cancelled edit
            // depends on that dialog.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 저장
                var result = _ViewModel.Edit(frm.Plan);

                AlarmSource alarmSource;
                AlarmLevel alarmLevel;
                string alarmMessage;
                if (result.State == MelroLix.ViewModels.ActionState.Success)
                {
                    // 알람 보고
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(Translation.ItemEditedMessage);
                    sb.Append(" '월별 절감목표(" + frm.Plan.BuildingName + ",");
                    sb.Append(frm.Plan.EnergySourceName + ",");
                    sb.Append(frm.Plan.TargetYearText + frm.Plan.TargetMonthText + ")'");

                    alarmSource = AlarmSource.InputDataModify;
                    alarmLevel = AlarmLevel.Information;
                    alarmMessage = sb.ToString();
                }
                else
                {
                    // 알람 보고 (오류)
                    alarmSource = AlarmSource.InputDataWarning;
                    alarmLevel = AlarmLevel.Warning;
                    alarmMessage = result.Message;

                    AppMessageBox.Show(result.Message, Translation.Edit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Opens again with frm.Plan, so the user's entered values return for another
                    // try; as in Creating, the nested call reports and searches before this
                    // failure is reported.
                    Editing(frm.Plan);
                }
                // 보고
                Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);

                // 검색
                Searching();
            }
            frm.Dispose();
        }

        /// <summary>
        /// 선택 항목 삭제
        /// </summary>
        private void Deleting()
        {
            // 삭제 메시지
            if (AppMessageBox.Show(Translation.ItemDeleteSelectedMessage, Translation.Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Confirmation is asked once for the whole selection; after that, each checked row
                // is removed and reported on its own, so one failure does not stop the rest.
                foreach (DataGridViewRow row in ItemTable.Rows)
                {
                    // EditedFormattedValue includes a check box change that has not been committed
                    // yet, so a box just clicked still counts.
                    if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                    {
                        var item = (MonthlyPlan)row.DataBoundItem;
                        // Rows with no bound plan are skipped.
                        if (item != null)
                        {
                            // 처리
                            var result = _ViewModel.Remove(item);

                            AlarmSource alarmSource;
                            AlarmLevel alarmLevel;
                            string alarmMessage;
                            if (result.State == MelroLix.ViewModels.ActionState.Success)
                            {
                                // 알람 보고
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                sb.Append(Translation.ItemDeletedMessage);
                                sb.Append(" '월별 절감목표(" + item.BuildingName + ",");
                                sb.Append(item.EnergySourceName + ",");
                                sb.Append(item.TargetYearText + item.TargetMonthText + ")'");

                                alarmSource = AlarmSource.InputDataModify;
                                alarmLevel = AlarmLevel.Information;
                                alarmMessage = sb.ToString();
                            }
                            else
                            {
                                // 알람 보고 (오류)
                                alarmSource = AlarmSource.InputDataWarning;
                                alarmLevel = AlarmLevel.Warning;
                                alarmMessage = result.Message;

                                AppMessageBox.Show(result.Message, Translation.Delete, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // 보고
                            Program.AlarmManager.Report(this, alarmSource, alarmLevel, alarmMessage);
                        }
                    }
                }

                // 검색
                Searching();
            }
        }

        /// <summary>
        /// 월별 절감목표 검색
        /// </summary>
        private void Searching()
        {
            // 검색 조건
            var Building = (Building)Buildings.SelectedItem;
            if (Building is null)
                return;
            // Expects a year to be selected; it is cast directly from the combo box item. With no
            // building selected, as when the building list is empty, nothing is searched.
            var TargetYear = ((CustomValue)Years.SelectedItem).Value;

            // A fresh view model is built for each search, so the grid always shows the plans for
            // the current building and year.
            _ViewModel = new MelroLix.ViewModels.MonthlyPlanViewModel(Building.BuildingId, TargetYear);
            // The count comes from the binding source after rebinding; for example, 12 plans show
            // as "12" followed by the entries text.
            ItemsBindingSource.DataSource = _ViewModel.Plans;
            // Bound again: Mono maps the grid's columns to the list's properties only when the grid binds.
            ItemTable.DataSource = null;
            ItemTable.DataSource = ItemsBindingSource;

            // 검색 결과 건수
            SearchResults.Text = string.Format("{0} {1}", ItemsBindingSource.Count, Translation.Entries);
        }
    }
}
