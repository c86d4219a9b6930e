/*
 * Decodes a 62-register OMNI response into thirty-one readings and raises PropertyChanged for each
 * one. The readings are energy, active and reactive power, phase voltages and currents, power
 * factors, frequency, a relay state and the utility meters. SetData walks the array in pairs,
 * turns each pair into an int with GetInt32, scales the power factors and frequency, and assigns
 * through private setters. Because properties are set one at a time, a handler fired mid-call sees
 * some values from the new response and the rest from the previous one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Omni
{
    [Serializable()]
    public class MeasureValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Each field holds one register pair; a register number in these comments minus 40001
        /// gives the array index SetData reads, for example 40047 becomes registers[46].
        /// </summary>
        private int _ReceptionEnergy;              // 40001, 40002 수전 유효전력량
        private int _TransmissionEnergy;           // 40003, 40004 송전 유효전력량

        private int _ReceptionActivePower;     // 40005, 40006 수전 유효전력
        private int _TransmissionActivePower;  // 40007, 40008 송전 유효전력

        private int _ReceptionLaggingLostEnergy;    // 40009, 40010 수전 지상 무효전력량 손실량
        private int _ReceptionLeadingLostEnergy;    // 40011, 40012 수전 진상 무효전력량 손실량

        private int _ReceptionLaggingReactivePower;     // 40013, 40014 수전 지상 무효전력
        private int _ReceptionLeadingReactivePower;     // 40015, 40016 수전 진상 무효전력

        private int _TransmissionLaggingLostEnergy;     // 40017, 40018 송전 지상 무효전력량 손실량
        private int _TransmissionLeadingLostEnergy;     // 40019, 40020 송전 진상 무효전력량 손실량

        private int _TransmissionLaggingReactivePower;      // 40021, 40022 송전 지상 무효전력
        private int _TransmissionLeadingReactivePower;      // 40023, 40024 송전 진상 무효전력

        private int _VoltageR;                      // 40025, 40026 전압 R
        private int _VoltageS;                      // 40027, 40028 전압 S
        private int _VoltageT;                      // 40029, 40030 전압 T
        private int _CurrentR;                      // 40031, 40032 전류 R
        private int _CurrentS;                      // 40033, 40034 전류 S
        private int _CurrentT;                      // 40035, 40036 전류 T
        /// <summary>
        /// Power factors and frequency are stored already scaled, as doubles.
        /// </summary>
        private double _PowerFactorR;              // 40037, 40038 현재 역률 R
        private double _PowerFactorS;              // 40039, 40040 현재 역률 S
        private double _PowerFactorT;              // 40041, 40042 현재 역률 T
        private double _Frequency;                    // 40043, 40044 주파수

        /// <summary>
        /// True for any nonzero raw value.
        /// </summary>
        private bool _PowerRelay;                   // 40045, 40046 전원 릴레이 IN(정방향 발전) 상태

        private int _CurrentWater;                  // 40047, 40048 수도 현재값
        private int _TotalWater;                    // 40049, 40050 수도 적산값

        private int _CurrentHotWater;               // 40051, 40052 온수 현재값
        private int _TotalHotWater;                // 40053, 40054 온수 적산값

        private int _CurrentGas;                        // 40055, 40056 가스 현재값
        private int _TotalGas;                            // 40057, 40058 가스 적산값

        private int _CurrentHeating;                // 40059, 40060 난방 현재값
        private int _TotalHeating;                    // 40061, 40062 난방 적산값

        /// <summary>
        /// NonSerialized keeps subscribers out of a serialized copy.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        public int ReceptionEnergy
        {
            get { return _ReceptionEnergy; }
            // Every assignment raises the event, even when the value is unchanged, so one SetData
            // call fires thirty-one notifications in register order.
            private set { _ReceptionEnergy = value; NotifyPropertyChanged(); }
        }
        public int TransmissionEnergy
        {
            get { return _TransmissionEnergy; }
            private set { _TransmissionEnergy = value; NotifyPropertyChanged(); }
        }
        public int ReceptionActivePower
        {
            get { return _ReceptionActivePower; }
            private set { _ReceptionActivePower = value; NotifyPropertyChanged(); }
        }
        public int TransmissionActivePower
        {
            get { return _TransmissionActivePower; }
            private set { _TransmissionActivePower = value; NotifyPropertyChanged(); }
        }
        public int ReceptionLaggingLostEnergy
        {
            get { return _ReceptionLaggingLostEnergy; }
            private set { _ReceptionLaggingLostEnergy = value; NotifyPropertyChanged(); }
        }
        public int ReceptionLeadingLostEnergy
        {
            get { return _ReceptionLeadingLostEnergy; }
            private set { _ReceptionLeadingLostEnergy = value; NotifyPropertyChanged(); }
        }
        public int ReceptionLaggingReactivePower
        {
            get { return _ReceptionLaggingReactivePower; }
            private set { _ReceptionLaggingReactivePower = value; NotifyPropertyChanged(); }
        }
        public int ReceptionLeadingReactivePower
        {
            get { return _ReceptionLeadingReactivePower; }
            private set { _ReceptionLeadingReactivePower = value; NotifyPropertyChanged(); }
        }
        public int TransmissionLaggingLostEnergy
        {
            get { return _TransmissionLaggingLostEnergy; }
            private set { _TransmissionLaggingLostEnergy = value; NotifyPropertyChanged(); }
        }
        public int TransmissionLeadingLostEnergy
        {
            get { return _TransmissionLeadingLostEnergy; }
            private set { _TransmissionLeadingLostEnergy = value; NotifyPropertyChanged(); }
        }
        public int TransmissionLaggingReactivePower
        {
            get { return _TransmissionLaggingReactivePower; }
            private set { _TransmissionLaggingReactivePower = value; NotifyPropertyChanged(); }
        }
        public int TransmissionLeadingReactivePower
        {
            get { return _TransmissionLeadingReactivePower; }
            private set { _TransmissionLeadingReactivePower = value; NotifyPropertyChanged(); }
        }
        public int VoltageR
        {
            get { return _VoltageR; }
            private set { _VoltageR = value; NotifyPropertyChanged(); }
        }
        public int VoltageS
        {
            get { return _VoltageS; }
            private set { _VoltageS = value; NotifyPropertyChanged(); }
        }
        public int VoltageT
        {
            get { return _VoltageT; }
            private set { _VoltageT = value; NotifyPropertyChanged(); }
        }
        public int CurrentR
        {
            get { return _CurrentR; }
            private set { _CurrentR = value; NotifyPropertyChanged(); }
        }
        public int CurrentS
        {
            get { return _CurrentS; }
            private set { _CurrentS = value; NotifyPropertyChanged(); }
        }
        public int CurrentT
        {
            get { return _CurrentT; }
            private set { _CurrentT = value; NotifyPropertyChanged(); }
        }
        public double PowerFactorR
        {
            get { return _PowerFactorR; }
            private set { _PowerFactorR = value; NotifyPropertyChanged(); }
        }
        public double PowerFactorS
        {
            get { return _PowerFactorS; }
            private set { _PowerFactorS = value; NotifyPropertyChanged(); }
        }
        public double PowerFactorT
        {
            get { return _PowerFactorT; }
            private set { _PowerFactorT = value; NotifyPropertyChanged(); }
        }
        public double Frequency
        {
            get { return _Frequency; }
            private set { _Frequency = value; NotifyPropertyChanged(); }
        }
        public bool PowerRelay
        {
            get { return _PowerRelay; }
            private set { _PowerRelay = value; NotifyPropertyChanged(); }
        }
        public int CurrentWater
        {
            get { return _CurrentWater; }
            private set { _CurrentWater = value; NotifyPropertyChanged(); }
        }
        public int TotalWater
        {
            get { return _TotalWater; }
            private set { _TotalWater = value; NotifyPropertyChanged(); }
        }
        public int CurrentHotWater
        {
            get { return _CurrentHotWater; }
            private set { _CurrentHotWater = value; NotifyPropertyChanged(); }
        }
        public int TotalHotWater
        {
            get { return _TotalHotWater; }
            private set { _TotalHotWater = value; NotifyPropertyChanged(); }
        }
        public int CurrentGas
        {
            get { return _CurrentGas; }
            private set { _CurrentGas = value; NotifyPropertyChanged(); }
        }
        public int TotalGas
        {
            get { return _TotalGas; }
            private set { _TotalGas = value; NotifyPropertyChanged(); }
        }
        public int CurrentHeating
        {
            get { return _CurrentHeating; }
            private set { _CurrentHeating = value; NotifyPropertyChanged(); }
        }
        public int TotalHeating
        {
            get { return _TotalHeating; }
            private set { _TotalHeating = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Expects at least 62 registers; extra ones are ignored. With fewer, it throws
        /// IndexOutOfRangeException partway through, after the earlier properties have already been
        /// set and notified.
        /// </summary>
        internal void SetData(ushort[] registers)
        {
            ReceptionEnergy = GetInt32(registers[0], registers[1]);         // 40001, 40002 수전 유효전력량
            TransmissionEnergy = GetInt32(registers[2], registers[3]);      // 40003, 40004 송전 유효전력량

            ReceptionActivePower = GetInt32(registers[4], registers[5]);    // 40005, 40006 수전 유효전력
            TransmissionActivePower = GetInt32(registers[6], registers[7]); // 40007, 40008 송전 유효전력

            ReceptionLaggingLostEnergy = GetInt32(registers[8], registers[9]);      // 40009, 40010 수전 지상 무효전력량 손실량
            ReceptionLeadingLostEnergy = GetInt32(registers[10], registers[11]);    // 40011, 40012 수전 진상 무효전력량 손실량

            ReceptionLaggingReactivePower = GetInt32(registers[12], registers[13]);     // 40013, 40014 수전 지상 무효전력
            ReceptionLeadingReactivePower = GetInt32(registers[14], registers[15]);     // 40015, 40016 수전 진상 무효전력

            TransmissionLaggingLostEnergy = GetInt32(registers[16], registers[17]);     // 40017, 40018 송전 지상 무효전력량 손실량
            TransmissionLeadingLostEnergy = GetInt32(registers[18], registers[19]);     // 40019, 40020 송전 진상 무효전력량 손실량

            TransmissionLaggingReactivePower = GetInt32(registers[20], registers[21]);      // 40021, 40022 송전 지상 무효전력
            TransmissionLeadingReactivePower = GetInt32(registers[22], registers[23]);      // 40023, 40024 송전 진상 무효전력

            VoltageR = GetInt32(registers[24], registers[25]);      // 40025, 40026 전압 R
            VoltageS = GetInt32(registers[26], registers[27]);      // 40027, 40028 전압 S
            VoltageT = GetInt32(registers[28], registers[29]);      // 40029, 40030 전압 T

            CurrentR = GetInt32(registers[30], registers[31]);      // 40031, 40032 전류 R
            CurrentS = GetInt32(registers[32], registers[33]);      // 40033, 40034 전류 S
            CurrentT = GetInt32(registers[34], registers[35]);      // 40035, 40036 전류 T

            // A raw 950 becomes 0.95 after the 0.001 scale; a negative raw value gives a negative
            // factor.
            PowerFactorR = GetInt32(registers[36], registers[37]) * 0.001;      // 40037, 40038 현재 역률 R
            PowerFactorS = GetInt32(registers[38], registers[39]) * 0.001;      // 40039, 40040 현재 역률 S
            PowerFactorT = GetInt32(registers[40], registers[41]) * 0.001;      // 40041, 40042 현재 역률 T

            // A raw 600 becomes 60.0 after the 0.1 scale.
            Frequency = GetInt32(registers[42], registers[43]) * 0.1;       // 40043, 40044 주파수

            var powerRelayRaw = GetInt32(registers[44], registers[45]);     // 40045, 40046 전원 릴레이 IN(정방향 발전) 상태
            // Convert.ToBoolean maps 0 to false and every other value, negatives included, to
            // true.
            PowerRelay = Convert.ToBoolean(powerRelayRaw);

            CurrentWater = GetInt32(registers[46], registers[47]);      // 40047, 40048 수도 현재값
            TotalWater = GetInt32(registers[48], registers[49]);        // 40049, 40050 수도 적산값

            CurrentHotWater = GetInt32(registers[50], registers[51]);   // 40051, 40052 온수 현재값 
            TotalHotWater = GetInt32(registers[52], registers[53]);     // 40053, 40054 온수 적산값

            CurrentGas = GetInt32(registers[54], registers[55]);        // 40055, 40056 가스 현재값
            TotalGas = GetInt32(registers[56], registers[57]);          // 40057, 40058 가스 적산값

            CurrentHeating = GetInt32(registers[58], registers[59]);    // 40059, 40060 난방 현재값 
            TotalHeating = GetInt32(registers[60], registers[61]);      // 40061, 40062 난방 적산값
        }

        /// <summary>
        /// Whatever the parameter names say, the first argument ends up in the low two bytes of the
        /// result and the second in the high two, each with its bytes swapped, on a little-endian
        /// host. For (0x1234, 0x5678) the bytes are 12 34 56 78 and ToInt32 returns 0x78563412, the
        /// same packing GreenFlowMeasureValue.ToInt gives for {0x1234, 0x5678}.
        /// </summary>
        private int GetInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            var rLow = BitConverter.GetBytes(lowOrderValue).Reverse().ToArray();
            var rHigh = BitConverter.GetBytes(highOrderValue).Reverse().ToArray();
            return BitConverter.ToInt32(rHigh.Concat(rLow).ToArray(), 0);
        }

        /// <summary>
        /// Setters call this without an argument, so CallerMemberName supplies the property name;
        /// the event fires even when the value did not change.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
