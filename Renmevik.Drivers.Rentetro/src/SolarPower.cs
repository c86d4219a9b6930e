/*
 * Holds the latest decoded readings of the plant monitor and raises PropertyChanged each time one
 * is rewritten. SetData takes a block of at least 24 Modbus registers. It combines pairs of
 * registers into 32-bit values for the temperatures and irradiance, and groups of four into 64-bit
 * values for power and energy. It then scales these values and stores them through the private
 * setters, so each update fires one notification per property. The readings can be serialized, but
 * event subscribers are left out.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Rentetro
{
    [Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        #region Members

        private double _ModuleTemperature;
        private double _OutdoorTemperature;
        private uint _HorizontalRadiation;
        private uint _InclinedRadiation;
        private double _CurrentPower;
        private double _TotalPower;
        /// <summary>
        /// Marking the backing field NonSerialized keeps serialization of the readings from
        /// reaching the objects subscribed to this event.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public double ModuleTemperature
        {
            get { return _ModuleTemperature; }
            // Every setter notifies on each assignment, even when the value is unchanged, so
            // listeners get one event per property per decoded response.
            private set
            {
                _ModuleTemperature = value;
                NotifyPropertyChanged("ModuleTemperature");
            }
        }

        public double OutdoorTemperature
        {
            get { return _OutdoorTemperature; }
            private set
            {
                _OutdoorTemperature = value;
                NotifyPropertyChanged("OutdoorTemperature");
            }
        }

        public uint HorizontalRadiation
        {
            get { return _HorizontalRadiation; }
            private set
            {
                _HorizontalRadiation = value;
                NotifyPropertyChanged("HorizontalRadiation");
            }
        }

        public uint InclinedRadiation
        {
            get { return _InclinedRadiation; }
            private set
            {
                _InclinedRadiation = value;
                NotifyPropertyChanged("InclinedRadiation");
            }
        }

        public double CurrentPower
        {
            get { return _CurrentPower; }
            private set
            {
                _CurrentPower = value;
                NotifyPropertyChanged("CurrentPower");
            }
        }

        public double TotalPower
        {
            get { return _TotalPower; }
            private set
            {
                _TotalPower = value;
                NotifyPropertyChanged("TotalPower");
            }
        }
        #endregion

        #region Constructor
        public SolarPower()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Expects at least 24 registers in device order, and indexes 0–7 are never read. A shorter
        /// array throws IndexOutOfRangeException, possibly after some of the earlier properties
        /// have already been updated.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // Temperatures arrive in tenths, so a raw value of 253 becomes 25.3; they are read as
            // signed, so readings below zero come out negative.
            this.ModuleTemperature = (int)this.GetUInt32(registers[8], registers[9]) * 0.1;
            this.OutdoorTemperature = (int)this.GetUInt32(registers[10], registers[11]) * 0.1;
            this.HorizontalRadiation = this.GetUInt32(registers[12], registers[13]);
            this.InclinedRadiation = this.GetUInt32(registers[14], registers[15]);
            // Power and energy each use four registers scaled by 0.001, so a raw value of 12500
            // becomes 12.5.
            this.CurrentPower = this.GetUInt64(registers[16], registers[17], registers[18], registers[19]) * 0.001;
            this.TotalPower = this.GetUInt64(registers[20], registers[21], registers[22], registers[23]) * 0.001;
        }

        /// <summary>
        /// The low word's bytes go first in the array, and ToUInt32 reads the first bytes as least
        /// significant on a little-endian host, so the high-order register becomes the upper 16
        /// bits. For example, high 0x0001 and low 0x0002 give 0x00010002, which is 65538.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var result = BitConverter
                .ToUInt32(BitConverter.GetBytes(lowOrderValue)
                .Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);

            return result;
        }

        /// <summary>
        /// register1 is the most significant word and register4 the least, using the same byte
        /// ordering as GetUInt32. For example, registers 0, 0, 1, 0 give 0x10000, which is 65536.
        /// </summary>
        private ulong GetUInt64(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var r1 = BitConverter.GetBytes(register1);
            var r2 = BitConverter.GetBytes(register2);
            var r3 = BitConverter.GetBytes(register3);
            var result = BitConverter
                .ToUInt64(BitConverter.GetBytes(register4)
                .Concat(r3).Concat(r2).Concat(r1).ToArray(), 0);

            return result;
        }

        /// <summary>
        /// The setters always pass the name explicitly, so the CallerMemberName default is never
        /// used.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
