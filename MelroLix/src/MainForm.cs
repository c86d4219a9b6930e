/*
 * Runs the console's main MDI window. The constructor applies the configured culture, builds the
 * controls and attaches the manager events. On first show it checks the license and database,
 * opens the start page, and starts settings-manager monitoring, value-manager monitoring and
 * recording on background tasks. Menu handlers build a page and pass it to ShowChildren, which
 * keeps at most one MDI child and runs a one-second countdown that raises RaiseRefreshEvent for
 * monitoring pages. Alarms arrive on any thread and are marshalled to the status text and a capped
 * log list. Closing cancels the first request, stops collection in the background within 15
 * seconds, then posts a final Close.
 */
using MelroLix.Pages;
using Renmevik.Drivers;
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Raised by RefreshTimer_Tick each time the elapsed second count reaches the refresh
        /// interval. Subscribers run on the UI thread, because RefreshTimer is a Windows Forms
        /// timer. With no subscribers the null-conditional call does nothing, and the countdown
        /// simply restarts.
        /// </summary>
        public delegate void RefreshEventHandler(object sender, EventArgs e);
        public event RefreshEventHandler RaiseRefreshEvent;

        /// <summary>
        /// Upper bound on rows kept in LogList. AddLog drops the oldest rows past this, so after
        /// the 1001st alarm row 0 is removed and the list holds 1000 again; older alarms are not
        /// kept anywhere in this form.
        /// </summary>
        private const int MaximumDisplayedLogCount = 1000;

        /// <summary>
        /// Seconds counted by RefreshTimer_Tick since the last refresh, one per 1000 ms tick. It
        /// returns to 0 when a refresh fires and when StopRefreshTimer runs with AutoRefresh on, so
        /// each newly shown page starts a full interval.
        /// </summary>
        private int _elapsedSeconds;
        /// <summary>
        /// Single modeless instance opened by WaterMonitoringDidMenu_Click. It is not an MDI child,
        /// so page switches in ShowChildren leave it open; CompactDashboardForm_FormClosed sets it
        /// back to null.
        /// </summary>
        private CompactDashboardForm _CompactDashboardForm;
        /// <summary>
        /// Single modeless instance for the air-quality dashboard item added in the constructor.
        /// The FormClosed lambda nulls it, and the IsDisposed check also treats a disposed form as
        /// absent.
        /// </summary>
        private AirQualityDashboardForm _AirQualityDashboardForm;
        /// <summary>
        /// Shared recording manager, created in InitializeManagers and used by both the startup and
        /// shutdown paths. Because it is static, the most recently constructed MainForm decides
        /// which instance every caller sees.
        /// </summary>
        public static RecordManager RecordManager;
        /// <summary>
        /// First-pass flag for MainForm_FormClosing: once set, further close requests are cancelled
        /// and ignored while the background shutdown runs.
        /// </summary>
        private bool _shutdownStarted = false;
        /// <summary>
        /// Second-pass flag: set just before the posted Close, so that call passes through
        /// MainForm_FormClosing without being cancelled.
        /// </summary>
        private bool _shutdownCompleted = false;

        /// <summary>
        /// 초기화
        /// </summary>
        public MainForm()
        {
            // The culture is applied before InitializeComponent because
            // ComponentResourceManager.ApplyResources reads the current UI culture; setting it
            // later would leave menus and labels in the default language. A null or empty name
            // keeps the thread's existing culture, and an unknown name makes the CultureInfo
            // constructor throw.
            string cultureName = Program.SettingsManager.Settings.CultureName;
            if (!string.IsNullOrEmpty(cultureName))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            }

            //Form Component 초기화
            InitializeComponent();
            // The designer attaches ControlSystemLinkMenu_Click to the top-level item as well.
            // Removing it here means only the child items built in InitializeControlSystemLinkMenu
            // open links. The parent has no Tag, so leaving the handler attached would show the
            // 'URL not set' warning whenever the menu header is clicked.
            ControlSystemLinkMenu.Click -= ControlSystemLinkMenu_Click;
            // The renewable trend items are re-evaluated each time the submenu opens, so a change
            // in availability after startup shows up without a restart.
            TrendByPointMenu.DropDownOpening += TrendByPointMenu_DropDownOpening;
            // Hidden at startup, but SetStatusText still writes every alarm message into it.
            StatusText.Visible = false;
            // Built at runtime rather than in the designer, so it is appended after all designer
            // items at the end of the Monitoring dropdown.
            var airQualityDashboardMenu = new ToolStripMenuItem("공기질 통합 모니터링");
            airQualityDashboardMenu.Click += AirQualityDashboardMenu_Click;
            MonitoringMenu.DropDownItems.Add(airQualityDashboardMenu);

            //Controls 초기화 
            InitializeControls();

            //Managers 초기화
            InitializeManagers();

            //Form 타이틀 초기화
            Text = Properties.Settings.Default.AppName + " v" + Properties.Settings.Default.AppVersion;
            // The Icon(string) constructor reads the file at the configured path, so a missing or
            // invalid icon file throws and the form is not created.
            Icon = new Icon(Properties.Settings.Default.AppIcon);

            //라이센스 경고 초기화
            LicenseWarning.Visible = false;
        }

        /// <summary>
        /// 폼 활성화
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            //라이센스 검증
            LicenseValidation();

            //데이터 베이스 검증
            DatabaseValidation();

            //메뉴항목 초기화
            InitializeMenu();

            //전체화면 보기 적용
            if (Program.SettingsManager.Settings.FullScreen)
                WindowState = FormWindowState.Maximized;

            //실증 표시
            DemonstrationSign.Visible = Program.SettingsManager.Settings.Demonstration;

            //시스템 로그 숨기기
            LogPanel.Visible = Program.SettingsManager.Settings.ShowLog;
        }

        /// <summary>
        /// 폼 닫기 요청
        /// </summary>
        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Second pass: the shutdown work has finished, so this close is allowed to proceed.
            if (_shutdownCompleted)
                return;

            // Every other close request is cancelled up front, and the window only closes through
            // the Close posted at the end of this handler. This includes the Close calls made
            // during startup by ShowExpirationMessage, LicenseRegistration and DatabaseValidation:
            // those calls return to their callers, and the callers' following steps still run.
            e.Cancel = true;

            // A close that arrives while the background shutdown is still running, such as a
            // second click on the close button, is cancelled and ignored.
            if (_shutdownStarted)
                return;

            // Unless EasyExit is set, closing requires passing the AuthorizationForm. Cancelling
            // it leaves the window open and _shutdownStarted unset, so the user can try again.
            if (!Program.SettingsManager.Settings.EasyExit)
            {
                using (var authorizationForm = new AuthorizationForm(null))
                if (authorizationForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Set only after authorization succeeds, so a rejected attempt does not block later
            // ones.
            _shutdownStarted = true;

            // The wait form stays up for the whole shutdown wait and is disposed when the using
            // block ends, before the final Close is posted.
            using (var waitMessageForm = WaitMessageForm.Open(this, "프로그램을 종료중입니다.\r\n잠시만 기다려 주세요."))
            {
                // Stopped first so that no refresh event reaches a page while its data sources are
                // being shut down.
                StopRefreshTimer();

                // ShutdownMonitoring runs on a thread-pool thread, so the await keeps the UI
                // thread pumping messages and the wait form responsive. The Report calls it makes
                // therefore arrive off the UI thread and go through the marshalling in
                // AlarmManager_AlarmOccurred.
                Task dataCollectionShutdown = Task.Run(() => ShutdownMonitoring());
                Task watchdog = Task.Delay(TimeSpan.FromSeconds(15));
                // Races the shutdown against a 15-second delay. If the delay wins, the shutdown
                // task is not cancelled; it keeps running on its own while the form goes on to
                // close.
                Task completed = await Task.WhenAny(dataCollectionShutdown, watchdog);

                if (completed == dataCollectionShutdown)
                {
                    try
                    {
                        // The task has already completed. Awaiting it only rethrows any exception
                        // it ended with, so that exception is reported as a warning instead of
                        // escaping this async void handler.
                        await dataCollectionShutdown;
                    }
                    catch (Exception exception)
                    {
                        Program.AlarmManager.Report(
                            this,
                            AlarmSource.Application,
                            AlarmLevel.Warning,
                            "프로그램 종료 처리 중 오류가 발생했습니다. " + exception.Message);
                    }
                }
                else
                {
                    // Timeout path: the close goes ahead after 15 seconds even though recording or
                    // monitoring may still be stopping.
                    Program.AlarmManager.Report(
                        this,
                        AlarmSource.Application,
                        AlarmLevel.Warning,
                        "프로그램 종료 처리 시간이 초과되어 강제로 종료를 계속합니다.");
                }
            }

            _shutdownCompleted = true;
            // Posted with BeginInvoke so it runs as a fresh message after this handler has
            // returned. _shutdownCompleted then makes that second FormClosing pass return at once
            // without cancelling.
            BeginInvoke((Action)Close);

            // Mono drops a close while a modal dialog (a start-up check's message) disables this
            // form, so the close is asked again until the form has gone.
            while (true)
            {
                await Task.Delay(500);
                if (IsDisposed || !Visible)
                    break;
                Close();
            }
        }

        /// <summary>
        /// 폼 닫힘 통지
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 데이터 수집을 중지한다.
        /// </summary>
        private void ShutdownMonitoring()
        {
            //레코딩 중지
            RecordManager.StopRecording();

            //데이터 중지
            Program.ValueManager.StopMonitoring();
            // Recording is stopped before both monitors, and all three stop calls run one after
            // another on the calling thread.
            Program.SettingsManager.StopMonitoring();

            //Settings Manager
            Program.SettingsManager.Saved -= SettingsManager_Saved;
            // The handlers are removed only after the stop calls above, so any stop or failure
            // events those calls raise are still turned into alarms.
            Program.SettingsManager.SaveFailed -= SettingsManager_SaveFailed;
            Program.SettingsManager.MonitoringStart -= SettingsManager_MonitoringStart;
            Program.SettingsManager.MonitoringStartFailed -= SettingsManager_MonitoringStartFailed;
            Program.SettingsManager.MonitoringStopped -= SettingsManager_MonitoringStopped;
            Program.SettingsManager.MonitoringStopFailed -= SettingsManager_MonitoringStopFailed;

            //Alarm Manager
            Program.AlarmManager.AlarmOccurred -= AlarmManager_AlarmOccurred;
            // AlarmOccurred was detached just above, so this final report does not appear in this
            // form's status text or log list.
            Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Information, Translation.Report1);
        }

        /// <summary>
        /// 하위 폼을 표시하는 메서드
        /// </summary>
        private void ShowChildren(Form form, bool monitor = false)
        {
            // A null form is ignored entirely; the refresh timer and the current page are left as
            // they were.
            if (form != null)
            {
                //타임 멈춤
                StopRefreshTimer();

                // If any open page refuses to close, the new page is disposed without being shown
                // and the timer stays stopped, even for a monitoring page. The page that refused
                // remains on screen.
                if (!CloseAllChildren())
                {
                    form.Dispose();
                    return;
                }

                // IsMdiContainer is set to true in InitializeComponent and is not changed in this
                // form, so the page is shown as a maximized MDI child filling the client area.
                if (IsMdiContainer)
                {
                    //Form 타이틀 초기화
                    form.MdiParent = this;
                    // Mono lays a tool-strip text box out at the width of its text, so the pages'
                    // search boxes would be 0 px wide; a minimum width keeps them usable.
                    foreach (ToolStrip strip in form.Controls.Find("SearchToolStrip", true))
                        foreach (ToolStripItem item in strip.Items)
                            if (item is ToolStripTextBox box)
                                box.TextBox.MinimumSize = new Size(200, 0);
                    // Shown before maximizing: Mono raises Shown of a child shown maximized before
                    // its tool-strip combo boxes are bound, and the pages search from Shown.
                    form.Show();
                    form.WindowState = FormWindowState.Maximized;
                }

                // The countdown label shows only for monitoring pages with AutoRefresh on. For
                // other pages the timer stays stopped after StopRefreshTimer above, so
                // RaiseRefreshEvent does not fire while they are shown.
                RefreshCounter.Visible = Program.SettingsManager.Settings.AutoRefresh && monitor;
                if (monitor)
                {
                    //타이머 시작
                    StartRefreshTimer();
                }
            }
        }

        /// <summary>
        /// Closes every MDI child and reports whether all of them went away. MdiChildren returns a
        /// snapshot array, so closing forms during the loop does not disturb the iteration.
        /// </summary>
        private bool CloseAllChildren()
        {
            foreach (Form form in MdiChildren)
            {
                form.Close();

                // A child that cancelled its FormClosing is still visible, so the loop stops here
                // and reports failure. Children earlier in the array are already closed, and the
                // rest are left open.
                if (!form.IsDisposed && form.Visible)
                    return false;

                // A modeless form is normally disposed by Close; this covers one that closed
                // without being disposed, so no closed page keeps its resources.
                if (!form.IsDisposed)
                    form.Dispose();
            }

            // Also true when there were no children to close.
            return true;
        }

        /// <summary>
        /// 설정화면의 자동 실행 페이지의 설정에 따라 시작 화면을 표시한다
        /// </summary>       
        private void AutoStart()
        {
            // StartPage is an index into this fixed list. Index 0 is the home page and 1 to 9 are
            // the energy, generation, consumption, air-quality and purpose pages, all opened with
            // the refresh countdown. Index 10, the cost analysis page, opens without it. Any other
            // value opens no page and leaves the MDI area empty.
            switch (Program.SettingsManager.Settings.StartPage)
            {
                case 0: ShowChildren(new HomeForm(this), true); break;
                case 1: ShowChildren(new EnergyIndependenceRateForm(this), true); break;
                case 2: ShowChildren(new EnergyStatusForm(this), true); break;
                case 3: ShowChildren(new GenerationAnalysisForm(this), true); break;   
                case 4: ShowChildren(new ConsumptionAnalysisForm(this), true); break;
                case 5: ShowChildren(new ConsumptionAnalysisByEnergyForm(this), true); break;
                case 6: ShowChildren(new ConsumptionAnalysisByFieldForm(this), true); break;
                case 7: ShowChildren(new AirQualityAnalysisForm(this), true); break;
                case 8: ShowChildren(new ConsumptionByPurposeForm(this), true); break;
                case 9: ShowChildren(new ConsumptionAnalysisByPurposeForm(this), true); break;
                case 10: ShowChildren(new CostAnalysisForm(), false); break;
            }
        }

        /// <summary>
        /// 자동 새로고침 타이머 시작
        /// </summary>
        private void StartRefreshTimer()
        {
            // The label follows AutoRefresh even when the timer is not started, so with
            // AutoRefresh off it is hidden here.
            RefreshCounter.Visible = Program.SettingsManager.Settings.AutoRefresh;

            // Starting a Windows Forms timer that is already running has no effect, so this does
            // not reset the countdown; only StopRefreshTimer does.
            if (Program.SettingsManager.Settings.AutoRefresh)
                RefreshTimer.Start();
        }

        /// <summary>
        /// 자동 새로고침 타이머 중지
        /// </summary>
        private void StopRefreshTimer()
        {
            // Acts only when AutoRefresh is on, matching the condition under which
            // StartRefreshTimer starts the timer. Stopping also rewinds the countdown, so the next
            // page gets a full interval.
            if (Program.SettingsManager.Settings.AutoRefresh)
            {
                RefreshTimer.Stop();
                _elapsedSeconds = 0;
            }
        }

        /// <summary>
        /// 메뉴 비활성화
        /// </summary>
        private void DisableMenus(bool withManagement = true)
        {
            // Disables every page menu that needs data. Home, Settings and Help are not touched
            // here and stay usable.
            EnergyIndependenceRateMenu.Enabled = false;
            EnergyStatusMenu.Enabled = false;
            YieldAnalysisMenu.Enabled = false;
            ConsumptionAnalysisMenu.Enabled = false;
            ConsumptionByPurposeMenu.Enabled = false;
            CostAnalysisMenu.Enabled = false;
            PerformanceAndEfficiencyAnalysisMenu.Enabled = false;
            TrendByPointMenu.Enabled = false;
            MonitoringMenu.Enabled = false;
            ControlSystemLinkMenu.Enabled = false;
            // The flag is inverted. The default true disables Management as well, while false
            // keeps it enabled so the user can still reach building setup.
            ManagementMenu.Enabled = !withManagement;
        }

        /// <summary>
        /// 데이터베이스 검증
        /// </summary>
        private void DatabaseValidation()
        {
            // One context is held for the whole method, including while modal dialogs are open,
            // and is disposed at the end; a building created here is saved through it.
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                //데이터베이스 검증
                var validation = db.Validation();
                // Only a database that exists in the expected state leads to pages and data
                // collection; every other state disables the menus.
                if (validation == DatabaseState.Exist)
                {
                    //건물이 있는지 판단
                    if (ZeroEnergy.Core.GetBuildings(true).Count > 0)
                    {
                        // With at least one building returned, the configured start page opens
                        // immediately.
                        AutoStart();
                    }
                    else
                    {
                        // No building yet: the user is asked to create one before any page opens.
                        AppMessageBox.Show(Translation.Message1, Translation.Title1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        //건물편집폼 표시
                        using (var buildingEditForm = new BuildingEditForm(null))
                        // On OK the new building is stored and announced right away, but no start
                        // page is opened on this path; the user picks a page from the menu.
                        if (buildingEditForm.ShowDialog() == DialogResult.OK)
                        {
                            //건물을 생성
                            var building = buildingEditForm.Building.NewBuilding();
                            db.Building.Add(building);
                            db.SaveChanges();

                            //경보관리자, 건물 저장
                            Program.AlarmManager.Report(this, AlarmSource.InputDataModify, AlarmLevel.Information, Translation.Report2 + " : '" + building.BuildingName + "'");
                            AppMessageBox.Show(Translation.Message2, Translation.Title1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // Cancelled: the data pages stay disabled while Management remains
                            // enabled, so a building can be added later.
                            DisableMenus(false);
                        }
                    }

                    // Reached whether or not a building exists, so collection and recording start
                    // for any database in the Exist state.
                    StartDataCollectionInBackground();
                }
                else
                {
                    // All menus, including Management, are disabled before the specific error is
                    // reported.
                    DisableMenus();
                    if (validation == DatabaseState.NotExist)
                    {
                        Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, Translation.Report3);
                        AppMessageBox.Show(Translation.Message3, Translation.Title2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (validation == DatabaseState.WrongVersion)
                    {
                        Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, Translation.Report4);
                        AppMessageBox.Show(Translation.Message4, Translation.Title2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (validation == DatabaseState.InvalidAccount)
                    {
                        // In this case the same translated text serves as both the alarm message
                        // and the message box text.
                        Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, Translation.Message5);
                        AppMessageBox.Show(Translation.Message5, Translation.Title2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        //커버 표시
                        ShowChildren(new CoverForm());

                        // For any other state the cover page is shown and the user is offered to
                        // create the database. Answering No leaves the window open with every menu
                        // disabled.
                        if (AppMessageBox.Show(Translation.Message6, Translation.Title2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            try
                            {
                                //DB 생성                               
                                Cursor = Cursors.WaitCursor;
                                // The wait cursor is set before this call because the call blocks
                                // the UI thread until it returns.
                                Helper.GenerateDatabase();
                                Program.AlarmManager.Report(this, AlarmSource.DatabaseCreate, AlarmLevel.Information, Translation.Report6);
                                Cursor = Cursors.Default;

                                AppMessageBox.Show(Translation.Message7, Translation.Title3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // After creating the database the program closes instead of
                                // continuing. The close goes through the normal authorization and
                                // shutdown sequence in MainForm_FormClosing; data collection is
                                // not started on this path.
                                Close();
                            }
                            catch (Exception exception)
                            {
                                // The cursor is restored here as well, so a failed creation does
                                // not leave the wait cursor showing.
                                Cursor = Cursors.Default;
                                Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, exception.Message);
                                AppMessageBox.Show(exception.Message, Translation.Title4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 상태창 텍스트 설정 처리
        /// </summary>
        /// <param name="message"></param>
        private void SetStatusText(string message)
        {
            // Callable from any thread. Off the UI thread the update is posted with BeginInvoke,
            // so the caller does not wait, and the timestamp is taken when the update runs rather
            // than when the message arrived.
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    StatusText.Text = string.Format("[{0}] {1}", DateTime.Now, message);
                }));
            }
            else
            {
                StatusText.Text = string.Format("[{0}] {1}", DateTime.Now, message);
            }
        }

        /// <summary>
        /// 경보 로그 표시 처리
        /// </summary>
        /// <param name="alarmLevel"></param>
        /// <param name="source"></param>
        /// <param name="message"></param>
        private void AddLogDelegate(AlarmLevel alarmLevel, string source, string message)
        {
            // Alarms can be reported from thread-pool threads. This posts AddLog to the UI thread
            // with BeginInvoke, so the reporting thread does not block on the UI.
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    AddLog(alarmLevel, source, message);
                }));
            }
            else
            {
                AddLog(alarmLevel, source, message);
            }
        }

        /// <summary>
        /// Appends one alarm row on the UI thread with level icon and text, local time, source and
        /// message. It then trims the list to MaximumDisplayedLogCount and scrolls to the newest
        /// row.
        /// </summary>
        private void AddLog(AlarmLevel alarmLevel, string source, string message)
        {
            var datetime = DateTime.Now;
            // ImageIndex is the numeric value of the level, so the three images must be added in
            // InitializeControls in the same order as the AlarmLevel values.
            var item = new ListViewItem()
            {
                ImageIndex = (int)alarmLevel,
                Text = AlarmManager.GetLevelText(alarmLevel)
            };

            item.SubItems.Add(datetime.ToString());
            item.SubItems.Add(source);
            item.SubItems.Add(message);

            LogList.Items.Add(item);

            // Rows are removed from index 0, so the oldest go first; once the cap is reached, each
            // added row causes one removal.
            while (LogList.Items.Count > MaximumDisplayedLogCount)
                LogList.Items.RemoveAt(0);

            // The title shows the row count with group separators from the current culture; for
            // example, 1000 rows display as 1,000 under an English culture.
            LogTitle.Text = string.Format("{0} ({1:N0})", Translation.SystemLog, LogList.Items.Count);
            // Scrolls so the newest row is at the top of the visible area.
            LogList.TopItem = LogList.Items[LogList.Items.Count - 1];
        }

        /// <summary>
        /// Controls를 초기화한다.
        /// </summary>
        private void InitializeControls()
        {
            //Level Image List 초기화
            LevelImageList.ImageSize = new Size(16, 16);
            // Size and depth are set before any image is added, because changing either on an
            // ImageList clears its images. This also replaces the 8-bit depth set by the designer.
            LevelImageList.ColorDepth = ColorDepth.Depth32Bit;

            // Order matters: indexes 0, 1 and 2 are the icons AddLog selects by level value.
            LevelImageList.Images.Add(Properties.Resources.StatusInformation_16x);
            LevelImageList.Images.Add(Properties.Resources.StatusWarning_16x);
            LevelImageList.Images.Add(Properties.Resources.StatusCriticalError_16x);
        }

        /// <summary>
        /// 라이센스 검사
        /// </summary>
        private void LicenseValidation()
        {
            // Validated is read here, before InitializeMenu, which hides the extended menus when
            // the license is not validated.
            if (!Program.LicenseChecker.Validated)
            {
                // Yes runs the file-based registration. No goes straight to the expiration notice,
                // which requests a close.
                if (AppMessageBox.Show(Translation.Message8, Translation.Title5, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    LicenseRegistration();
                else
                    ShowExpirationMessage();

                // Shown whenever the license was invalid on entry, whichever branch ran, including
                // after a successful registration.
                LicenseWarning.Visible = true;
            }
            else
            {
                LicenseWarning.Visible = false;
            }
        }

        /// <summary>
        /// 라이센스 등록
        /// </summary>
        private void LicenseRegistration()
        {
            // The file filter comes from translated text, and .lic is the default extension.
            OpenFileDialog openFileDialog = new OpenFileDialog() { DefaultExt = "lic", Filter = Translation.LicenseFileFilter };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is handed to the key manager, and its result decides whether the
                // program continues or requests a close.
                var registrationResult = LicenseKeyManager.KeyManager.Registration(openFileDialog.FileName);

                if (registrationResult == LicenseKeyManager.RegistrationResult.Success)
                {
                    //라이센스 재확인
                    Program.LicenseChecker.Validation();

                    // Validation is rerun before the success message, so Validated, which
                    // InitializeMenu reads next, reflects the new key.
                    AppMessageBox.Show(Translation.Message9, Translation.Title5, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (registrationResult == LicenseKeyManager.RegistrationResult.Failure)
                {
                    // Failure and Illegal are handled identically: the same error message, then a
                    // close request.
                    AppMessageBox.Show(Translation.Message10, Translation.Title9, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else if (registrationResult == LicenseKeyManager.RegistrationResult.Illegal)
                {
                    AppMessageBox.Show(Translation.Message10, Translation.Title9, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else
                {
                    // Any other result only shows a warning and lets the program keep running.
                    AppMessageBox.Show(Translation.Message32, Translation.Title9, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Cancelling the file dialog is treated the same as declining registration.
                ShowExpirationMessage();
            }
        }

        /// <summary>
        /// 사용기간 검사
        /// </summary>
        private void CheckExpiration()
        {
            Microsoft.Win32.RegistryKey regkey;
            string Expiration;
            try
            {
                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renmevik\Zenersys", true);

                if (regkey == null)
                {
                    regkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Renmevik\Zenersys", true);
                }
                Expiration = regkey.GetValue("Expiration") as string;
            }
            catch (Exception)
            {
                AppMessageBox.Show(string.Format("관리자 권한으로 실행되지 않았습니다.\r\n원활한 동작을 위해 반드시 관리자 권한으로 실행하시기 바랍니다.\r\n프로그램이 자동으로 종료됩니다."), Translation.Title7, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            if (string.IsNullOrEmpty(Expiration))
            {
                Expiration = Cryptograph.EncrypttoDecrypt.Aes256Encrypt(DateTime.Today.ToShortDateString());
                regkey.SetValue("Expiration", Expiration, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.LocalMachine.Close();

                ShowExpirationMessage();

            }
            else
            {
                var registrationDay = Convert.ToDateTime(Cryptograph.EncrypttoDecrypt.Aes256Decrypt(Expiration));
                var interval = DateTime.Today.Subtract(registrationDay);
                ShowExpirationMessage();
            }
        }

        /// <summary>
        /// Starts three independent start-up jobs on thread-pool threads without awaiting them, so
        /// the window is usable at once. The jobs run concurrently with no ordering between them.
        /// Each is wrapped so that a failure becomes an alarm instead of an unobserved task
        /// exception.
        /// </summary>
        private void StartDataCollectionInBackground()
        {
            _ = Task.Run(() => SafeStartDataCollection(
                "드라이버 데이터 수집",
                () => Program.SettingsManager.StartMonitoring()));

            _ = Task.Run(() => SafeStartDataCollection(
                "에어컨 중계기 데이터 수집",
                () => Program.ValueManager.StartMonitoring()));

            _ = Task.Run(() => SafeStartDataCollection(
                "계측값 기록",
                () => RecordManager.StartRecording()));
        }

        /// <summary>
        /// Runs one start action and turns any exception into an Error alarm prefixed with the
        /// job's display name. Because it runs on a pool thread, the alarm reaches the UI through
        /// the marshalling in AlarmManager_AlarmOccurred.
        /// </summary>
        private void SafeStartDataCollection(string name, Action startAction)
        {
            try
            {
                startAction();
            }
            catch (Exception exception)
            {
                Program.AlarmManager.Report(
                    this,
                    AlarmSource.MonitoringError,
                    AlarmLevel.Error,
                    name + " 시작 중 오류가 발생했습니다. " + exception.Message);
            }
        }

        /// <summary>
        /// 만료 통지
        /// </summary>
        private void ShowExpirationMessage()
        {
            // Sets the warning strip text, shows the notice, then requests a close. The close goes
            // through MainForm_FormClosing, so it asks for authorization unless EasyExit is set,
            // then shuts down in the background.
            ExpirationText.Text = "사용 기간이 만료되었습니다.";
            AppMessageBox.Show(Translation.Message13, Translation.Title7, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            Close();
        }

        /// <summary>
        /// Managers를 초기화한다.
        /// </summary>
        private void InitializeManagers()
        {
            //Settings Manager
            Program.SettingsManager.Saved += SettingsManager_Saved;
            // These handlers are attached in the constructor, before any monitoring starts, so
            // start and failure events from the first start are logged. ShutdownMonitoring
            // detaches the same set.
            Program.SettingsManager.SaveFailed += SettingsManager_SaveFailed;
            Program.SettingsManager.MonitoringStart += SettingsManager_MonitoringStart;
            Program.SettingsManager.MonitoringStartFailed += SettingsManager_MonitoringStartFailed;
            Program.SettingsManager.MonitoringStopped += SettingsManager_MonitoringStopped;
            Program.SettingsManager.MonitoringStopFailed += SettingsManager_MonitoringStopFailed;

            //Alarm Manager
            Program.AlarmManager.AlarmOccurred += AlarmManager_AlarmOccurred;

            //Record Manager
            RecordManager = new RecordManager();
            // A new RecordManager is created and its events attached here, before
            // StartDataCollectionInBackground can call StartRecording.
            RecordManager.RecordingStart += RecordManager_RecordingStart;
            RecordManager.RecordingStartFailed += RecordManager_RecordingStartFailed;
            RecordManager.RecordingStopped += RecordManager_RecordingStopped;
            RecordManager.RecordingStopFailed += RecordManager_RecordingStopFailed;
            RecordManager.RecordingError += RecordManager_RecordingError;
        }

        /// <summary>
        /// 메뉴항목을 초기화한다.
        /// </summary>
        private void InitializeMenu()
        {
            //실배계로 사용 시 라이센스 유효성 검사
            var checkIMT = Program.SettingsManager.Settings.BemsMode;
            // Extended features appear only when BemsMode is on and the license is validated.
            // LicenseValidation has already run, so a registration done at startup counts.
            var checkLicense = Program.LicenseChecker.Validated;

            var check = checkIMT && checkLicense;

            //효율.성능 분석
            PerformanceAndEfficiencyAnalysisMenu.Visible = check;

            //제어시스템 연동
            ControlSystemLinkMenu.Visible = check;
            // The link menu is rebuilt regardless of check; the Visible assignment above decides
            // whether it is shown.
            InitializeControlSystemLinkMenu();

            //공조기기
            AirConMenu.Visible = check;

            //경보관리
            ThresholdsMenu.Visible = check;
            EfficiencyAnalyzerMenu.Visible = check;

            //실별 모니터링
            IndoorUnitMonitorMenu.Visible = check;
            // The separator is hidden together with the indoor-unit and equipment trend items, so
            // no stray divider is left in the trend submenu.
            toolStripSeparator7.Visible = check;
            IndoorUnitTrendMenu.Visible = check;
            EquipmentMenu.Visible = check;
            EquipmentTrendMenu.Visible = check;
            EquipmentMonitorMenu.Visible = check;
            // Called last so the renewable trend items reflect current availability at startup,
            // before the submenu is first opened.
            UpdateRenewableEnergyTrendMenuVisibility();
        }

        private void TrendByPointMenu_DropDownOpening(object sender, EventArgs e)
        {
            UpdateRenewableEnergyTrendMenuVisibility();
        }

        /// <summary>
        /// Solar trend is always shown, while geothermal and both fuel-cell items follow the
        /// availability returned by ZeroEnergy.Core. If that lookup throws for any reason, every
        /// item is shown, so a failed query does not hide a menu.
        /// </summary>
        private void UpdateRenewableEnergyTrendMenuVisibility()
        {
            try
            {
                var availability = ZeroEnergy.Core.GetRenewableEnergyAvailability();
                SolarTrendMenu.Visible = true;
                GeothermalTrendMenu.Visible = availability.Geothermal;
                FuelCellTrendMenu.Visible = availability.FuelCell;
                FuelCellCalorieTrendMenu.Visible = availability.FuelCell;
            }
            catch
            {
                SolarTrendMenu.Visible = true;
                GeothermalTrendMenu.Visible = true;
                FuelCellTrendMenu.Visible = true;
                FuelCellCalorieTrendMenu.Visible = true;
            }
        }

        /// <summary>
        /// 제어시스템 연동 메뉴를 설정에 맞춰 초기화합니다.
        /// </summary>
        private void InitializeControlSystemLinkMenu()
        {
            // Cleared first because this also runs after every settings save; without the clear,
            // the links would be duplicated.
            ControlSystemLinkMenu.DropDownItems.Clear();

            string[] names = Program.SettingsManager.Settings.ControlSystemLinkNames;
            string[] urls = Program.SettingsManager.Settings.ControlSystemLinkUrls;
            // Takes up to five entries from the longer of the two arrays, counting a null array as
            // length 0. For example, 3 names and 7 URLs give count 5, and two null arrays give 0.
            int count = Math.Min(5, Math.Max(
                names == null ? 0 : names.Length,
                urls == null ? 0 : urls.Length));

            for (int index = 0; index < count; index++)
            {
                string rawUrl = urls != null && index < urls.Length
                    ? (urls[index] ?? string.Empty).Trim()
                    : string.Empty;

                // An entry without a URL is skipped entirely, even if it has a name; a null or
                // whitespace-only URL is empty after Trim.
                if (rawUrl.Length == 0)
                {
                    continue;
                }

                string rawName = names != null && index < names.Length
                    ? (names[index] ?? string.Empty).Trim()
                    : string.Empty;

                // A missing name gets a 1-based default label, so the entry at index 2 becomes '제어
                // 시스템 3'.
                if (rawName.Length == 0)
                {
                    rawName = "제어 시스템 " + (index + 1);
                }

                // Tag carries the trimmed URL for ControlSystemLinkMenu_Click, and the tooltip
                // shows the same URL to the user.
                ToolStripMenuItem item = new ToolStripMenuItem(rawName)
                {
                    Tag = rawUrl,
                    ToolTipText = rawUrl
                };

                item.Click += ControlSystemLinkMenu_Click;
                ControlSystemLinkMenu.DropDownItems.Add(item);
            }

            // The single ExternalUrl setting is used only when none of the indexed entries
            // produced an item.
            if (ControlSystemLinkMenu.DropDownItems.Count == 0
                && !string.IsNullOrWhiteSpace(Program.SettingsManager.Settings.ExternalUrl))
            {
                ToolStripMenuItem legacyItem = new ToolStripMenuItem("제어 시스템 1")
                {
                    Tag = Program.SettingsManager.Settings.ExternalUrl.Trim(),
                    ToolTipText = Program.SettingsManager.Settings.ExternalUrl.Trim()
                };
                legacyItem.Click += ControlSystemLinkMenu_Click;
                ControlSystemLinkMenu.DropDownItems.Add(legacyItem);
            }

            // A disabled placeholder keeps the dropdown from opening empty when nothing is
            // configured.
            if (ControlSystemLinkMenu.DropDownItems.Count == 0)
            {
                ControlSystemLinkMenu.DropDownItems.Add(new ToolStripMenuItem("설정된 제어 시스템이 없습니다.")
                {
                    Enabled = false
                });
            }
        }

        private void AirQualityDashboardMenu_Click(object sender, EventArgs e)
        {
            // Only one dashboard window exists at a time, and a second click brings the existing
            // one forward. It is modeless and not an MDI child, so ShowChildren does not close it.
            if (_AirQualityDashboardForm == null || _AirQualityDashboardForm.IsDisposed)
            {
                _AirQualityDashboardForm = new AirQualityDashboardForm();
                // Clears the field when the window closes, so the next click builds a new window.
                _AirQualityDashboardForm.FormClosed += (_, __) => _AirQualityDashboardForm = null;
                _AirQualityDashboardForm.Show();
                return;
            }

            _AirQualityDashboardForm.Activate();
        }

        #region Event Handlers
        /// <summary>
        /// 메뉴 이벤트 : HomeForm 실행
        /// </summary>
        private void HomeMenu_Click(object sender, EventArgs e)
        {
            // Monitoring pages pass true, so ShowChildren starts the refresh countdown; the
            // analysis handlers below follow the same pattern.
            ShowChildren(new HomeForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : EnergyIndependenceRateForm 실행
        /// </summary>
        private void EnergyIndependenceRateMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EnergyIndependenceRateForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : EnergyStatusForm 실행
        /// </summary>
        private void EnergyStatusMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EnergyStatusForm(this), true);
        }

        /// <summary>
        /// 메회 이벤트 : GenerationAnalysisForm 실행
        /// </summary>
        private void YieldAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GenerationAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisForm 실행
        /// </summary>
        private void ConsumptionAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisByEnergyForm 실행
        /// </summary>
        private void ConsumptionAnalysisByEnergyMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisByEnergyForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisByGroupForm 실행
        /// </summary>
        private void ConsumptionAnalysisByGroupMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisByGroupForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisByFieldForm 실행
        /// </summary>
        private void ConsumptionAnalysisByFieldMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisByFieldForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisByMetersForm 실행
        /// </summary>
        private void ConsumptionAnalysisByMetersMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisByMetersForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : AirQualityAnalysisForm 실행
        /// </summary>
        private void AirQualityAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new AirQualityAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionByPurposeForm 실행
        /// </summary>
        private void ByPurposeSummaryMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionByPurposeForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : ConsumptionAnalysisByPurposeForm 실행
        /// </summary>
        private void ByPurposeAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ConsumptionAnalysisByPurposeForm(this), true);
        }

        /// <summary>
        /// Cost, trend, meter and management pages are opened with monitor false, so the refresh
        /// timer stays stopped while they are shown.
        /// </summary>
        private void CostOverviewMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new CostOverviewForm());
        }

        private void PowerCostAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new PowerCostAnalysisForm());
        }

        private void GasCostAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GasCostAnalysisForm());
        }

        private void DistrictHeatingCostAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new DistrictHeatingCostAnalysisForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : EfficiencyAnalysisForm 실행
        /// </summary>
        private void EfficiencyAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EfficiencyAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : IndoorUnitAnalysisForm 실행
        /// </summary>
        private void IndoorUnitAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new IndoorUnitAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : EquipmentAnalysisForm 실행
        /// </summary>
        private void EquipmentAnalysisMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EquipmentAnalysisForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : 전력 트렌드 그래프
        /// </summary>
        private void PowerTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new PowerTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 가스 트렌드 그래프
        /// </summary>
        private void GasTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GasTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 열량 트렌드 그래프
        /// </summary>
        private void CalorieTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new CalorieTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 공기질 트렌드 그래프
        /// </summary>
        private void AirQualityTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new Pages.AirQualityTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 수도 트렌드 그래프
        /// </summary>
        private void WaterTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new WaterTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 태양광 발전량 트렌드 그래프
        /// </summary>
        private void SolarTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new SolarTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 지열 트렌드 그래프
        /// </summary>
        private void GeothermalTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GeothermalTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 연료전지 트렌드 그래프
        /// </summary>
        private void FuelCellTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new FuelCellTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 연료전지 열량 트렌드 그래프
        /// </summary>
        private void FuelCellCalorieTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new FuelCellCalorieTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : IndoorUnitTrendForm 실행
        /// </summary>
        private void IndoorUnitTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new IndoorUnitTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : EquipmentTrendForm 실행
        /// </summary>
        private void EquipmentTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EquipmentTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : MultiTrendForm 실행
        /// </summary>
        private void MultiTrendMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new MultiTrendForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : DriverMonitorForm 실행
        /// </summary>
        private void RealTimeMeasurementMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new DriverMonitorForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : MetersMonitorForm 실행
        /// </summary>
        private void RealTimeMetersMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new MetersMonitorForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : IndoorUnitMonitorMenu 실행
        /// </summary>
        private void IndoorUnitMonitorMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new IndoorUnitMonitorForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : EquipmentMonitorMenu 실행
        /// </summary>
        private void EquipmentMonitorMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EquipmentMonitorForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : ThresholdsForm 실행
        /// </summary>
        private void ThresholdAnalysisMenu_Click(object sender, EventArgs e)
        {
            // The thresholds page is opened as a monitoring page with the countdown, unlike the
            // threshold setting pages under Management.
            ShowChildren(new ThresholdsForm(this), true);
        }

        /// <summary>
        /// 메뉴 이벤트 : WaterConsumptionAnalysisForm 실행
        /// </summary>
        private void WaterMonitoringMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new WaterConsumptionAnalysisForm(this), true);
        }

        private void WaterMonitoringDidMenu_Click(object sender, EventArgs e)
        {
            // Single instance: the field is cleared only by CompactDashboardForm_FormClosed, so a
            // click while the window is open does not create another.
            if (_CompactDashboardForm == null)
            {
                _CompactDashboardForm = new CompactDashboardForm();
                _CompactDashboardForm.FormClosed += CompactDashboardForm_FormClosed;
                _CompactDashboardForm.Show();
                return;
            }

            // An existing window is made topmost rather than activated, and it stays topmost
            // afterwards.
            _CompactDashboardForm.TopMost = true;
        }

        /// <summary>
        /// 메뉴 이벤트 : 제어 시스템 URL을 브라우저로 열기
        /// </summary>
        private void ControlSystemLinkMenu_Click(object sender, EventArgs e)
        {
            // The URL comes from the clicked item's Tag. A sender that is not a ToolStripMenuItem,
            // or an empty Tag, leads to the 'URL not set' warning.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            string url = menuItem == null ? string.Empty : Convert.ToString(menuItem.Tag);
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    // On .NET Framework, Process.Start with a URL goes through the shell, so the
                    // address opens in the default browser. Any failure is shown with its message
                    // instead of propagating.
                    System.Diagnostics.Process.Start(url);
                }
                catch (Exception ex)
                {
                    AppMessageBox.Show("제어 시스템 웹 주소를 열지 못했습니다.\r\n" + ex.Message, "제어 시스템 연동", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                AppMessageBox.Show("제어 시스템 URL이 설정되지 않았습니다.", "제어 시스템 연동", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 메뉴 이벤팉 : BuildingForm 실행
        /// </summary>
        private void BuildingMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new BuildingForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : PowerMeterForm 실행
        /// </summary>
        private void PowerMeterMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new PowerMeterForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : GasMeterForm 실행
        /// </summary>
        private void GasMeterMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GasMeterForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : CalorimeterForm 실행
        /// </summary>
        private void CalorimeterMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new CalorimeterForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : AirQualityMeterForm 실행
        /// </summary>
        private void AirQualityMeterMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new AirQualityMeterForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : WaterMeterForm 실행
        /// </summary>
        private void WaterMeterMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new WaterMeterForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 검ㆍ교정 내역 실행
        /// </summary>
        private void CalibrationHistoryMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new CalibrationHistoryForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 소모품 교체 내역 실행
        /// </summary>
        private void ReplacementHistoryMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new ReplacementHistoryForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 태양광 실행
        /// </summary>
        private void SolarMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new SolarForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 지열 실행
        /// </summary>
        private void GeothermalMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GeothermalForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 연료전지 실행
        /// </summary>
        private void FuelCellMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new FuelCellForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 실내기 실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndoorUnitMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new IndoorUnitForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : IndoorUnitControllerForm 실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndoorUnitControllerMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new IndoorUnitControllerForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 전력 단가 설정 폼 실행
        /// </summary>
        private void PowerPriceMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new PowerPriceForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 도시가소 단가 설정 폼 실행
        /// </summary>
        private void GasPriceMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new GasPriceForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 지역난방 단가 설정 폼 실행
        /// </summary>
        private void DistrictHeatingPriceMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new DistrictHeatingPriceForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 일간 감축 계획 실행
        /// </summary>
        private void DailyReductionPlan_Click(object sender, EventArgs e)
        {
            ShowChildren(new DailyPlanForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 월간 감축 계획 실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonthlyReductionPlan_Click(object sender, EventArgs e)
        {
            ShowChildren(new MonthlyPlanForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 년간 감축 계획 실행
        /// </summary>
        private void YearlyReductionPlan_Click(object sender, EventArgs e)
        {
            ShowChildren(new YearlyPlanForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 에너지 경보기준 설정 실행
        /// </summary>
        private void EnergyThresholdMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EnergyThresholdForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 대기질 경보기준 설정 실행
        /// </summary>
        private void AirQualityThresholdMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new AirQualityThresholdForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : EfficiencyAnalyzerForm 실행
        /// </summary>
        private void EfficiencyAnalyzerMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EfficiencyAnalyzerForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 설비 정보 실행
        /// </summary>
        private void EquipmentMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new EquipmentForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 미터 그룹 실행
        /// </summary>
        private void MeterGroupMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new MeterGroupForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 냉방 설정 정보 실행
        /// </summary>
        private void MonthlyAirConditionMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new CoolingSettingForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : SystemLogForm 실행
        /// </summary>
        private void SystemLogMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new SystemLogForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : Manual 실행
        /// </summary>
        private void ManualMenu_Click(object sender, EventArgs e)
        {
            // Opens manual.pdf from the application folder with the program the shell associates
            // with PDF files.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\manual.pdf");
        }

        /// <summary>
        /// 메뉴 이벤트 : FAQ 실행
        /// </summary>
        private void FaqMenu_Click(object sender, EventArgs e)
        {
            ShowChildren(new FrequentlyAskedQuestionsForm());
        }

        /// <summary>
        /// 메뉴 이벤트 : 제품정보 실행
        /// </summary>
        private void AboutMenu_Click(object sender, EventArgs e)
        {
            // Shown modally and outside the MDI area, so the current page stays open and the
            // refresh timer keeps running behind it.
            using (var form = new AboutForm())
                form.ShowDialog();
        }

        /// <summary>
        /// 메뉴 이벤트 : 설정 실행
        /// </summary>
        private async void SettingsMenu_Click(object sender, EventArgs e)
        {
            // ShowChildren keeps at most one MDI child, so checking index 0 tells whether the
            // settings page is already open; if it is, the click does nothing.
            if (MdiChildren.Length == 0 || MdiChildren[0].GetType() != typeof(SettingsForm))
            {
                using (var authorizationForm = new AuthorizationForm(null))
                if (authorizationForm.ShowDialog() == DialogResult.OK)
                {
                    // Authorization comes first, and only then are the timer and collection
                    // stopped, so a cancelled dialog changes nothing.
                    if (!CloseAllChildren())
                        return;

                    StopRefreshTimer();

                    using (WaitMessageForm.Open(this, "데이터 수집 중지중입니다.\r\n잠시만 기다려 주세요."))
                    {
                        // The wait form stays up until both monitors have stopped. Only
                        // settings-manager and value-manager monitoring are stopped here;
                        // recording keeps running.
                        await StopDataCollectionAsync();
                    }

                    // Opened without monitor, so no refresh countdown runs while settings are
                    // edited.
                    ShowChildren(new SettingsForm());
                }
            }
        }

        /// <summary>
        /// Stops both monitors in parallel on pool threads and completes when both have finished.
        /// If either stop throws, awaiting WhenAll rethrows that exception to the caller.
        /// </summary>
        private async Task StopDataCollectionAsync()
        {
            var settingsTask = Task.Run(() => Program.SettingsManager.StopMonitoring());
            var valueTask = Task.Run(() => Program.ValueManager.StopMonitoring());

            await Task.WhenAll(settingsTask, valueTask);
        }

        /// <summary>
        /// 새로고침 타이머 이벤트
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Runs once per second on the UI thread, because RefreshTimer is a Windows Forms timer
            // with a 1000 ms interval.
            _elapsedSeconds++;

            //타이머 카운터 값
            var interval = Helper.GetRefreshInterval();

            //타이머 갱신
            var duration = new TimeSpan(0, 0, interval - _elapsedSeconds);
            // Example: with an interval of 60, the tenth tick gives a duration of 50 seconds and
            // the label reads '(00:50)'. Only the minute and second parts are formatted, so for
            // intervals of an hour or more the hour is dropped.
            if (InvokeRequired)
            {
                Invoke((Action)(() =>
                {
                    RefreshCounter.Text = string.Format("{0} ({1:mm\\:ss})", Translation.Refresh, duration);
                }));
            }
            else
            {
                RefreshCounter.Text = string.Format("{0} ({1:mm\\:ss})", Translation.Refresh, duration);
            }

            // At the interval the label has just shown 00:00. The event then fires and the count
            // restarts, so with an interval of 60 a refresh happens every 60 ticks.
            if (_elapsedSeconds >= interval)
            {
                //새로고침 이벤트 발생시킴
                RaiseRefreshEvent?.Invoke(this, new EventArgs());

                //타이머 값 초기화
                _elapsedSeconds = 0;
            }
        }

        /// <summary>
        /// 경보관리자 : AlarmOccured 이벤트
        /// </summary>
        private void AlarmManager_AlarmOccurred(object sender, AlarmOccurredEventArgs e)
        {
            // May be raised on any thread that reports an alarm; SetStatusText and AddLogDelegate
            // each marshal to the UI thread themselves.
            SetStatusText(e.Message);

            // The source is converted to its display text before queuing, so only strings are
            // passed to the UI thread.
            var source = AlarmManager.SourceToString(e.Source);
            AddLogDelegate(e.AlarmLevel, source, e.Message);
        }

        /// <summary>
        /// 설정관리자 : Settings Saved 이벤트
        /// </summary>
        private void SettingsManager_Saved(object sender, EventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.SettingsSave, AlarmLevel.Information, Translation.Report7);

            // The InvokeRequired check lets this run on whichever thread raises Saved. Only the
            // demonstration sign and the link menu are refreshed; the other visibility rules in
            // InitializeMenu are not reapplied.
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    DemonstrationSign.Visible = Program.SettingsManager.Settings.Demonstration;
                    InitializeControlSystemLinkMenu();
                }));
            }
            else
            {
                DemonstrationSign.Visible = Program.SettingsManager.Settings.Demonstration;
                InitializeControlSystemLinkMenu();
            }
        }

        /// <summary>
        /// 설정관리자 : SaveFailed 이벤트
        /// </summary>
        private void SettingsManager_SaveFailed(object sender, System.IO.ErrorEventArgs e)
        {
            // The exception carried by ErrorEventArgs is logged as an Error alarm under the
            // settings source.
            Program.AlarmManager.Report(sender, AlarmSource.SettingsError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 설정 관리자 : MonitoringStopFailed 이벤트
        /// </summary>
        private void SettingsManager_MonitoringStopFailed(object sender, System.IO.ErrorEventArgs e)
        {
            // The sender is passed on as an IDriver, so a sender of any other type becomes null in
            // the report.
            var driver = sender as IDriver;
            Program.AlarmManager.Report(driver, AlarmSource.MonitoringError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 설정 관리자 : MonitoringStopped 이벤트
        /// </summary>
        private void SettingsManager_MonitoringStopped(object sender, EventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.MonitoringStop, AlarmLevel.Information, Translation.Report8);
        }

        /// <summary>
        /// 설정 관리자 : MonitoringStartFailed 이벤트
        /// </summary>
        private void SettingsManager_MonitoringStartFailed(object sender, System.IO.ErrorEventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.MonitoringError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 설정 관리자 : MonitoringStart 이벤트
        /// </summary>
        private void SettingsManager_MonitoringStart(object sender, EventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.MonitoringStart, AlarmLevel.Information, Translation.Report9);
        }

        /// <summary>
        /// 기록 관리자 : RecordingError 이벤트
        /// </summary>
        private void RecordManager_RecordingError(object sender, System.IO.ErrorEventArgs e)
        {
            // All recording events are forwarded to the alarm log: failures at Error level with
            // the exception message, start and stop at Information level.
            Program.AlarmManager.Report(sender, AlarmSource.RecordingError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 기록 관리자 : RecordingStopFailed 이벤트
        /// </summary>
        private void RecordManager_RecordingStopFailed(object sender, System.IO.ErrorEventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.RecordingError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 기록 관리자 : RecordingStopped 이벤트
        /// </summary>
        private void RecordManager_RecordingStopped(object sender, EventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.RecordingStop, AlarmLevel.Information, Translation.Report11);
        }

        /// <summary>
        /// 기록 관리자 : RecordingStartFailed 이벤트
        /// </summary>
        private void RecordManager_RecordingStartFailed(object sender, System.IO.ErrorEventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.RecordingError, AlarmLevel.Error, e.GetException().Message);
        }

        /// <summary>
        /// 기록 관리자 : RecordingStart 이벤트
        /// </summary>
        private void RecordManager_RecordingStart(object sender, EventArgs e)
        {
            Program.AlarmManager.Report(sender, AlarmSource.RecordingStart, AlarmLevel.Information, Translation.Report10);
        }

        /// <summary>
        /// 버튼 이벤트 : 로그 숨기기
        /// </summary>
        private void CloseLog_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the rows stay and keep being added while it is hidden.
            LogPanel.Visible = false;
        }

        /// <summary>
        /// 버튼 이벤트 : 로그 지우기
        /// </summary>
        private void ClearLog_Click(object sender, EventArgs e)
        {
            LogList.Items.Clear();
            // The title count is refreshed together with the list, so it reads 0 afterwards.
            LogTitle.Text = string.Format("{0} ({1:N0})", Translation.SystemLog, LogList.Items.Count);
        }

        /// <summary>
        /// 툴바 버튼 이벤트 : SystemLog 보기
        /// </summary>
        private void LogToggle_Click(object sender, EventArgs e)
        {
            // Toggles either way, independent of the ShowLog setting applied at startup.
            LogPanel.Visible = !LogPanel.Visible;
        }

        private void LogToggle_MouseEnter(object sender, EventArgs e)
        {
            LogToggle.ForeColor = Color.Black;
        }

        private void LogToggle_MouseLeave(object sender, EventArgs e)
        {
            // Restores the ControlDarkDark color the designer gives this label.
            LogToggle.ForeColor = Color.FromKnownColor(KnownColor.ControlDarkDark);
        }

        private void CompactDashboardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handler, disposes the window and clears the field, so the next menu
            // click creates a fresh window.
            _CompactDashboardForm.FormClosed -= CompactDashboardForm_FormClosed;
            _CompactDashboardForm.Dispose();
            _CompactDashboardForm = null;
        }
        #endregion
    }
}
