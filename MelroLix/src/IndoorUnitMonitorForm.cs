/*
 * Shows one building's indoor units in a grid and keeps their state current from a background
 * loop. Load binds the building list first, then fills the shared BindingList _IndoorUnitValues
 * from Core for the selected building. Shown then starts a task that re-queries every unit in that
 * list and copies the new state into the existing row objects, whose change events make the bound
 * grid re-read the text and icon columns. Search and closing cancel that task through
 * _UpdateCancelToken; Search also rebuilds the list and starts a fresh task. IndoorUnitValue holds
 * one grid row and turns its nullable codes into display text and icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    /// <summary>
    /// 실시간 건물 에어컨 모니터링 화면 폼
    /// </summary>
    public partial class IndoorUnitMonitorForm : Form
    {
        /// <summary>
        /// 상태정보 갱신 작업
        /// </summary>
        private Task _UpdateTask;

        /// <summary>
        /// 상태정보 갱신 작업 취소
        /// </summary>
        private CancellationTokenSource _UpdateCancelToken;

        /// <summary>
        /// 에어컨 모니터링 상태정보 목록
        /// </summary>
        private BindingList<IndoorUnitValue> _IndoorUnitValues;

        /// <summary>
        /// 실시간 건물 에어컨 모니터링 화면 폼 클래스 생성자
        /// </summary>
        public IndoorUnitMonitorForm() {
            // InitializeComponent must run first, because InitializeDataGridView changes
            // IndoorUnitGridView, which is only created there.
            InitializeComponent();
            InitializeDataGridView();

            // Created once and reused for the life of the form; BindingIndoorUnits clears and
            // refills this same object, so the grid and the update loop always point at one list.
            _IndoorUnitValues = new BindingList<IndoorUnitValue>();
        }

        /// <summary>
        /// 실시간 건물 에어컨 모니터링 화면 폼이 불려지는 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private void IndoorUnitMonitorForm_Load(object sender, EventArgs e) {
            // Buildings are bound before units because BindingIndoorUnits reads the selected
            // building from the combo box.
            BindingBuildings();
            BindingIndoorUnits();
        }

        /// <summary>
        /// 실시간 건물 에어컨 모니터링 화면 폼이 처음 표시가 완료되는 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private void IndoorUnitMonitorForm_Shown(object sender, EventArgs e) {
            // The loop starts in Shown, after Load has filled _IndoorUnitValues, so the first pass
            // already has rows to refresh.
            Start();
        }

        /// <summary>
        /// 실시간 건물 에어컨 모니터링 화면 폼 종료 시 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private void IndoorUnitMonitorForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancels the update loop so it stops querying units once the form is gone.
            Stop();
        }

        /// <summary>
        /// 건물 목록 드롭다운 보여줄 때 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private void Buildings_DropDown(object sender, EventArgs e) {
            var combobox = sender as ToolStripComboBox;

            // Starting from the current DropDownWidth means the drop-down list can only grow,
            // never shrink, across openings.
            int maxWidth = combobox.DropDownWidth, temp = 0;

            var g = combobox.ComboBox.CreateGraphics();
            var f = combobox.Font;

            // A scroll bar appears only when there are more items than MaxDropDownItems, so its
            // width is reserved only then; for example 12 items with MaxDropDownItems 8 add
            // SystemInformation.VerticalScrollBarWidth to every measured name.
            int vertScrollBarWidth = (combobox.Items.Count > combobox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            // The cast assumes every item is a Building, which holds because BindingBuildings
            // binds the list from Core.GetBuildings.
            foreach (Building item in combobox.Items) {
                // MeasureString returns a fractional pixel width that the cast truncates, so a
                // 150.7 px name counts as 150 px before the scroll bar width is added.
                temp = (int)g.MeasureString(item.BuildingName, f).Width + vertScrollBarWidth;

                if (maxWidth < temp) {
                    maxWidth = temp;
                }
            }

            g.Dispose();

            combobox.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// 건물 선택 변경 시 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e) {
            var combobox = sender as ToolStripComboBox;
            var g = combobox.ComboBox.CreateGraphics();
            var f = combobox.Font;
            var building = (Building)combobox.SelectedItem;

            if (building != null) {
                // Fits the box to the chosen name: with a name measuring 150.6 px and a 17 px
                // scroll bar width, the width becomes 150 + 17 + 20 = 187 px. Nothing is resized
                // when SelectedItem is null.
                combobox.Width = (int)g.MeasureString(building.BuildingName, f).Width + SystemInformation.VerticalScrollBarWidth + 20;
            }

            g.Dispose();
        }

        /// <summary>
        /// 검색 버튼 클릭 시 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        private async void Search_Click(object sender, EventArgs e) {
            // Requests cancellation and waits for the loop to end before the list is cleared and
            // refilled; the loop checks that token before each unit, so it stops at the next unit.
            await StopAsync();

            // While this waited, the form may have closed or another click may have already
            // rebound the list and started a new loop.
            if (IsDisposed || _UpdateCancelToken != null) {
                return;
            }

            BindingIndoorUnits();

            // Start makes a new token source and task after the old pair has been cleared.
            Start();
        }

        /// <summary>
        /// 데이터 테이블 초기화 처리
        /// </summary>
        private void InitializeDataGridView() {
            // Without this, the grid would add a column for every public property of
            // IndoorUnitValue beside the designer columns, which bind by DataPropertyName.
            IndoorUnitGridView.AutoGenerateColumns = false;
            // The header font is the form's own font in bold, so it follows any change to the form
            // font.
            IndoorUnitGridView.ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
        }

        /// <summary>
        /// 건물 선택 상자에 건물 목록 바인딩 처리
        /// </summary>
        /// <remarks>
        /// 바인딩 후 설정 파일에 저장된 마지막 건물이 있는 경우 건물 선택 상자에 건물 선택 처리
        /// </remarks>
        private void BindingBuildings() {
            Buildings.ComboBox.DataSource = Core.GetBuildings(true);
            // DisplayMember shows names in the box, while ValueMember lets SelectedValue be set
            // from a saved Guid below.
            Buildings.ComboBox.DisplayMember = "BuildingName";
            Buildings.ComboBox.ValueMember = "BuildingId";

            // 건물 선택 상자에 건물 선택 처리
            if (Buildings.Items.Count > 0) {
                // 건물 선택 상자에서 건물 설정 파일에 저장된 마지막 건물 
                if (Program.SettingsManager.Settings.BuildingId != Guid.Empty) {
                    // Reselects the building saved in the settings; an empty Guid means none was
                    // saved, and the binding's default selection stays.
                    Buildings.ComboBox.SelectedValue = Program.SettingsManager.Settings.BuildingId;
                }
            }
            else {
                // With no buildings, Search is disabled and the warning label shown;
                // BindingIndoorUnits then finds no selected building and leaves the grid empty.
                Search.Enabled = false;

                Alert.Visible = true;
            }
        }

        /// <summary>
        /// 데이터 테이블에 에어컨 실내기 목록 바인딩 처리
        /// </summary>
        private void BindingIndoorUnits() {
            // Clearing first means a call with no selected building leaves the list empty instead
            // of showing the last building's units.
            _IndoorUnitValues.Clear();

            Building building = (Building)Buildings.SelectedItem;

            if (building != null) {
                // Each unit's Value, an IndoorUnitValue, becomes one row; GetIndoorUnits must
                // return a List, since ForEach is used.
                Core.GetIndoorUnits(building.BuildingId, true).ForEach(unit => _IndoorUnitValues.Add(unit.Value));

                IndoorUnitGridView.DataSource = _IndoorUnitValues;

                // For example, 12 loaded units give the text "12건".
                IndoorUnitCount.Text = string.Format("{0}건", _IndoorUnitValues.Count);
            }
        }

        /// <summary>
        /// 실내기 상태정보 갱신
        /// </summary>
        private void UpdateIndoorUnits(CancellationToken token) {
            // Reads Count on every pass, so the loop follows the list's current size.
            for (int i = 0; i < _IndoorUnitValues.Count; i++) {
                // 중지 요청이 들어왔을 시 작업 취소
                if (token.IsCancellationRequested) {
                    // Cancellation is checked between units, so a stop takes effect before the
                    // next Core query starts.
                    break;
                }

                if (_IndoorUnitValues[i] != null) {
                    // 실내기 상태정보 조회
                    IndoorUnit indoorUnit = Core.GetIndoorUnit(_IndoorUnitValues[i].IndoorUnitId, true);

                    if (indoorUnit != null) {
                        // Copies only the live state into the existing row and raises its change
                        // events on the form's thread, so the grid refreshes that row without rebinding.
                        var row = _IndoorUnitValues[i];

                        try {
                            Invoke((Action)(() => {
                                if (!token.IsCancellationRequested) {
                                    row.UpdateValue(indoorUnit.Value);
                                }
                            }));
                        }
                        catch (InvalidOperationException) when (token.IsCancellationRequested) {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 에어컨 상태정보 갱신 시작 처리
        /// </summary>
        private void Start() {
            // 취소 토큰 생성
            _UpdateCancelToken = new CancellationTokenSource();

            // 실시간 에어컨 상태정보 갱신 작업 생성
            try {
                // The token is copied into a local so the lambda keeps this token even after
                // _UpdateCancelToken is replaced or set to null.
                var token = _UpdateCancelToken.Token;

                // Task.Run with an async lambda returns a task that ends when UpdateAsync ends;
                // passing the token also cancels the task without running it if cancellation was
                // already requested.
                _UpdateTask = Task.Run(() => UpdateAsync(token), token);
            }
            catch (Exception e) {
                // A failure to start the task is reported to the alarm manager as an application
                // error.
                Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Error, e.Message);
            }
        }

        /// <summary>
        /// 에어컨 상태정보 갱신 중지 처리
        /// </summary>
        private void Stop() {
            // The returned task is not awaited: StopAsync runs through Cancel right away and hands
            // back control at its first await, and its cleanup finishes once the loop ends.
            StopAsync();
        }
        /// <summary>
        /// 에어컨 상태정보 갱신 중지 처리 (비동기)
        /// </summary>
        private async Task StopAsync() {
            // Null when the loop was never started or was already stopped, so a repeated Stop does
            // nothing.
            if (_UpdateCancelToken != null) {
                // 현재 취소 토큰과 작업 참조
                var cts = _UpdateCancelToken;
                // Both fields are copied so the finally block can tell whether Start replaced them
                // while this method waited.
                var task = _UpdateTask;

                try {
                    // 취소 요청
                    cts.Cancel();

                    // Task 취소 대기
                    if (task != null) {
                        // Waits for the loop to see the cancel; Task.Delay ends it with a
                        // TaskCanceledException, which the next catch absorbs as an
                        // OperationCanceledException.
                        await task;
                    }
                }
                catch (OperationCanceledException) {

                }
                catch (Exception e) {
                    // 오류 로그 출력
                    Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Error, e.Message);
                }
                finally {
                    cts.Dispose();
                    // Fields are cleared only if they still hold this pair, so a source made by a
                    // later Start is kept.
                    if (_UpdateCancelToken == cts) {
                        _UpdateCancelToken = null;
                    }

                    if (_UpdateTask == task) {
                        // The task can be null when Start failed after creating the token source.
                        task?.Dispose();
                        _UpdateTask = null;
                    }
                }
            }
        }

        /// <summary>
        /// 에어컨 상태정보 갱신 처리 (비동기)
        /// </summary>
        /// <param name="token">작업 취소 토큰</param>
        private async Task UpdateAsync(CancellationToken token) {
            // One full pass over all units, then a 1000 ms pause, so a cycle lasts the pass time
            // plus one second; 40 units at 20 ms each give about 1.8 s per cycle.
            while (token.IsCancellationRequested == false) {
                UpdateIndoorUnits(token);

                // Cancelling during the pause makes Delay throw, which ends the loop at once
                // instead of after the remaining wait.
                await Task.Delay(1000, token);
            }
        }
    }

    #region 건물 에어컨 실내기 상태정보 레이어
    /// <summary>
    /// 건물 에어컨 실내기 상태정보 레이어
    /// </summary>
    /// <remarks>
    /// 데이터 테이블에서 사용되는 화면 바인딩 개체
    /// </remarks>
    public class IndoorUnitValue : INotifyPropertyChanged
    {
        #region 필드
        /// <summary>
        /// 현재 온도 값
        /// </summary>
        public double? _Temperature;

        /// <summary>
        /// 설정 온도 값
        /// </summary>
        public int? _DesiredTemperature;

        /// <summary>
        /// 풍량 값
        /// </summary>
        public int? _WindControl;

        /// <summary>
        /// 운전 모드 값
        /// </summary>
        public int? _OperationMode;

        /// <summary>
        /// 가동 상태 값
        /// </summary>
        public bool? _Running;
        #endregion

        #region 속성 집합
        /// <summary>
        /// 에어컨 실내기 ID
        /// </summary>
        public Guid IndoorUnitId { get; set; }

        /// <summary>
        /// 에어컨 실내기 이름
        /// </summary>
        public string IndoorUnitName { get; set; }

        /// <summary>
        /// 에어컨 실내기 중계기 이름
        /// </summary>
        public string IndoorUnitControllerName { get; set; }

        /// <summary>
        /// 장비 코드
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// 현재 온도
        /// </summary>
        public double? Temperature {
            get => _Temperature;
            set => _Temperature = value;
        }

        /// <summary>
        /// 현재 온도 문자열
        /// </summary>
        public string TemperatureText {
            get {
                if (Temperature.HasValue) {
                    // N1 keeps one decimal place, so 23.46 becomes "23.5℃"; a null value shows
                    // "-".
                    return string.Format("{0:N1}℃", Temperature.Value);
                }

                return "-";
            }
        }

        /// <summary>
        /// 설정 온도
        /// </summary>
        public int? DesiredTemperature {
            get => _DesiredTemperature;
            set => _DesiredTemperature = value;
        }

        /// <summary>
        /// 설정 온도 문자열
        /// </summary>
        public string DesiredTemperatureText {
            get {
                if (DesiredTemperature.HasValue) {
                    // N0 shows no decimals, so a set point of 24 shows as "24℃".
                    return string.Format("{0:N0}℃", DesiredTemperature.Value);
                }

                return "-";
            }
        }

        /// <summary>
        /// 풍량
        /// </summary>
        public int? WindControl {
            get => _WindControl;
            set => _WindControl = value;
        }

        /// <summary>
        /// 풍량 문자열
        /// </summary>
        public string WindControlText {
            get {
                if (WindControl.HasValue) {
                    // Codes 0 to 4 have names; any other code gives "-", the same as no value.
                    switch (WindControl.Value) {
                        case 0:
                            return "없음";
                        case 1:
                            return "약";
                        case 2:
                            return "중";
                        case 3:
                            return "강";
                        case 4:
                            return "자동";
                        default:
                            return "-";
                    }
                }

                return "-";
            }
        }

        /// <summary>
        /// 풍량 아이콘 이미지
        /// </summary>
        public Image WindControlIcon {
            // Computed on every read, so the grid gets a fresh image each time the WindControlIcon
            // change event makes it re-read the cell.
            get => GetWindControlIcon();
        }

        /// <summary>
        /// 운전 모드
        /// </summary>
        public int? OperationMode {
            get => _OperationMode;
            set => _OperationMode = value;
        }

        /// <summary>
        /// 운전 모드 문자열
        /// </summary>
        public string OperationModeText {
            get {
                if (OperationMode.HasValue) {
                    // Codes 0 to 5 map to names; 6 or a negative code falls to "-".
                    switch (OperationMode.Value) {
                        case 0:
                            return "없음";
                        case 1:
                            return "냉방";
                        case 2:
                            return "제습";
                        case 3:
                            return "환기";
                        case 4:
                            return "자동";
                        case 5:
                            return "난방";
                        default:
                            return "-";
                    }
                }

                return "-";
            }
        }

        /// <summary>
        /// 운전 모드 아이콘 이미지
        /// </summary>
        public Image OperationModeIcon {
            get => GetOperationModeIcon();
        }

        /// <summary>
        /// 가동 상태
        /// </summary>
        public bool? Running {
            get => _Running;
            set => _Running = value;
        }

        /// <summary>
        /// 가동 상태 문자열
        /// </summary>
        public string RunningText {
            get {
                if (Running.HasValue) {
                    if (Running.Value) {
                        return "가동";
                    }
                    else {
                        return "정지";
                    }
                }

                return "-";
            }
        }

        /// <summary>
        /// 가동 상태 아이콘 이미지
        /// </summary>
        public Image RunningIcon {
            get => GetRunningIcon();
        }
        #endregion

        #region 바인딩 처리
        /// <summary>
        /// 바인딩 값 갱신 처리 이벤트
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 에어컨 실내기 상태정보 레이어 생성자
        /// </summary>
        public IndoorUnitValue() {
        }

        /// <summary>
        /// 풍량 제어 코드로부터 문자열 변환 조회
        /// </summary>
        /// <param name="value">풍량 제어 코드</param>
        /// <returns>변환된 문자열</returns>
        public static string GetWindControlText(double? value) {
            if (value.HasValue) {
                double code = value.Value;

                // Values are compared exactly, so 1.0 gives "약" while 1.5 matches no case and
                // gives "-".
                if (code == 0d) {
                    return "없음";
                }
                if (code == 1d) {
                    return "약";
                }
                if (code == 2d) {
                    return "중";
                }
                if (code == 3d) {
                    return "강";
                }
                if (code == 4d) {
                    return "자동";
                }

                return "-";
            }

            return "-";
        }

        /// <summary>
        /// 운전 모드 코드로부터 문자열 변환 조회
        /// </summary>
        /// <param name="value">운전 모드 코드</param>
        /// <returns>변환된 문자열</returns>
        public static string GetOperationText(double? value) {
            if (value.HasValue) {
                double code = value.Value;

                if (code == 0d) {
                    return "없음";
                }
                if (code == 1d) {
                    return "냉방";
                }
                if (code == 2d) {
                    return "제습";
                }
                if (code == 3d) {
                    return "환기";
                }
                if (code == 4d) {
                    return "자동";
                }
                if (code == 5d) {
                    return "난방";
                }

                return "-";
            }

            return "-";
        }

        /// <summary>
        /// 가동 상태 코드로부터 문자열 변환 조회
        /// </summary>
        /// <param name="value">가동 상태 코드</param>
        /// <returns>변환된 문자열</returns>
        public static string GetRunningText(double? value) {
            if (value.HasValue) {
                // Convert.ToBoolean treats any nonzero double as true, so 0 gives "정지" and both 1
                // and 2 give "가동".
                if (Convert.ToBoolean(value.Value)) {
                    return "가동";
                }
                else {
                    return "정지";
                }
            }

            return "-";
        }

        /// <summary>
        /// 에어컨 실내기 상태정보 갱신 처리
        /// </summary>
        /// <param name="value">에어컨 실내기 상태정보</param>
        public void UpdateValue(IndoorUnitValue value) {
            // Only the live fields are copied; the ID, names and unit code set when the row was
            // built stay unchanged.
            Temperature = value.Temperature;
            DesiredTemperature = value.DesiredTemperature;
            WindControl = value.WindControl;
            OperationMode = value.OperationMode;
            Running = value.Running;

            // Events are raised for the derived text and icon properties, because the grid columns
            // bind to TemperatureText, WindControlIcon and the like; the raw property setters
            // raise none.
            NotifyPropertyChanged("TemperatureText");
            NotifyPropertyChanged("DesiredTemperatureText");
            NotifyPropertyChanged("WindControlText");
            NotifyPropertyChanged("WindControlIcon");
            NotifyPropertyChanged("OperationModeText");
            NotifyPropertyChanged("OperationModeIcon");
            NotifyPropertyChanged("RunningText");
            NotifyPropertyChanged("RunningIcon");
        }

        /// <summary>
        /// 풍량 아이콘 이미지 변환
        /// </summary>
        private Image GetWindControlIcon() {
            if (WindControl.HasValue) {
                // GetValueOrDefault cannot fall back here because HasValue was checked just above.
                switch (WindControl.GetValueOrDefault()) {
                    case 0:
                        return Properties.Resources.Grade_0;
                    case 1:
                        return Properties.Resources.Weak;
                    case 2:
                        return Properties.Resources.Medium;
                    case 3:
                        return Properties.Resources.Strong;
                    case 4:
                        return Properties.Resources.Automation;
                    default:
                        // An unknown code shows the Empty image, unlike code 0, which has its own
                        // Grade_0 image.
                        return Properties.Resources.Empty;
                }
            }

            return Properties.Resources.Empty;
        }

        /// <summary>
        /// 운전 모드 아이콘 이미지 변환
        /// </summary>
        private Image GetOperationModeIcon() {
            if (OperationMode.HasValue) {
                switch (OperationMode.GetValueOrDefault()) {
                    case 0:
                        return Properties.Resources.Grade_0;
                    case 1:
                        return Properties.Resources.Cooling;
                    case 2:
                        return Properties.Resources.Dehumidification;
                    case 3:
                        return Properties.Resources.Ventilation;
                    case 4:
                        return Properties.Resources.Automation;
                    case 5:
                        return Properties.Resources.Heating;
                    default:
                        return Properties.Resources.Empty;
                }
            }

            return Properties.Resources.Empty;
        }

        /// <summary>
        /// 가동 상태 아이콘 이미지 변환
        /// </summary>
        private Image GetRunningIcon() {
            if (Running.HasValue) {
                // True shows Run and false shows Stop; only a null state falls through to Empty.
                if (Running.Value) {
                    return Properties.Resources.Run;
                }
                else {
                    return Properties.Resources.Stop;
                }
            }

            return Properties.Resources.Empty;
        }

        /// <summary>
        /// 바인딩 데이터 변경 통보 처리
        /// </summary>
        /// <param name="propertyName">속성명</param>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
            // The event is raised synchronously on the calling thread; every caller here passes
            // the name explicitly, so CallerMemberName is not used.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
    #endregion
}
