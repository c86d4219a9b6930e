/*
 * Holds one snapshot of inverter readings, decoded from a block of 26 raw 16-bit registers.
 * SetData is the only writer, because every setter is private, and each assignment raises
 * PropertyChanged with that property's name. Most readings are the raw word times 0.1. The three
 * energy totals first join two words into a 32-bit count, and the two radiation readings keep the
 * raw word.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.TeltaRel
{
    [Serializable]
    public class SolarPower: INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target puts NonSerialized on the delegate field behind the event, so a
        /// serialized snapshot carries only the readings and not its subscribers.
        /// </summary>
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        private double _CellVoltage;
        /// <summary>
        /// Every setter below stores and then notifies with no equality check, so each SetData call
        /// raises a change event for every reading, even when a value repeats.
        /// </summary>
        public double CellVoltage
        {
            get => _CellVoltage;
            private set
            {
                _CellVoltage = value;
                NotifyPropertyChanged();
            }
        }

        private double _CellCurrent;
        public double CellCurrent
        {
            get => _CellCurrent;
            private set
            {
                _CellCurrent = value;
                NotifyPropertyChanged();
            }
        }

        private double _CellPower;
        public double CellPower
        {
            get => _CellPower;
            private set
            {
                _CellPower = value;
                NotifyPropertyChanged();
            }
        }

        private double _LineVoltageRS;
        public double LineVoltageRS
        {
            get => _LineVoltageRS;
            private set
            {
                _LineVoltageRS = value;
                NotifyPropertyChanged();
            }
        }

        private double _CurrentR;
        public double CurrentR
        {
            get => _CurrentR;
            private set
            {
                _CurrentR = value;
                NotifyPropertyChanged();
            }
        }

        private double _LineVoltageST;
        public double LineVoltageST
        {
            get => _LineVoltageST;
            private set
            {
                _LineVoltageST = value;
                NotifyPropertyChanged();
            }
        }

        private double _CurrentS;
        public double CurrentS
        {
            get => _CurrentS;
            private set
            {
                _CurrentS = value;
                NotifyPropertyChanged();
            }
        }

        private double _LineVoltageTR;
        public double LineVoltageTR
        {
            get => _LineVoltageTR;
            private set
            {
                _LineVoltageTR = value;
                NotifyPropertyChanged();
            }
        }

        private double _CurrentT;
        public double CurrentT
        {
            get => _CurrentT;
            private set
            {
                _CurrentT = value;
                NotifyPropertyChanged();
            }
        }

        private double _Frequency;
        public double Frequency
        {
            get => _Frequency;
            private set
            {
                _Frequency = value;
                NotifyPropertyChanged();
            }
        }

        private double _OutputPower;
        public double OutputPower
        {
            get => _OutputPower;
            private set
            {
                _OutputPower = value;
                NotifyPropertyChanged();
            }
        }

        private double _DailyPower;
        public double DailyPower
        {
            get => _DailyPower;
            private set
            {
                _DailyPower = value;
                NotifyPropertyChanged();
            }
        }

        private double _MonthlyPower;

        public double MonthlyPower
        {
            get => _MonthlyPower;
            private set
            {
                _MonthlyPower = value;
                NotifyPropertyChanged();
            }
        }

        private double _TotalPower;

        public double TotalPower
        {
            get => _TotalPower;
            private set
            {
                _TotalPower = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Kept as the raw unscaled word, so this reading runs from 0 to 65535, while the scaled
        /// readings run from 0 to 6553.5.
        /// </summary>
        private ushort _InclinedRadiation;

        public ushort InclinedRadiation
        {
            get => _InclinedRadiation;
            private set
            {
                _InclinedRadiation = value;
                NotifyPropertyChanged();
            }
        }

        private ushort _HorizontalRadiation;
        public ushort HorizontalRadiation
        {
            get => _HorizontalRadiation;
            private set
            {
                _HorizontalRadiation = value;
                NotifyPropertyChanged();
            }
        }

        private double _ModuleTemperature;
        public double ModuleTemperature
        {
            get => _ModuleTemperature;
            private set
            {
                _ModuleTemperature = value;
                NotifyPropertyChanged();
            }
        } 

        private double _OutdoorTemperature;

        public double OutdoorTemperature
        {
            get => _OutdoorTemperature;
            private set
            {
                _OutdoorTemperature = value;
                NotifyPropertyChanged();
            }
        }

        public SolarPower()
        {
        }

        /// <summary>
        /// Needs at least 26 words, ordered as read from input register 0 onward. A shorter array
        /// throws IndexOutOfRangeException at the first missing index, after the earlier readings
        /// have already been set and announced.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            // Applies one decimal place of scaling, so a raw 2205 becomes about 220.5.
            CellVoltage = registers[0] * 0.1;
            CellCurrent = registers[1] * 0.1;
            CellPower = registers[2] * 0.1;
            LineVoltageRS = registers[3] * 0.1;
            CurrentR = registers[4] * 0.1;
            LineVoltageST = registers[5] * 0.1;
            CurrentS = registers[6] * 0.1;
            LineVoltageTR = registers[7] * 0.1;
            CurrentT = registers[8] * 0.1;
            Frequency = registers[9] * 0.1;
            OutputPower = registers[11] * 0.1;
            // Word 13 is passed as the high half and word 12 as the low half, so the low word
            // comes first in the block. With 12 = 2 and 13 = 1, the count is 1 * 65536 + 2 =
            // 65538, stored as about 6553.8.
            DailyPower = GetUInt32(registers[13], registers[12]) * 0.1;
            MonthlyPower = GetUInt32(registers[15], registers[14]) * 0.1;
            TotalPower = GetUInt32(registers[17], registers[16]) * 0.1;
            InclinedRadiation = registers[22];
            HorizontalRadiation = registers[23];
            // Uses the same 0.1 scale, so a raw 253 gives about 25.3; the word is read as signed, so
            // readings below zero come out negative.
            ModuleTemperature = (short)registers[24] * 0.1;
            OutdoorTemperature = (short)registers[25] * 0.1;
        }

        /// <summary>
        /// Lays the low word's bytes before the high word's bytes and reads them back as one value.
        /// On a little-endian machine this equals low + high * 65536, because BitConverter writes
        /// and reads the least significant byte first there.
        /// </summary>
        private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        /// <summary>
        /// CallerMemberName supplies the calling setter's property name, so no setter passes one.
        /// The null-conditional call skips raising the event when nobody has subscribed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
