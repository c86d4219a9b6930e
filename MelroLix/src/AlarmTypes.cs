/*
 * Defines three alarm severities, the alarm sources grouped by area (database, canvas, input data,
 * export, settings, driver, monitoring, recording and program), and the handler signature for
 * alarm events.
 */
using MelroLix.ViewModels;

namespace MelroLix
{
    public enum AlarmLevel
    {
        Information,

        Warning,

        Error,
    }

    public enum AlarmSource
    {
        /// <summary>
        /// NotUse is the first member, so an AlarmSource that has not been assigned holds NotUse.
        /// </summary>
        NotUse,

        // 데이터베이스 관련
        DatabaseCreate,

        DatabaseBackup,

        DatabaseClear,

        DatabaseReset,

        DatabaseError,

        #region [ 캔버스 관련 ]

        CanvasError,

        CanvasSave,

        CanvasLoad,

        #endregion

        #region [ 입력데이터 관련 ]

        InputDataModify,

        InputDataWarning,

        #endregion

        #region [ 데이터 내보내기 ]

        DataExport,

        #endregion

        #region [ 환경설정 관련 ]

        SettingsSave,

        SettingsLoad,

        SettingsReset,

        SettingsError,

        #endregion

        #region [ 드라이버 관련 ]

        DriverStart,

        DriverStop,

        DriverError,

        #endregion

        #region [ 모니터링 실행 ]

        MonitoringStart,

        MonitoringStop,

        MonitoringError,

        #endregion

        #region [ 데이터 저장 ]

        RecordingStart,

        RecordingStop,

        RecordingError,

        #endregion

        #region [ 프로그램 ]

        Application,
        AboveThresholds,
        LowEfficiency,

        #endregion
    }

    /// <summary>
    /// AlarmOccurredEventArgs comes from the MelroLix.ViewModels namespace imported above.
    /// </summary>
    public delegate void AlarmOccurredEventHandler(object sender, AlarmOccurredEventArgs e);
}
