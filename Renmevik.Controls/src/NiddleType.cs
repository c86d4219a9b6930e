namespace Renmevik.Controls
{


    /// <summary>
    /// 바늘의 유형을 표현합니다.
    /// </summary>
    public enum NiddleType
    {
        /// <summary>
        /// 바의 아래 부분에 표시되는 윗쪽 방향 화살표
        /// </summary>
        UpArrow = 0,
        /// <summary>
        /// 바의 위 부분에 표시되는 아랫쪽 방향 화살표
        /// </summary>
        DownArrow = 1,
        /// <summary>
        /// 배경색과 이질적인 바 형태의 바늘
        /// </summary>
        Bar = 2
    }
}
