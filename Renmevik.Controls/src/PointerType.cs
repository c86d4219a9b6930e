namespace Renmevik.Controls
{
    /// <summary>
    /// 포인터의 유형을 표현합니다.
    /// </summary>
    public enum PointerType
    {
        /// <summary>
        /// 포인터를 원의 형태로 표시합니다.
        /// </summary>
        CirclePoint = 0,


        /// <summary>
        /// 포인터를 포인팅하는 값에 해당하는 Scale의 범위만큼 바 형태로 표시합니다.
        /// </summary>
        RangeBar = 1
    }
}
