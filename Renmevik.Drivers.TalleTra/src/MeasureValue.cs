/*
 * Decodes 22 sixteen-bit registers into eight double readings. Each pair of registers forms one
 * 32-bit value, with the first register of the pair as the low word. SetData is the only writer.
 * Every setter raises PropertyChanged with its own name, so each decode raises eight notifications
 * even when values are unchanged. Totals add a 32-bit integer part to a float part.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.TalleTra
{
    [Serializable]
    public class MeasureValue : INotifyPropertyChanged
    {
        private double _FlowRate; //float
        private double _EnergyRate; //float
        private double _FlowVelocity; //float
        private double _FluidVelocity; //float
        private double _ForwardTotalFlow; // uint + float
        private double _ReverseTotalFlow; // uint + float
        private double _ForwardTotalEnergy; // uint + float
        private double _ReverseTotalEnergy; // uint

        /// <summary>
        /// The event's backing field is kept out of serialization, so subscribers are not
        /// serialized along with the readings.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public double FlowRate
        {
            get { return _FlowRate; }
            private set { _FlowRate = value; NotifyPropertyChanged(); }
        }

        public double EnergyRate
        {
            get { return _EnergyRate; }
            private set { _EnergyRate = value; NotifyPropertyChanged(); }
        }

        public double FlowVelocity
        {
            get { return _FlowVelocity; }
            private set { _FlowVelocity = value; NotifyPropertyChanged(); }
        }

        public double FluidVelocity
        {
            get { return _FluidVelocity; }
            private set { _FluidVelocity = value; NotifyPropertyChanged(); }
        }

        public double ForwardTotalFlow
        {
            get { return _ForwardTotalFlow; }
            private set { _ForwardTotalFlow = value; NotifyPropertyChanged(); }
        }

        public double ReverseTotalFlow
        {
            get { return _ReverseTotalFlow; }
            private set { _ReverseTotalFlow = value; NotifyPropertyChanged(); }
        }

        public double ForwardTotalEnergy
        {
            get { return _ForwardTotalEnergy; }
            private set { _ForwardTotalEnergy = value; NotifyPropertyChanged(); }
        }

        public double ReverseTotalEnergy
        {
            get { return _ReverseTotalEnergy; }
            private set { _ReverseTotalEnergy = value; NotifyPropertyChanged(); }
        }

        internal void SetData(UInt16[] registers)
        {
            // A null array or one with fewer than 22 registers leaves the previous readings
            // untouched and raises no events, because indices up to 21 are read below.
            if(registers == null || registers.Length < 22)
            {
                return;
            }

            FlowRate = GetFloat(registers[1], registers[0]);
            EnergyRate = GetFloat(registers[3], registers[2]);
            FlowVelocity = GetFloat(registers[5], registers[4]);
            FluidVelocity = GetFloat(registers[7], registers[6]);
            // Example: an integer part of 1234 in registers 8–9 plus a float part of 0.5 in
            // registers 10–11 gives 1234.5.
            ForwardTotalFlow = (double)GetUInt32(registers[9], registers[8]) + GetFloat(registers[11], registers[10]);
            ReverseTotalFlow = (double)GetUInt32(registers[13], registers[12]) + GetFloat(registers[15], registers[14]);
            ForwardTotalEnergy = (double)GetUInt32(registers[17], registers[16]) + GetFloat(registers[19], registers[18]);
            // Registers 20–21 supply a whole-number total, and no float part is added.
            ReverseTotalEnergy = GetUInt32(registers[21], registers[20]);
        }

        /// <summary>
        /// Lays out four bytes, low word first then high word, and reads them back in the machine's
        /// byte order. On a little-endian machine, low 0x0001 and high 0x0002 give 0x00020001,
        /// which is 131073.
        /// </summary>
        private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// Same byte layout as GetUInt32, but read back as an IEEE single. For example, low 0x0000
        /// and high 0x3F80 give 1.0 on a little-endian machine.
        /// </summary>
        private float GetFloat(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter reports itself
        /// without a literal string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
