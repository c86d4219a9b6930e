/*
 * Decodes one block of meter registers into seven measurements and publishes each one as a
 * property that raises PropertyChanged when written. SetData is the only writer. It takes fixed
 * register pairs, joins each pair into a 32-bit float or unsigned integer through GetFloat or
 * GetUInt32, and assigns the result, so every poll raises seven change notifications in a fixed
 * order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Renmevik.Drivers.BeldeLia
{
    [Serializable]
    public class MeasureValue : INotifyPropertyChanged
    {
        /// <summary>유량</summary>
        private double _FlowRate;
        /// <summary>열량</summary>
        private double _Calories;
        /// <summary>유속</summary>
        private double _Speed;
        /// <summary>급수온도</summary>
        private double _SupplyTemperature;
        /// <summary>환수온도</summary>
        private double _ReturnTemperature;
        /// <summary>적산유량</summary>
        private uint _TotalFlowRate;
        /// <summary>적산열량</summary>
        private uint _TotalCalories;
        /// <summary>
        /// The backing delegate is left out of serialization, so a deserialized copy keeps its
        /// values but starts with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>유량</summary>
        public double FlowRate
        {
            get { return _FlowRate; }
            // Setters are private so only SetData can change values, and they notify on every
            // assignment even when the value is unchanged.
            private set
            {
                _FlowRate = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>열량</summary>
        public double Calories
        {
            get { return _Calories; }
            private set
            {
                _Calories = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>유속</summary>
        public double Speed
        {
            get { return _Speed; }
            private set
            {
                _Speed = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>적산유량</summary>
        public uint TotalFlowRate
        {
            get { return _TotalFlowRate; }
            private set
            {
                _TotalFlowRate = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>적산열량</summary>
        public uint TotalCalories
        {
            get { return _TotalCalories; }
            private set
            {
                _TotalCalories = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>급수온도</summary>
        public double SupplyTemperature
        {
            get { return _SupplyTemperature; }
            private set
            {
                _SupplyTemperature = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>환수온도</summary>
        public double ReturnTemperature
        {
            get { return _ReturnTemperature; }
            private set
            {
                _ReturnTemperature = value;
                NotifyPropertyChanged();
            }
        }
        public MeasureValue()
        {

        }
        /// <summary>
        /// Modbus 데이터를 읽음
        /// </summary>
        /// <param name="registers">Modbus 레지스터 데이터</param>
        internal void SetData(ushort[] registers)
        {
            // The array must hold at least 36 registers because index 35 is read; a shorter array
            // throws IndexOutOfRangeException partway through, after earlier properties were
            // already set. Each value uses two registers, with the higher index as the high word,
            // and registers 8–27 and 30–31 are not used.
            FlowRate = GetFloat(registers[1], registers[0]); // 유량
            Calories = GetFloat(registers[3], registers[2]); // 열량
            Speed = GetFloat(registers[5], registers[4]); // 유속
            // Totals are decoded as unsigned integers, not floats: registers[6]=0x0002 and
            // registers[7]=0x0001 give 0x00010002 = 65538.
            TotalFlowRate = GetUInt32(registers[7], registers[6]); // 적산 유량
            TotalCalories = GetUInt32(registers[29], registers[28]); // 적산 열량
            SupplyTemperature = GetFloat(registers[33], registers[32]); // 급수 온도
            ReturnTemperature = GetFloat(registers[35], registers[34]); // 환수 온도
        }
        /// <summary>
        /// 32-bit unsigned integer를 UInt32로 변환
        /// </summary>
        /// <param name="highOrderValue">상위 Word</param>
        /// <param name="lowOrderValue">하위 Word</param>
        /// <returns>변환된 unsigned 정수</returns>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            // On a little-endian host the low word's bytes come first, so the result is
            // high×65536+low; BitConverter follows the machine's byte order.
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        /// <summary>
        /// 32-bit IEEE 754 부동 소수점 데이터를 float로 변환
        /// </summary>
        /// <param name="highOrderValue">상위 WORD</param>
        /// <param name="lowOrderValue">하위 WORD</param>
        private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            // Builds the bytes the same way as GetUInt32, then reads them as IEEE 754 bits: high
            // 0x3F80 and low 0x0000 give bytes 00 00 80 3F, which is 1.0f. The result is widened
            // to double when stored.
            return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter raises the event
        /// for itself.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
