using System;

namespace Renmevik.Drivers
{
    /// <summary>
    /// Renmevik 터미널 인터페이스 입니다.
    /// </summary>
    public interface ITerminal
    {
        /// <summary>
        /// 각 터미널 객체의 이름 입니다.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 터미널 객체의 활성화 상태 입니다.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// 터미널 통신 시작 이벤트 핸들러 입니다.
        /// </summary>
        event EventHandler Started;

        /// <summary>
        /// 터미널 통신 종료 이벤트 핸들러 입니다.
        /// </summary>
        event EventHandler Stopped;

        /// <summary>
        /// 터미널 데이터 읽기 이벤트 핸들러 입니다.
        /// </summary>
        event DataReadEventHandler DataRead;

        /// <summary>
        /// 터미널 오류 발생 이벤트 핸들러 입니다.
        /// </summary>
        event ErrorOccurredEventHandler ErrorOccurred;

        /// <summary>
        /// 터미널 통신 시작 메소드 입니다.
        /// </summary>
        void Start();

        /// <summary>
        /// 터미널 통신 종료 메소드 입니다.
        /// </summary>
        void Stop();
    }

}
