namespace Renmevik.Controls
{
    /// <summary>
    /// 컨트롤의 Value 값을 표시할 위치를 나타냅니다.
    /// </summary>
    public enum ValueAlignment
    {
        /// <summary>
        /// 컨트롤의 상단에 Value 값을 표시합니다.
        /// </summary>
        Top = 1,


        /// <summary>
        /// 컨트롤의 우측에 Value 값을 표시합니다.
        /// </summary>
        Right = 2
    }
}
