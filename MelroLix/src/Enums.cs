using System.Data.SqlClient;
using System.Data.Entity;

namespace MelroLix
{
    /// <summary>
    /// 데이터베이스의 상태를 나타냅니다.
    /// </summary>
    public enum DatabaseState
    {
        /// <summary>
        /// 데이터베이스에 연결되지 않은 상태
        /// </summary>
        Close,

        /// <summary>
        /// 데이터베이스에 연결된 상태
        /// </summary>
        Exist,

        /// <summary>
        /// 호환할 수 없는 버전의 데이터베이스 인 경우
        /// </summary>
        WrongVersion,

        /// <summary>
        /// 테이블 스키마 정보가 없는 경우       
        /// </summary>
        NotExist,

        /// <summary>
        /// 테이블 계정 정보가 다를 경우   
        /// </summary>
        InvalidAccount,
    }

    /// <summary>
    /// 데이터 검색 주기를 나타냅니다.
    /// </summary>
    public enum SearchPeriod
    {
        /// <summary>
        /// 하루를 검색합니다.
        /// </summary>
        Daily,

        /// <summary>
        /// 한달을 검색합니다.
        /// </summary>
        Monthly,

        /// <summary>
        /// 1년을 검색합니다.
        /// </summary>
        Yearly,

        /// <summary>
        /// 사용자 지정 기간을 검색합니다.
        /// </summary>
        Period,
    }
}
