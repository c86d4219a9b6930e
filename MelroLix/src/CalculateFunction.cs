using System.ComponentModel;

namespace MelroLix
{
    /// <summary>
    /// 계산 함수를 지정합니다.
    /// </summary>
    public enum CalculateFunction
    {
        /// <summary>
        /// 더하기(+)
        /// </summary>
        [Description("더하기(+)")]
        Add,

        /// <summary>
        /// 빼기(-)
        /// </summary>
        [Description("빼기(-)")]
        Subtract,

        /// <summary>
        /// 곱하기
        /// </summary>
        [Description("곱하기(×)")]
        Multiply,

        /// <summary>
        /// 나누기
        /// </summary>
        [Description("나누기(÷)")]
        Division,
    }
}
