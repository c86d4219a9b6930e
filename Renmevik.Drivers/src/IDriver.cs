using System;

namespace Renmevik.Drivers
{
    /// <summary>
    /// 통신 이벤트 핸들러 입니다.
    /// </summary>
    public delegate void DataReadEventHandler(object sender, DataReadEventArgs e);

    /// <summary>
    /// 오류 발생 이벤트 핸들러 입니다.
    /// </summary>
    public delegate void ErrorOccurredEventHandler(object sender, ErrorOccurredEventArgs e);

    /// <summary>
    /// Renmevik 드라이버 인터페이스 입니다.
    /// </summary>
    public interface IDriver : ITerminal
    {
        /// <summary>
        /// 고유 아이디 입니다.
        /// </summary>
        Guid DriverId { get; }

        /// <summary>
        /// 드라이버의 명칭 입니다.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// 드라이버 수집 데이터의 총개수 입니다.
        /// </summary>
        int PointCount { get; }

        /// <summary>
        /// 드라이버의 실패 여부 입니다.
        /// </summary>
        bool Failed { get; }

        /// <summary>
        /// 주어진 인덱스에 해당하는 수집 데이터 값 입니다.
        /// </summary>
        /// <param name="index">데이터 인덱스 입니다.</param>
        /// <returns>수집 데이터 값</returns>
        double GetPointValue(int index);

        /// <summary>
        /// 주어진 인덱스에 해당하는 수집 데이터 명칭 입니다.
        /// </summary>
        /// <param name="index">데이터 인덱스 입니다.</param>
        /// <returns>수집 데이터 명칭</returns>
        string GetPointName(int index);

    }
}
