namespace Renmevik.Controls
{
    /// <summary>
    /// 컨트롤의 Title 값을 표시할 위치를 나타냅니다.
    /// </summary>
    public enum TitleAlignment
    {
        /// <summary>
        /// 컨트롤의 상단에 Title 값을 표시합니다.
        /// </summary>
        Top = 1,


        /// <summary>
        /// 컨트롤의 좌측에 Title 값을 표시합니다.
        /// </summary>
        Left = 2
    }
}
