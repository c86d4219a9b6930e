/*
 * Holds the latest decoded fuel-cell readings and announces each update through
 * INotifyPropertyChanged. SetData is the only writer: it decodes a register array into the eight
 * properties. Each private setter stores its value and raises PropertyChanged under its own name,
 * which CallerMemberName supplies. SystemStatus names the values of the status register.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.RalreTix
{
    [Serializable]
    public class FuelCellData : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's delegate field is left out of serialization, so subscribers are not saved
        /// with the readings.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private SystemStatus _Status;
        private double _TotalPower;
        private double _TotalHeat;
        private double _HotWaterTemperature;
        private uint _OperationTime;
        private bool _Error;
        private double _CurrentPower;
        private double _CurrentHeat;

        public SystemStatus Status
        {
            get { return _Status; }
            // Every setter raises the event on each assignment, even when the value is unchanged,
            // so one SetData call always raises eight events.
            private set
            {
                _Status = value;
                NotifyPropertyChanged();
            }
        }

        public double TotalPower
        {
            get { return _TotalPower; }
            private set
            {
                _TotalPower = value;
                NotifyPropertyChanged();
            }
        }

        public double TotalHeat
        {
            get { return _TotalHeat; }
            private set
            {
                _TotalHeat = value;
                NotifyPropertyChanged();
            }
        }

        public double HotWaterTemperature
        {
            get { return _HotWaterTemperature; }
            private set
            {
                _HotWaterTemperature = value;
                NotifyPropertyChanged();
            }
        }

        public uint OperationTime
        {
            get { return _OperationTime; }
            private set
            {
                _OperationTime = value;
                NotifyPropertyChanged();
            }
        }

        public bool Error
        {
            get { return _Error; }
            private set
            {
                _Error = value;
                NotifyPropertyChanged();
            }
        }

        public double CurrentPower
        {
            get { return _CurrentPower; }
            private set
            {
                _CurrentPower = value;
                NotifyPropertyChanged();
            }
        }

        public double CurrentHeat
        {
            get { return _CurrentHeat; }
            private set
            {
                _CurrentHeat = value;
                NotifyPropertyChanged();
            }
        }

        public FuelCellData() { }

        /// <summary>
        /// Expects at least nine registers in read order. A shorter array throws
        /// IndexOutOfRangeException part-way through, after the earlier properties have already
        /// been updated. For example, register 2 = 123 gives TotalPower 1230, and register 4 = 2000
        /// gives HotWaterTemperature 20.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // Values outside 0–3 are still stored, as an unnamed SystemStatus value.
            Status = (SystemStatus)registers[1];
            // The multiplication is done as int and peaks at 65535 × 10 = 655350, so it cannot
            // overflow.
            TotalPower = registers[2] * 10;
            TotalHeat = registers[3] * 0.1;
            HotWaterTemperature = registers[4] * 0.01;
            OperationTime = registers[5];
            // Any nonzero register value counts as an error.
            Error = Convert.ToBoolean(registers[6]);
            CurrentPower = registers[7] * 0.01;
            CurrentHeat = registers[8] * 0.1;
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public enum SystemStatus
    {
        Standby = 0,
        Ready = 1,
        Running = 2,
        Stop = 3
    }
}
