using System;

namespace Renmevik.Drivers
{
    /// <summary>
    /// Renmevik 드라이버 집합 인터페이스 입니다.
    /// </summary>
    public interface IDriverSet : ITerminal
    {
        /// <summary>
        /// 고유 아이디 입니다.
        /// </summary>
        Guid DriverSetId { get; }

        /// <summary>
        /// 각 드라이버 세트 객체의 실패 여부 입니다.
        /// </summary>
        bool Failed { get; }

        /// <summary>
        /// 포함된 드라이버 목록 입니다.
        /// </summary>
        DriverCollection Drivers { get; }
    }
}
