/*
 * Holds one decoded snapshot of a power meter's block of 20 holding registers and raises
 * PropertyChanged as each reading is stored. After each poll, the owning driver passes the raw
 * register array to SetData. SetData splits the array into ten two-register pairs and combines
 * each pair, high word first, into either an unsigned 32-bit integer (energies and powers) or a
 * 32-bit float (voltages and currents). Each result is assigned through a private setter. Reading
 * a property never touches the device; it returns the last stored value, which stays zero until
 * the first SetData.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.PSTec {
    /// <summary>
    /// PSTec-Hcum전력계 데이터 클래스<br />
    /// 제조사 : PS-Tec<br />
    /// 제조사 URL : <a href="http://pstec.co.kr/">http://pstec.co.kr</a>
    /// </summary>
    [Serializable()]
    public class ElectricPower : INotifyPropertyChanged {
        #region INotifyPropertyChanged Members
        /// <summary>
        /// 프로퍼티 변경 이벤트
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Backing fields for the readings, filled only by SetData; each takes the register pair at
        /// twice its position in this field order, e.g. _VoltageR (third field) comes from
        /// registers 4 and 5.
        /// </summary>
        private uint _Energy;
        private uint _LostEnergy;
        /// <summary>
        /// Voltages and currents are kept as double although they are decoded as 32-bit floats; the
        /// float is widened when stored.
        /// </summary>
        private double _VoltageR;
        private double _VoltageS;
        private double _VoltageT;
        private double _CurrentR;
        private double _CurrentS;
        private double _CurrentT;
        private uint _ActivePower;
        private uint _ReactivePower;
        #endregion

        #region Public Properties
        /// <summary>
        /// 유효전력량
        /// </summary>
        public uint Energy {
            get { return this._Energy; }
            // The setter is private so only SetData changes readings; like every setter here it
            // raises PropertyChanged on each assignment, even when the value is unchanged.
            private set {
                this._Energy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 손실전력량
        /// </summary>
        public uint LostEnergy {
            get { return this._LostEnergy; }
            private set {
                this._LostEnergy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전압 R상
        /// </summary>
        public double VoltageR {
            get { return this._VoltageR; }
            private set {
                this._VoltageR = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전압 S상
        /// </summary>
        public double VoltageS {
            get { return this._VoltageS; }
            private set {
                this._VoltageS = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전압 T상
        /// </summary>
        public double VoltageT {
            get { return this._VoltageT; }
            private set {
                this._VoltageT = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전류 R상
        /// </summary>
        public double CurrentR {
            get { return this._CurrentR; }
            private set {
                this._CurrentR = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전류 S상
        /// </summary>
        public double CurrentS {
            get { return this._CurrentS; }
            private set {
                this._CurrentS = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 수전전류 T상
        /// </summary>
        public double CurrentT {
            get { return this._CurrentT; }
            private set {
                this._CurrentT = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 유효전력 W(Watt)
        /// </summary>
        public uint ActivePower {
            get { return this._ActivePower; }
            private set {
                this._ActivePower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 무효전력 Var(바)
        /// </summary>
        public uint ReactivePower {
            get { return this._ReactivePower; }
            private set {
                this._ReactivePower = value;
                NotifyPropertyChanged();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 아무 작업도 하지 않는 기본 생성자
        /// </summary>
        public ElectricPower() {

        }
        #endregion

        #region Internal Members
        /// <summary>
        /// 레지스터 정보를 지정하여 데이터클래스 설정
        /// </summary>
        /// <param name="registers">읽어드린 레지스터 값(배열 크기는 괄호 안의 레지스터 수와 동일해야 함)</param>
        internal void SetData(ushort[] registers) {
            // Requires at least 20 registers, with index 0 being the first register of the read
            // block; a shorter array throws IndexOutOfRangeException partway, after the earlier
            // properties are already updated and their events already raised.
            Energy = GetUInt32(registers[0x00], registers[0x01]);
            LostEnergy = GetUInt32(registers[0x02], registers[0x03]);
            VoltageR = GetFloat(registers[0x04], registers[0x05]);
            VoltageS = GetFloat(registers[0x06], registers[0x07]);
            VoltageT = GetFloat(registers[0x08], registers[0x09]);
            CurrentR = GetFloat(registers[0x0A], registers[0x0B]);
            CurrentS = GetFloat(registers[0x0C], registers[0x0D]);
            CurrentT = GetFloat(registers[0x0E], registers[0x0F]);
            ActivePower = GetUInt32(registers[0x10], registers[0x11]);
            ReactivePower = GetUInt32(registers[0x12], registers[0x13]);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Joins two registers into one 32-bit word with the first as the high half: the low word's
        /// bytes are placed first, which on a little-endian host (BitConverter.IsLittleEndian)
        /// yields high * 65536 + low, e.g. high 0x0001 and low 0x0002 give 65538.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue) {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        /// <summary>
        /// Same word order as GetUInt32, but the four bytes are read as an IEEE 754 single; e.g.
        /// high 0x4348 and low 0x0000 give 200.0.
        /// </summary>
        private float GetFloat(ushort highOrderValue, ushort lowOrderValue) {
            return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter reports itself
        /// without a string literal; nothing is raised when no handler is attached.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
