/*
 * Holds one coloured range of the gauge: an integer Start to End span with a caption and two
 * colours. It raises PropertyChanged after every setter, so a ScaleCollection holding it can
 * forward the change. The Start and End setters keep Start <= End by moving the other bound.
 * Equality is by value on Start, End and ForeColor, and ScaleCollection relies on it when
 * rejecting duplicates and removing items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Renmevik.Controls
{
    /// <summary>
    /// 요소와 함께 표시될 수 있는 범위를 표현합니다.
    /// </summary>
    [Serializable]
    public class Scale : IEquatable<Scale>
    {
        /// <summary>
        /// Raised after every set, even when the new value equals the old one, and it does not say
        /// which property changed.
        /// </summary>
        public event EventHandler PropertyChanged;


        private int _Start;
        /// <summary>
        /// 범위의 시작을 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("범위의 시작입니다.")]
        public int Start
        {
            get { return _Start; }
            set
            {
                // End 값 보다 초과된 값을 설정하려고 하면
                if (_End < value)
                    // End 값도 같이 변경합니다.
                    _End = value;

                // A Start above End drags End along: with the range 10..20, setting Start to 30
                // leaves both at 30, and only one event is raised.
                _Start = value;

                // PropertyChanged 이벤트 핸들러가 참조중이면
                if (PropertyChanged != null)
                    // 이벤트 핸들러에게 값이 설정되었음을 알립니다.
                    PropertyChanged(this, EventArgs.Empty);
            }
        }


        private int _End;
        /// <summary>
        /// 범위의 끝을 읽거나 설정합니다.
        /// </summary>
        [Category("Behavior"), Description("범위의 끝입니다.")]
        public int End
        {
            get { return _End; }
            set
            {
                // Start 값 보다 작은 값을 설정하려고 하면
                if (value < _Start)
                    // Start 값도 같이 변경합니다.
                    _Start = value;

                // A End below Start drags Start down: with the range 10..20, setting End to 5
                // gives 5..5.
                _End = value;

                // PropertyChanged 이벤트 핸들러가 참조중이면
                if (PropertyChanged != null)
                    // 이벤트 핸들러에게 값이 설정되었음을 알립니다.
                    PropertyChanged(this, EventArgs.Empty);
            }
        }


        private string _Text;
        /// <summary>
        /// 범위를 나타내는 텍스트를 읽거나 설정합니다.
        /// </summary>
        [Category("Appearance"), Description("범위를 나타내는 텍스트입니다.")]
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;

                // PropertyChanged 이벤트 핸들러가 참조중이면
                if (PropertyChanged != null)
                    // 이벤트 핸들러에게 값이 설정되었음을 알립니다.
                    PropertyChanged(this, EventArgs.Empty);
            }
        }


        private Color _BackColor;
        /// <summary>
        /// 범위를 표시하기 위해 사용되는 배경색을 읽거나 설정합니다.
        /// </summary>
        [Category("Appearance"), Description("범위를 표시하는 배경색입니다.")]
        public Color BackColor
        {
            get { return _BackColor; }
            set
            {
                _BackColor = value;

                // PropertyChanged 이벤트 핸들러가 참조중이면
                if (PropertyChanged != null)
                    // 이벤트 핸들러에게 값이 설정되었음을 알립니다.
                    PropertyChanged(this, EventArgs.Empty);
            }
        }

        private Color _ForeColor;
        /// <summary>
        /// 범위를 표시하기 위해 사용되는 전경색을 읽거나 설정합니다.
        /// </summary>
        [Category("Appearance"), Description("범위를 표시하는 전경색입니다.")]
        public Color ForeColor
        {
            get { return _ForeColor; }
            set
            {
                _ForeColor = value;

                // PropertyChanged 이벤트 핸들러가 참조중이면
                if (PropertyChanged != null)
                    // 이벤트 핸들러에게 값이 설정되었음을 알립니다.
                    PropertyChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Scale Object의 새 인스턴스를 초기화합니다.
        /// </summary>
        public Scale()
        {
            // No handler can be attached yet, so these sets raise nothing. A new range is an empty
            // 0..0 span captioned "Scale".
            Start = 0;
            End = 0;
            Text = "Scale";
            BackColor = Color.Gray;
            ForeColor = Color.Black;
        }


        /// <summary>
        /// 두 Scale의 값이 같은지 확인합니다.
        /// </summary>
        /// <param name="left">연산자 왼쪽의 값입니다.</param>
        /// <param name="right">연산자 오른쪽의 값입니다.</param>
        /// <returns>두 Scale의 값이 같으면 true, 그렇지 않으면 false입니다.</returns>
        public static bool operator ==(Scale left, Scale right)
        {
            // EqualityComparer.Default checks for null on either side before calling
            // Equals(Scale), so two nulls compare equal and null against an instance compares
            // unequal.
            return EqualityComparer<Scale>.Default.Equals(left, right);
        }


        /// <summary>
        /// 두 Scale의 값이 다른지 확인합니다.
        /// </summary>
        /// <param name="left">연산자 왼쪽의 값입니다.</param>
        /// <param name="right">연산자 오른쪽의 값입니다.</param>
        /// <returns>두 Scale의 값이 다르면 true, 그렇지 않으면 false입니다.</returns>
        public static bool operator !=(Scale left, Scale right)
        {
            return !(left == right);
        }


        /// <summary>
        /// 비교한 인스턴스와 현재 Scale 인스턴스가 서로 값이 같은지 판정합니다.
        /// </summary>
        /// <param name="obj">현재 Scale 인스턴스와 비교할 Object입니다.</param>
        /// <returns>두 값이 서로 같으면 true, 같지 않으면 false입니다.</returns>
        public override bool Equals(object obj)
        {
            // A null, or any object that is not a Scale, becomes null through as and so compares
            // unequal.
            return Equals(obj as Scale);
        }


        /// <summary>
        /// 비교한 인스턴스의 해시 값을 반환합니다.
        /// </summary>
        /// <returns>인스턴스의 해시 값입니다.</returns>
        public override int GetHashCode()
        {
            // Folds each field in by multiply-and-add; overflow wraps silently because C# integer
            // arithmetic is unchecked by default.
            var hashCode = -676213000;
            hashCode = hashCode * -1521134295 + _Start.GetHashCode();
            hashCode = hashCode * -1521134295 + _End.GetHashCode();
            hashCode = hashCode * -1521134295 + _ForeColor.GetHashCode();
            return hashCode;
        }


        /// <summary>
        /// 비교한 인스턴스와 현재 Scale 인스턴스가 서로 값이 같은지 판정합니다.
        /// </summary>
        /// <param name="other">현재 Scale 인스턴스와 비교할 Object입니다.</param>
        /// <returns>두 값이 서로 같으면 true, 같지 않으면 false입니다.</returns>
        public bool Equals(Scale other)
        {
            // The other != null test goes through the overloaded operator to EqualityComparer,
            // which handles null before calling back here, so there is no recursion. Text and
            // BackColor are not compared, so ranges that differ only in those count as equal.
            return other != null &&
                   _Start == other._Start &&
                   _End == other._End &&
                   EqualityComparer<Color>.Default.Equals(_ForeColor, other._ForeColor);
        }
    }
}
