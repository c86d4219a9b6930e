/*
 * Holds the latest decoded controller readings and raises PropertyChanged for each one as it is
 * written. The driver passes the raw arrays from each poll into SetHeatingData or
 * SetHotWaterSupplyData. Those methods pick fixed indices, scale the temperatures and assign
 * through the private setters, so every assignment is announced. The coil overloads accept an
 * array but set nothing, and values stay at zero until the first reply for their frame arrives.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Navien
{
    [Serializable]
    public class MeasureValue : INotifyPropertyChanged
    {
        private double _PrimarySupplyWaterTemperature;
        private double _PrimaryReturnWaterTemperature;
        private double _SecondarySupplyWaterTemperature;
        private double _SecondaryReturnWaterTemperature;

        private int _NumberOfHeatingCascades;
        private int _NumberOfHeatingInOperation;
        private int _NumberOfHotWaterCascades;
        private int _NumberOfHotWaterInOperation;

        #region INotifyPropertyChanged Elements
        /// <summary>
        /// Subscribers are kept out of serialization, so a deserialized copy starts with no
        /// listeners while its stored readings come through.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Primary temperature
        /// <summary>
        /// Temperatures hold the register value after signed conversion and scaling by 0.1, in the
        /// degrees Celsius named by the point labels.
        /// </summary>
        public double PrimarySupplyWaterTemperature
        {
            get
            {
                return _PrimarySupplyWaterTemperature;
            }
            private set
            {
                _PrimarySupplyWaterTemperature = value;
                // Notification fires on every assignment, even when the value is unchanged, so
                // listeners hear from each poll reply.
                NotifyPropertyChanged("PrimarySupplyWaterTemperature");
            }
        }

        public double PrimaryReturnWaterTemperature
        {
            get
            {
                return _PrimaryReturnWaterTemperature;
            }
            private set
            {
                _PrimaryReturnWaterTemperature = value;
                NotifyPropertyChanged("PrimaryReturnWaterTemperature");
            }
        }
        #endregion

        #region Secondary temperature
        public double SecondarySupplyWaterTemperature
        {
            get
            {
                return _SecondarySupplyWaterTemperature;
            }
            private set
            {
                _SecondarySupplyWaterTemperature = value;
                NotifyPropertyChanged("SecondarySupplyWaterTemperature");
            }
        }

        public double SecondaryReturnWaterTemperature
        {
            get
            {
                return _SecondaryReturnWaterTemperature;
            }
            private set
            {
                _SecondaryReturnWaterTemperature = value;
                NotifyPropertyChanged("SecondaryReturnWaterTemperature");
            }
        }
        #endregion

        #region Heating
        public int NumberOfHeatingCascades
        {
            get
            {
                return _NumberOfHeatingCascades;
            }
            private set
            {
                _NumberOfHeatingCascades = value;
                NotifyPropertyChanged("NumberOfHeatingCascades");
            }
        }

        public int NumberOfHeatingInOperation
        {
            get
            {
                return _NumberOfHeatingInOperation;
            }
            private set
            {
                _NumberOfHeatingInOperation = value;
                NotifyPropertyChanged("NumberOfHeatingInOperation");
            }
        }
        #endregion

        #region Hot water supply
        public int NumberOfHotWaterCascades
        {
            get
            {
                return _NumberOfHotWaterCascades;
            }
            private set
            {
                _NumberOfHotWaterCascades = value;
                NotifyPropertyChanged("NumberOfHotWaterCascades");
            }
        }

        public int NumberOfHotWaterInOperation
        {
            get
            {
                return _NumberOfHotWaterInOperation;
            }
            private set
            {
                _NumberOfHotWaterInOperation = value;
                NotifyPropertyChanged("NumberOfHotWaterInOperation");
            }
        }
        #endregion
        #region Constructors
        public MeasureValue() { }
        #endregion

        /// <summary>
        /// Expects at least 34 entries, matching the driver's first frame. Index 0 is never read. A
        /// shorter array throws IndexOutOfRangeException at the first missing index, after the
        /// earlier properties have already been updated.
        /// </summary>
        internal void SetHeatingData(UInt16[] registers)
        {
            // Temperatures arrive as signed tenths of a degree: a register of 235 gives 23.5, and
            // 0xFF9C becomes -100 and then -10.0.
            PrimarySupplyWaterTemperature = RegisterToShort(registers[1]) * 0.1;
            PrimaryReturnWaterTemperature = RegisterToShort(registers[2]) * 0.1;
            SecondarySupplyWaterTemperature = RegisterToShort(registers[3]) * 0.1;
            SecondaryReturnWaterTemperature = RegisterToShort(registers[4]) * 0.1;

            // Counts are taken unsigned, straight from the register with no scaling.
            NumberOfHeatingCascades = registers[32];
            NumberOfHeatingInOperation = registers[33];
        }

        internal void SetHeatingData(Boolean[] coils)
        {
        }

        /// <summary>
        /// Reads positions 15 and 5 of the 16 registers requested from 0x0BB8. The in-operation
        /// count comes from the lower index.
        /// </summary>
        internal void SetHotWaterSupplyData(UInt16[] registers)
        {
            NumberOfHotWaterCascades = registers[15];
            NumberOfHotWaterInOperation = registers[5];
        }

        internal void SetHotWaterSupplyData(Boolean[] coils)
        {
        }

        /// <summary>
        /// Reinterprets the 16 bits as a two's-complement short instead of converting the number.
        /// GetBytes and ToInt16 use the same byte order, so 65436 (0xFF9C) comes back as -100, and
        /// values up to 32767 are unchanged.
        /// </summary>
        private short RegisterToShort(ushort value)
        {
            return BitConverter.ToInt16(BitConverter.GetBytes(value), 0);
        }

        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            // With no subscribers the null-conditional call does nothing. Each setter passes its
            // own name explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
