/*
 * Holds one reading of seven shared-metering quantities decoded from a block of Modbus registers.
 * SetData is the only writer. It turns each pair of registers into a signed 32-bit integer with
 * GetInt32, scales it, and assigns it through the private setters. Each setter raises
 * PropertyChanged with its own property name. Registers come in pairs with the high word first,
 * starting at index 0, and a block of exactly 14 registers also carries the reverse reading.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS 공동수전 AMR 계측데이터
    /// </summary>
    [Serializable]
    public class AmrMeasureValue : INotifyPropertyChanged
    {
        /// <summary>
        /// 전기
        /// </summary>
        private double _Electricity = default(double);

        /// <summary>
        /// 가스
        /// </summary>
        private double _Gas = default(double);

        /// <summary>
        /// 수도
        /// </summary>
        private double _Water = default(double);

        /// <summary>
        /// 온수
        /// </summary>
        private double _HotWater = default(double);

        /// <summary>
        /// 열량
        /// </summary>
        private double _Heat = default(double);

        /// <summary>
        /// 냉방
        /// </summary>
        private double _Cool = default(double);

        /// <summary>
        /// 역전
        /// </summary>
        private double _ReverseElectricity = default(double);

        /// <summary>
        /// 속성값이 변경되면 발생
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// 전기
        /// </summary>
        public double Electricity
        {
            get { return this._Electricity; }
            // The setter is private, so values change only through SetData, and it raises
            // PropertyChanged on every assignment even when the new value equals the old one; the
            // other six properties follow the same rule.
            private set
            {
                this._Electricity = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 가스
        /// </summary>
        public double Gas
        {
            get { return this._Gas; }
            private set
            {
                this._Gas = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수도
        /// </summary>
        public double Water
        {
            get { return this._Water; }
            private set
            {
                this._Water = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 온수
        /// </summary>
        public double HotWater
        {
            get { return this._HotWater; }
            private set
            {
                this._HotWater = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 열량
        /// </summary>
        public double Heat
        {
            get { return this._Heat; }
            private set
            {
                this._Heat = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 냉방
        /// </summary>
        public double Cool
        {
            get { return this._Cool; }
            private set
            {
                this._Cool = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 역전
        /// </summary>
        public double ReverseElectricity
        {
            get { return this._ReverseElectricity; }
            private set
            {
                this._ReverseElectricity = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// AmrMeasureValue 클래스 인스턴스 생성
        /// </summary>
        public AmrMeasureValue()
        {
        }

        /// <summary>
        /// 데이터 설정
        /// </summary>
        /// <param name="registers">Modbus 레지스터</param>
        internal void SetData(ushort[] registers)
        {
            // Electricity is scaled up by 10, while the other quantities are scaled down by 100;
            // for example, registers 0x0000 and 0x04D2 give 1234, which is stored as 12340. The
            // array must hold at least 12 registers, or the indexing throws
            // IndexOutOfRangeException partway through, leaving the earlier properties already
            // updated.
            this.Electricity = this.GetInt32(registers[0], registers[1]) * 10.0;
            // A raw value of 1234 becomes 12.34; a high word of 0x8000 or more gives a negative
            // reading because GetInt32 is signed.
            this.Gas = this.GetInt32(registers[2], registers[3]) * 0.01;
            this.Water = this.GetInt32(registers[4], registers[5]) * 0.01;
            this.HotWater = this.GetInt32(registers[6], registers[7]) * 0.01;
            this.Heat = this.GetInt32(registers[8], registers[9]) * 0.01;
            this.Cool = this.GetInt32(registers[10], registers[11]) * 0.01;

            // Only a block of exactly 14 registers carries the reverse reading; with 12, 13 or
            // more than 14 registers, ReverseElectricity keeps its previous value, which is zero
            // on a new instance.
            if (registers.Length == 14)
            {
                this.ReverseElectricity = this.GetInt32(registers[12], registers[13]) * 10.0;
            }
        }

        /// <summary>
        /// 32비트 정수값 획득
        /// </summary>
        /// <param name="highOrderValue">상위 바이트</param>
        /// <param name="lowOrderValue">하위 바이트</param>
        /// <returns>32비트 정수</returns>
        private int GetInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            // BitConverter writes each word in machine byte order; on little-endian hardware,
            // putting the low word's bytes first and the high word's after reads back as high *
            // 65536 + low, so high 0x0001 and low 0x0002 give 65538, and high 0xFFFF with low
            // 0xFFFF gives -1.
            byte[] low = BitConverter.GetBytes(lowOrderValue);
            byte[] high = BitConverter.GetBytes(highOrderValue);
            byte[] buffer = low.Concat(high).ToArray();

            return BitConverter.ToInt32(buffer, 0);
        }

        /// <summary>
        /// 속성 변경 이벤트 발생
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            // Nothing is raised when no handler is attached; the event field is NonSerialized, so
            // a deserialized instance starts with no subscribers.
            if (this.PropertyChanged != null)
            {
                // CallerMemberName fills propertyName with the calling setter's property name,
                // such as Gas, so the setters pass no argument.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
