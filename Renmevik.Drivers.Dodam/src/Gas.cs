/*
 * Decodes a block of thirteen Modbus registers into eight readings and raises PropertyChanged for
 * each one. SetData is the only way to change the readings. It joins register pairs into 32-bit
 * integers or floats, scales the single registers, and assigns each result through a private
 * setter that raises the event.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Dodam
{
    [Serializable()]
    public class Gas : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged
        /// <summary>
        /// The compiler-generated event field is not serialized, so subscribers do not travel with
        /// a serialized copy of the readings.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        private double _UncorrectedTotal;
        public double UncorrectedTotal
        {
            get { return _UncorrectedTotal; }
            private set { _UncorrectedTotal = value; NotifyPropertyChanged(); }
        }

        private double _UncorrectedFlowRate;
        public double UncorrectedFlowRate
        {
            get { return _UncorrectedFlowRate; }
            private set { _UncorrectedFlowRate = value; NotifyPropertyChanged(); }
        }

        private double _Pressure;
        public double Pressure
        {
            get { return _Pressure; }
            private set { _Pressure = value; NotifyPropertyChanged(); }
        }

        private double _Temperature;
        public double Temperature
        {
            get { return _Temperature; }
            private set { _Temperature = value; NotifyPropertyChanged(); }
        }

        private uint _Alert;
        public uint Alert
        {
            get { return _Alert; }
            private set { _Alert = value; NotifyPropertyChanged(); }
        }

        private double _CorrectedTotal;
        public double CorrectedTotal
        {
            get { return _CorrectedTotal; }
            private set { _CorrectedTotal = value; NotifyPropertyChanged(); }
        }

        private double _CorrectedFlowRate;
        public double CorrectedFlowRate
        {
            get { return _CorrectedFlowRate; }
            private set { _CorrectedFlowRate = value; NotifyPropertyChanged(); }
        }

        private double _CorrectionFactor;
        public double CorrectionFactor
        {
            get { return _CorrectionFactor; }
            private set { _CorrectionFactor = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Needs at least thirteen registers. A shorter array throws partway through, after earlier
        /// readings have already been assigned and announced. Listeners get eight separate events
        /// per call, so during the call they can see a mix of old and new values.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            UncorrectedTotal = GetUInt32(registers[0], registers[1]) * 0.1;
            UncorrectedFlowRate = GetFloat(registers[2], registers[3]);
            // Single registers are scaled directly. For example, a raw 1234 gives a pressure of
            // 1.234, and a raw 2345 gives a temperature of 23.45. The temperature word is read as
            // signed, so readings below zero come out negative.
            Pressure = registers[4] * 0.001;
            Temperature = (short)registers[5] * 0.01;
            Alert = registers[6];
            CorrectedTotal = GetUInt32(registers[7], registers[8]) * 0.1;
            CorrectedFlowRate = GetFloat(registers[9], registers[10]);
            CorrectionFactor = GetFloat(registers[11], registers[12]);
        }

        /// <summary>
        /// The low word's bytes come before the high word's, which on a little-endian host gives
        /// high * 65536 + low. For example, registers 0x0001 and 0x0002 give 65538, which SetData
        /// scales to 6553.8.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var sourceBytes = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue));
            return BitConverter.ToUInt32(sourceBytes.ToArray(), 0);
        }

        /// <summary>
        /// Uses the same word order as GetUInt32, but reads the four bytes as an IEEE 754 single
        /// instead of an integer.
        /// </summary>
        private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            var sourceBytes = BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue));
            return BitConverter.ToSingle(sourceBytes.ToArray(), 0);
        }

        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
