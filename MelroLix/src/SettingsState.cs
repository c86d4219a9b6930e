namespace MelroLix
{
    /// <summary>
    /// 프로그램의 설정 상태를 나타냅니다.
    /// </summary>
    public enum SettingsState
    {
        /// <summary>
        /// 프로그램이 정상적으로 실행 가능한 경우
        /// </summary>
        Normal,

        /// <summary>
        /// 데이터베이스 연결에 문제가 있는 경우
        /// </summary>
        DatabaseError,

        /// <summary>
        /// 데이터 연결에 문제가 있는 경우
        /// </summary>
        DataConnectionsError,
    }
}
