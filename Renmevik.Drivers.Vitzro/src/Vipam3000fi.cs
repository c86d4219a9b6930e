/*
 * Polls a meter with four input-register reads per cycle and decodes them into six reading groups:
 * ElectricPower, extra voltages, currents, apparent power and energies, phase angles, voltage and
 * current harmonics, and demand values. The handler attached in BeforeStartPolling routes each
 * reply by its Sequence position to one decoder. Every decoder reads consecutive register pairs
 * through ToFloat. Only ElectricPower raises change notifications; the nested groups are plain
 * properties that callers must read directly. Twelve readings are exposed as numbered points with
 * labels.
 */
using System;

namespace Renmevik.Drivers.Vitzro
{
    [Serializable]
    public class Vipam3000fi : ModbusTcpDriver
    {
        /// <summary>
        /// Each group is created once in the constructor and overwritten field by field whenever
        /// its frame is answered. A group keeps its last values until its frame is answered again.
        /// </summary>
        public ElectricPower ElectricPower { get; private set; }
        public ExtraData Extra { get; private set; }
        public AngleData Angles { get; private set; }
        public HarmonicSet VoltageHarmonics { get; private set; }
        public HarmonicSet CurrentHarmonics { get; private set; }
        public DemandData Demand { get; private set; }

        public Vipam3000fi() : base("VIPAM3000FI", 12)
        {
            this.ElectricPower = new ElectricPower();
            this.Extra = new ExtraData();
            this.Angles = new AngleData();
            this.VoltageHarmonics = new HarmonicSet();
            this.CurrentHarmonics = new HarmonicSet();
            this.Demand = new DemandData();
        }

        /// <summary>
        /// Removes the handler that BeforeStartPolling subscribed, then disposes the base.
        /// </summary>
        ~Vipam3000fi()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(Vipam3000fi_ModbusDataRead);
            base.Dispose();
        }

        /// <summary>
        /// Copies the configuration only. The clone's six reading groups come fresh from its
        /// constructor, with all readings at 0.
        /// </summary>
        public override object Clone()
        {
            var driver = new Vipam3000fi()
            {
                _DriverId = this._DriverId,
                Name = base.Name,
                Enabled = base.Enabled,
                SlaveId = base.SlaveId,
                IpAddress = base.IpAddress,
                PortNumber = base.PortNumber,
                SendTimeout = base.SendTimeout,
                ReceiveTimeout = base.ReceiveTimeout,
                RequestInterval = base.RequestInterval
            };

            return driver;
        }

        /// <summary>
        /// Indices 0 to 11 within PointCount map to phase voltages, phase currents, power totals,
        /// energy totals and frequency. Index 8 reads from Extra rather than ElectricPower. Keep
        /// the order aligned with GetPointName.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return this.ElectricPower.Voltage.PhaseR;
                case 1: return this.ElectricPower.Voltage.PhaseS;
                case 2: return this.ElectricPower.Voltage.PhaseT;
                case 3: return this.ElectricPower.Current.PhaseR;
                case 4: return this.ElectricPower.Current.PhaseS;
                case 5: return this.ElectricPower.Current.PhaseT;
                case 6: return this.ElectricPower.TotalActivePower;
                case 7: return this.ElectricPower.TotalReactivePower;
                case 8: return this.Extra.TotalApparentPower;
                case 9: return this.ElectricPower.TotalEnergy;
                case 10: return this.ElectricPower.TotalReverseEnergy;
                case 11: return this.ElectricPower.Frequency;
                default: return 0;
            }
        }

        /// <summary>
        /// Each label pairs with the value at the same index in GetPointValue, and the unit in
        /// parentheses describes that value. Changing a value's source may mean changing its label
        /// too.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= base.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return "전압 R(V)";
                case 1: return "전압 S(V)";
                case 2: return "전압 T(V)";
                case 3: return "전류 R(A)";
                case 4: return "전류 S(A)";
                case 5: return "전류 T(A)";
                case 6: return "유효전력(W)";
                case 7: return "무효전력(Var)";
                case 8: return "피상전력(VA)";
                case 9: return "유효전력량(Wh)";
                case 10: return "역 유효전력량(Wh)";
                case 11: return "주파수(Hz)";
                default: return "없음";
            }
        }

        /// <summary>
        /// The handler depends on the order of these four frames: addresses 0 to 73, 1280 to 1327,
        /// 2560 to 2607 and 2816 to 2833. Each Quantity is even, and each decoder reads exactly
        /// Quantity / 2 values; for example, 48 registers give the 24 harmonic values.
        /// </summary>
        protected override void InitializeSequence()
        {
            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0,
                Quantity = 74
            });

            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 1280, // 0x0500
                Quantity = 48
            });

            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 2560, // 0x0A00
                Quantity = 48
            });

            base.Sequence.Add(new ModbusReadFrame()
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 2816, // 0x0B00
                Quantity = 18
            });
        }

        protected override void BeforeStartPolling()
        {
            base.ModbusDataRead -= new ModbusDataReadHandler(Vipam3000fi_ModbusDataRead);
            base.ModbusDataRead += new ModbusDataReadHandler(Vipam3000fi_ModbusDataRead);
        }

        /// <summary>
        /// Compares the reply's frame with Sequence[0] to Sequence[3] in turn. Reordering
        /// InitializeSequence would send replies to the wrong decoder, and a frame matching none is
        /// ignored.
        /// </summary>
        private void Vipam3000fi_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == base.Sequence[0])
            {
                this.SetBasicData(e.Registers);
            }
            else if (e.ReadFrame == base.Sequence[1])
            {
                this.SetVoltageHarmonics(e.Registers);
            }
            else if (e.ReadFrame == base.Sequence[2])
            {
                this.SetCurrentHarmonics(e.Registers);
            }
            else if (e.ReadFrame == base.Sequence[3])
            {
                this.SetDemandData(e.Registers);
            }
        }

        /// <summary>
        /// Offsets are from address 0, and every value takes two registers. The frame is used from
        /// 0 to 73 with no gaps, ending with the angle readings at 56 to 72.
        /// </summary>
        private void SetBasicData(ushort[] registers)
        {
            this.ElectricPower.Voltage.PhaseR = this.ToFloat(registers, 0);
            this.ElectricPower.Voltage.PhaseS = this.ToFloat(registers, 2);
            this.ElectricPower.Voltage.PhaseT = this.ToFloat(registers, 4);

            this.ElectricPower.LineVoltage.PhaseR = this.ToFloat(registers, 6);
            this.ElectricPower.LineVoltage.PhaseS = this.ToFloat(registers, 8);
            this.ElectricPower.LineVoltage.PhaseT = this.ToFloat(registers, 10);
            this.Extra.VoltagePhaseN = this.ToFloat(registers, 12);

            this.ElectricPower.Current.PhaseR = this.ToFloat(registers, 14);
            this.ElectricPower.Current.PhaseS = this.ToFloat(registers, 16);
            this.ElectricPower.Current.PhaseT = this.ToFloat(registers, 18);
            this.Extra.CurrentIn = this.ToFloat(registers, 20);
            this.Extra.Current3I0 = this.ToFloat(registers, 22);
            this.Extra.CurrentIz = this.ToFloat(registers, 24);

            this.ElectricPower.TotalActivePower = this.ToFloat(registers, 26);
            this.ElectricPower.TotalReactivePower = this.ToFloat(registers, 28);
            this.Extra.TotalApparentPower = this.ToFloat(registers, 30);

            // Each energy total arrives as two floats: a whole part and a fraction counted in
            // ten-thousandths. For example, whole 1234 and fraction 5678 give 1234 + 0.5678 =
            // 1234.5678. The two ElectricPower totals are summed in double, so the fraction is kept
            // for large totals; the Extra totals are floats and carry single precision.
            float intEnergy = this.ToFloat(registers, 32);
            float decimalEnergy = this.ToFloat(registers, 34);
            this.ElectricPower.TotalEnergy = (double)intEnergy + (decimalEnergy / 10000);

            // The same whole-plus-fraction rule repeats for reverse, reactive, reverse reactive
            // and apparent energy. Each pair starts four registers after the previous one: 32, 36,
            // 40, 44 and 48.
            intEnergy = this.ToFloat(registers, 36);
            decimalEnergy = this.ToFloat(registers, 38);
            this.ElectricPower.TotalReverseEnergy = (double)intEnergy + (decimalEnergy / 10000);

            intEnergy = this.ToFloat(registers, 40);
            decimalEnergy = this.ToFloat(registers, 42);
            this.Extra.TotalReactiveEnergy = intEnergy + (decimalEnergy / 10000);

            intEnergy = this.ToFloat(registers, 44);
            decimalEnergy = this.ToFloat(registers, 46);
            this.Extra.TotalReverseReactiveEnergy = intEnergy + (decimalEnergy / 10000);

            intEnergy = this.ToFloat(registers, 48);
            decimalEnergy = this.ToFloat(registers, 50);
            this.Extra.TotalApparentEnergy = intEnergy + (decimalEnergy / 10000);

            // Frequency and the average power factor follow the last energy pair, at offsets 52
            // and 54.
            this.ElectricPower.Frequency = this.ToFloat(registers, 52);
            this.ElectricPower.AveragePowerFactor = this.ToFloat(registers, 54);

            this.Angles.VoltageAngleVR = this.ToFloat(registers, 56);
            this.Angles.VoltageAngleVS = this.ToFloat(registers, 58);
            this.Angles.VoltageAngleVT = this.ToFloat(registers, 60);
            this.Angles.VoltageAngleVN = this.ToFloat(registers, 62);
            this.Angles.CurrentAngleIR = this.ToFloat(registers, 64);
            this.Angles.CurrentAngleIS = this.ToFloat(registers, 66);
            this.Angles.CurrentAngleIT = this.ToFloat(registers, 68);
            this.Angles.CurrentAngleIN = this.ToFloat(registers, 70);
            this.Angles.CurrentAngleIzct = this.ToFloat(registers, 72);
        }

        /// <summary>
        /// Offsets are from address 1280. The first three values are the THD readings per phase,
        /// followed by R, S and T values for each odd order from 3rd to 15th, six registers per
        /// order. The 15th-order T value reads 46 and 47, the last of the 48 registers.
        /// </summary>
        private void SetVoltageHarmonics(ushort[] registers)
        {
            this.VoltageHarmonics.THDPhaseR = this.ToFloat(registers, 0);
            this.VoltageHarmonics.THDPhaseS = this.ToFloat(registers, 2);
            this.VoltageHarmonics.THDPhaseT = this.ToFloat(registers, 4);
            this.VoltageHarmonics.PhaseR3rd = this.ToFloat(registers, 6);
            this.VoltageHarmonics.PhaseS3rd = this.ToFloat(registers, 8);
            this.VoltageHarmonics.PhaseT3rd = this.ToFloat(registers, 10);
            this.VoltageHarmonics.PhaseR5th = this.ToFloat(registers, 12);
            this.VoltageHarmonics.PhaseS5th = this.ToFloat(registers, 14);
            this.VoltageHarmonics.PhaseT5th = this.ToFloat(registers, 16);
            this.VoltageHarmonics.PhaseR7th = this.ToFloat(registers, 18);
            this.VoltageHarmonics.PhaseS7th = this.ToFloat(registers, 20);
            this.VoltageHarmonics.PhaseT7th = this.ToFloat(registers, 22);
            this.VoltageHarmonics.PhaseR9th = this.ToFloat(registers, 24);
            this.VoltageHarmonics.PhaseS9th = this.ToFloat(registers, 26);
            this.VoltageHarmonics.PhaseT9th = this.ToFloat(registers, 28);
            this.VoltageHarmonics.PhaseR11th = this.ToFloat(registers, 30);
            this.VoltageHarmonics.PhaseS11th = this.ToFloat(registers, 32);
            this.VoltageHarmonics.PhaseT11th = this.ToFloat(registers, 34);
            this.VoltageHarmonics.PhaseR13th = this.ToFloat(registers, 36);
            this.VoltageHarmonics.PhaseS13th = this.ToFloat(registers, 38);
            this.VoltageHarmonics.PhaseT13th = this.ToFloat(registers, 40);
            this.VoltageHarmonics.PhaseR15th = this.ToFloat(registers, 42);
            this.VoltageHarmonics.PhaseS15th = this.ToFloat(registers, 44);
            this.VoltageHarmonics.PhaseT15th = this.ToFloat(registers, 46);
        }

        /// <summary>
        /// Uses the same layout as SetVoltageHarmonics, applied to the frame at 2560 and filling
        /// CurrentHarmonics instead.
        /// </summary>
        private void SetCurrentHarmonics(ushort[] registers)
        {
            this.CurrentHarmonics.THDPhaseR = this.ToFloat(registers, 0);
            this.CurrentHarmonics.THDPhaseS = this.ToFloat(registers, 2);
            this.CurrentHarmonics.THDPhaseT = this.ToFloat(registers, 4);
            this.CurrentHarmonics.PhaseR3rd = this.ToFloat(registers, 6);
            this.CurrentHarmonics.PhaseS3rd = this.ToFloat(registers, 8);
            this.CurrentHarmonics.PhaseT3rd = this.ToFloat(registers, 10);
            this.CurrentHarmonics.PhaseR5th = this.ToFloat(registers, 12);
            this.CurrentHarmonics.PhaseS5th = this.ToFloat(registers, 14);
            this.CurrentHarmonics.PhaseT5th = this.ToFloat(registers, 16);
            this.CurrentHarmonics.PhaseR7th = this.ToFloat(registers, 18);
            this.CurrentHarmonics.PhaseS7th = this.ToFloat(registers, 20);
            this.CurrentHarmonics.PhaseT7th = this.ToFloat(registers, 22);
            this.CurrentHarmonics.PhaseR9th = this.ToFloat(registers, 24);
            this.CurrentHarmonics.PhaseS9th = this.ToFloat(registers, 26);
            this.CurrentHarmonics.PhaseT9th = this.ToFloat(registers, 28);
            this.CurrentHarmonics.PhaseR11th = this.ToFloat(registers, 30);
            this.CurrentHarmonics.PhaseS11th = this.ToFloat(registers, 32);
            this.CurrentHarmonics.PhaseT11th = this.ToFloat(registers, 34);
            this.CurrentHarmonics.PhaseR13th = this.ToFloat(registers, 36);
            this.CurrentHarmonics.PhaseS13th = this.ToFloat(registers, 38);
            this.CurrentHarmonics.PhaseT13th = this.ToFloat(registers, 40);
            this.CurrentHarmonics.PhaseR15th = this.ToFloat(registers, 42);
            this.CurrentHarmonics.PhaseS15th = this.ToFloat(registers, 44);
            this.CurrentHarmonics.PhaseT15th = this.ToFloat(registers, 46);
        }

        /// <summary>
        /// Offsets are from address 2816. The frame holds three per-phase K-factor values, three
        /// demand currents, then demand active, reactive and apparent power: nine values in 18
        /// registers.
        /// </summary>
        private void SetDemandData(ushort[] registers)
        {
            this.Demand.KFactorPhaseA = this.ToFloat(registers, 0);
            this.Demand.KFactorPhaseB = this.ToFloat(registers, 2);
            this.Demand.KFactorPhaseC = this.ToFloat(registers, 4);
            this.Demand.DemandCurrentPhaseA = this.ToFloat(registers, 6);
            this.Demand.DemandCurrentPhaseB = this.ToFloat(registers, 8);
            this.Demand.DemandCurrentPhaseC = this.ToFloat(registers, 10);
            this.Demand.DemandActivePower = this.ToFloat(registers, 12);
            this.Demand.DemandReactivePower = this.ToFloat(registers, 14);
            this.Demand.DemandApparentPower = this.ToFloat(registers, 16);
        }

        /// <summary>
        /// Passes the higher-indexed register first: ToFloat(registers, 12) calls
        /// RegistersToFloat(registers[13], registers[12]). startIndex must leave room for one more
        /// element, or the array access throws IndexOutOfRangeException.
        /// </summary>
        private float ToFloat(ushort[] registers, int startIndex)
        {
            return this.RegistersToFloat(registers[startIndex + 1], registers[startIndex]);
        }

        /// <summary>
        /// Holds plain float properties with public setters and no change notification. Callers see
        /// new harmonic values only by reading them after a reply has been decoded.
        /// </summary>
        [Serializable]
        public class HarmonicSet
        {
            public float THDPhaseR { get; set; }
            public float THDPhaseS { get; set; }
            public float THDPhaseT { get; set; }
            public float PhaseR3rd { get; set; }
            public float PhaseS3rd { get; set; }
            public float PhaseT3rd { get; set; }
            public float PhaseR5th { get; set; }
            public float PhaseS5th { get; set; }
            public float PhaseT5th { get; set; }
            public float PhaseR7th { get; set; }
            public float PhaseS7th { get; set; }
            public float PhaseT7th { get; set; }
            public float PhaseR9th { get; set; }
            public float PhaseS9th { get; set; }
            public float PhaseT9th { get; set; }
            public float PhaseR11th { get; set; }
            public float PhaseS11th { get; set; }
            public float PhaseT11th { get; set; }
            public float PhaseR13th { get; set; }
            public float PhaseS13th { get; set; }
            public float PhaseT13th { get; set; }
            public float PhaseR15th { get; set; }
            public float PhaseS15th { get; set; }
            public float PhaseT15th { get; set; }
        }

        /// <summary>
        /// Filled only by SetDemandData from the fourth frame. Phases are named A, B and C here,
        /// where the other groups use R, S and T.
        /// </summary>
        [Serializable]
        public class DemandData
        {
            public float KFactorPhaseA { get; set; }
            public float KFactorPhaseB { get; set; }
            public float KFactorPhaseC { get; set; }
            public float DemandCurrentPhaseA { get; set; }
            public float DemandCurrentPhaseB { get; set; }
            public float DemandCurrentPhaseC { get; set; }
            public float DemandActivePower { get; set; }
            public float DemandReactivePower { get; set; }
            public float DemandApparentPower { get; set; }
        }

        /// <summary>
        /// Filled at the end of SetBasicData from offsets 56 to 73: four voltage angles followed by
        /// five current angles.
        /// </summary>
        [Serializable]
        public class AngleData
        {
            public float VoltageAngleVR { get; set; }
            public float VoltageAngleVS { get; set; }
            public float VoltageAngleVT { get; set; }
            public float VoltageAngleVN { get; set; }
            public float CurrentAngleIR { get; set; }
            public float CurrentAngleIS { get; set; }
            public float CurrentAngleIT { get; set; }
            public float CurrentAngleIN { get; set; }
            public float CurrentAngleIzct { get; set; }
        }

        /// <summary>
        /// Holds readings from the first frame that have no place in ElectricPower.
        /// TotalApparentPower is also exposed as point 8.
        /// </summary>
        [Serializable]
        public class ExtraData
        {
            public float VoltagePhaseN { get; set; }
            public float CurrentIn { get; set; }
            public float Current3I0 { get; set; }
            public float CurrentIz { get; set; }
            public float TotalApparentPower { get; set; }    // 피상전력
            public float TotalReactiveEnergy { get; set; }
            public float TotalReverseReactiveEnergy { get; set; }
            public float TotalApparentEnergy { get; set; }
        }
    }
}
