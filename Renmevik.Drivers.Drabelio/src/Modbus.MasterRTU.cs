/*
 * Turns one block of 26 Modbus holding registers from a solar plant monitoring unit into scaled
 * readings and serves them as 25 indexed points. MasterRtu queues a single read frame in
 * InitializeSequence and subscribes to ModbusDataRead in BeforeStartPolling. Each response for
 * that frame goes to SolarPower.SetData, which converts the raw words and assigns properties that
 * raise PropertyChanged. GetPointValue and GetPointName then read that one shared SolarPower
 * through a fixed index map: point i is register i below 4, point 4 joins registers 4 and 5, and
 * point i is register i+1 from 5 on.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Renmevik.Drivers.Drabelio
{
    /// <summary>
    /// Holds the latest decoded snapshot. All setters are private, so only SetData changes it.
    /// Every assignment raises PropertyChanged even when the value is unchanged, so one SetData
    /// call raises 25 notifications, in register order.
    /// </summary>
    [Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        #region Fields

        #region Inverter
        /// <summary>
        /// The UInt16 fields keep raw register words unchanged. The Single fields hold values
        /// already scaled by SetData.
        /// </summary>
        private UInt16 _FirmwareVersion;
        private UInt16 _DeviceCount;
        private UInt16 _Capacitive;

        private UInt16 _DailyYield;
        /// <summary>
        /// The only 32-bit reading; it is assembled from two consecutive registers.
        /// </summary>
        private UInt32 _TotalYield;

        private Single _DcVoltageInputInInverter;
        private Single _DcCurrentInputInInverter;
        private Single _DcPowerInputInInverter;
        private Single _GridVoltagePhaseInInverter;
        private Single _GridCurrentPhaseInInverter;
        private Single _PowerInInverter;
        private Single _DcAcConversion;
        private UInt16 _ActiveFaultCountInInverter;

        #endregion

        #region Grid

        private Single _DcVoltageInputInGrid;
        private Single _DcCurrentInputInGrid;
        private Single _DcPowerInputInGrid;
        private Single _InternalTemperatureInGrid;
        private UInt16 _SpecialModeInGrid;
        private UInt16 _ActiveFaultCountInGrid;

        #endregion

        #region Environmental

        private Single _InclinedPlaneSolarInsolation;
        private Single _HorizontalPlaneSolarInsolation;
        private Single _SurfaceTemperature;
        private Single _AirTemperature;
        private Single _WindSpeed;
        private UInt16 _ActiveFaultCountInEnvironmental;

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// NonSerialized keeps subscribers out of the serialized object graph. After
        /// deserialization the event is null until handlers are attached again, and
        /// NotifyPropertyChanged's null check allows for that.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        #region Inverter

        public UInt16 FirmwareVersion
        {
            get => _FirmwareVersion;
            private set { _FirmwareVersion = value; NotifyPropertyChanged(nameof(FirmwareVersion)); }
        }

        public UInt16 DeviceCount
        {
            get => _DeviceCount;
            private set { _DeviceCount = value; NotifyPropertyChanged(nameof(DeviceCount)); }
        }

        public UInt16 Capacitive
        {
            get => _Capacitive;
            private set { _Capacitive = value; NotifyPropertyChanged(nameof(Capacitive)); }
        }

        public UInt16 DailyYield
        {
            get => _DailyYield;
            private set { _DailyYield = value; NotifyPropertyChanged(nameof(DailyYield)); }
        }

        public UInt32 TotalYield
        {
            get => _TotalYield;
            private set { _TotalYield = value; NotifyPropertyChanged(nameof(TotalYield)); }
        }

        public Single DcVoltageInputInInverter
        {
            get => _DcVoltageInputInInverter;
            private set { _DcVoltageInputInInverter = value; NotifyPropertyChanged(nameof(DcVoltageInputInInverter)); }
        }

        public Single DcCurrentInputInInverter
        {
            get => _DcCurrentInputInInverter;
            private set { _DcCurrentInputInInverter = value; NotifyPropertyChanged(nameof(DcCurrentInputInInverter)); }
        }

        public Single DcPowerInputInInverter
        {
            get => _DcPowerInputInInverter;
            private set { _DcPowerInputInInverter = value; NotifyPropertyChanged(nameof(DcPowerInputInInverter)); }
        }

        public Single GridVoltagePhaseInInverter
        {
            get => _GridVoltagePhaseInInverter;
            private set { _GridVoltagePhaseInInverter = value; NotifyPropertyChanged(nameof(GridVoltagePhaseInInverter)); }
        }

        public Single GridCurrentPhaseInInverter
        {
            get => _GridCurrentPhaseInInverter;
            private set { _GridCurrentPhaseInInverter = value; NotifyPropertyChanged(nameof(GridCurrentPhaseInInverter)); }
        }

        public Single PowerInInverter
        {
            get => _PowerInInverter;
            private set { _PowerInInverter = value; NotifyPropertyChanged(nameof(PowerInInverter)); }
        }

        public Single DcAcConversion
        {
            get => _DcAcConversion;
            private set { _DcAcConversion = value; NotifyPropertyChanged(nameof(DcAcConversion)); }
        }

        public UInt16 ActiveFaultCountInInverter
        {
            get => _ActiveFaultCountInInverter;
            private set { _ActiveFaultCountInInverter = value; NotifyPropertyChanged(nameof(ActiveFaultCountInInverter)); }
        }

        #endregion 

        #region Grid

        public Single DcVoltageInputInGrid
        {
            get => _DcVoltageInputInGrid;
            private set { _DcVoltageInputInGrid = value; NotifyPropertyChanged(nameof(DcVoltageInputInGrid)); }
        }

        public Single DcCurrentInputInGrid
        {
            get => _DcCurrentInputInGrid;
            private set { _DcCurrentInputInGrid = value; NotifyPropertyChanged(nameof(DcCurrentInputInGrid)); }
        }

        public Single DcPowerInputInGrid
        {
            get => _DcPowerInputInGrid;
            private set { _DcPowerInputInGrid = value; NotifyPropertyChanged(nameof(DcPowerInputInGrid)); }
        }

        public Single InternalTemperatureInGrid
        {
            get => _InternalTemperatureInGrid;
            private set { _InternalTemperatureInGrid = value; NotifyPropertyChanged(nameof(InternalTemperatureInGrid)); }
        }

        public UInt16 SpecialModeInGrid
        {
            get => _SpecialModeInGrid;
            private set { _SpecialModeInGrid = value; NotifyPropertyChanged(nameof(SpecialModeInGrid)); }
        }

        public UInt16 ActiveFaultCountInGrid
        {
            get => _ActiveFaultCountInGrid;
            private set { _ActiveFaultCountInGrid = value; NotifyPropertyChanged(nameof(ActiveFaultCountInGrid)); }
        }

        #endregion

        #region Environmental

        public Single InclinedPlaneSolarInsolation
        {
            get => _InclinedPlaneSolarInsolation;
            private set { _InclinedPlaneSolarInsolation = value; NotifyPropertyChanged(nameof(InclinedPlaneSolarInsolation)); }
        }

        public Single HorizontalPlaneSolarInsolation
        {
            get => _HorizontalPlaneSolarInsolation;
            private set { _HorizontalPlaneSolarInsolation = value; NotifyPropertyChanged(nameof(HorizontalPlaneSolarInsolation)); }
        }

        public Single SurfaceTemperature
        {
            get => _SurfaceTemperature;
            private set { _SurfaceTemperature = value; NotifyPropertyChanged(nameof(SurfaceTemperature)); }
        }

        public Single AirTemperature
        {
            get => _AirTemperature;
            private set { _AirTemperature = value; NotifyPropertyChanged(nameof(AirTemperature)); }
        }

        public Single WindSpeed
        {
            get => _WindSpeed;
            private set { _WindSpeed = value; NotifyPropertyChanged(nameof(WindSpeed)); }
        }

        public UInt16 ActiveFaultCountInEnvironmental
        {
            get => _ActiveFaultCountInEnvironmental;
            private set { _ActiveFaultCountInEnvironmental = value; NotifyPropertyChanged(nameof(ActiveFaultCountInEnvironmental)); }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Every reading stays zero until the first SetData call.
        /// </summary>
        public SolarPower()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// The array must hold at least 26 words, or an IndexOutOfRangeException stops decoding
        /// partway and leaves earlier properties already updated. Handlers that run during the call
        /// may see later properties still holding the previous poll's values.
        /// </summary>
        internal void SetData(UInt16[] registers)
        {
            FirmwareVersion = registers[0];
            DeviceCount = registers[1];
            Capacitive = registers[2];
            DailyYield = registers[3];
            // On a little-endian machine, registers[4]=1 and registers[5]=2 give 1*65536+2 =
            // 65538.
            TotalYield = GetUInt32(registers[4], registers[5]);
            // The multiply is done in Double and then narrowed. For example, a raw 2345 gives
            // 234.50000000000003, which is stored as 234.5f.
            DcVoltageInputInInverter = (Single)(registers[6] * 0.1);
            DcCurrentInputInInverter = (Single)(registers[7] * 0.1);
            DcPowerInputInInverter = (Single)(registers[8] * 0.1);
            GridVoltagePhaseInInverter = (Single)(registers[9] * 0.1);
            GridCurrentPhaseInInverter = (Single)(registers[10] * 0.1);
            PowerInInverter = (Single)(registers[11] * 0.1);
            // This is the only reading scaled by 0.2; a raw 450 becomes 90.
            DcAcConversion = (Single)(registers[12] * 0.2);
            ActiveFaultCountInInverter = registers[13];
            DcVoltageInputInGrid = (Single)(registers[14] * 0.1);
            DcCurrentInputInGrid = (Single)(registers[15] * 0.1);
            DcPowerInputInGrid = (Single)(registers[16] * 0.1);
            // Temperatures can be below zero, so the word is reinterpreted as signed before
            // scaling. A raw 65526 (0xFFF6) becomes -10, then -1.0.
            InternalTemperatureInGrid = (Single)(GetInt16(registers[17]) * 0.1);
            SpecialModeInGrid = registers[18];
            ActiveFaultCountInGrid = registers[19];
            InclinedPlaneSolarInsolation = (Single)(registers[20] * 0.1);
            HorizontalPlaneSolarInsolation = (Single)(registers[21] * 0.1);
            SurfaceTemperature = (Single)(GetInt16(registers[22]) * 0.1);
            AirTemperature = (Single)(GetInt16(registers[23]) * 0.1);
            WindSpeed = (Single)(registers[24] * 0.1);
            ActiveFaultCountInEnvironmental = registers[25];
        }

        /// <summary>
        /// Lays the low word's bytes before the high word's and reads them back as one UInt32. On a
        /// little-endian machine this equals high*65536+low.
        /// </summary>
        private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
        }

        private Int16 GetInt16(UInt16 value)
        {
            // A byte round trip that keeps the 16 bits and changes only their interpretation, so
            // values 32768 to 65535 map to -32768 to -1.
            return BitConverter.ToInt16(BitConverter.GetBytes(value), 0);
        }

        /// <summary>
        /// Callers pass nameof explicitly, so the CallerMemberName default is never used.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    /// <summary>
    /// Polls the unit through the ModbusTcpDriver base class and keeps one SolarPower instance for
    /// the driver's whole lifetime. SetData updates that instance in place rather than replacing
    /// it.
    /// </summary>
    [Serializable]
    public class MasterRtu : ModbusTcpDriver
    {
        #region Properities

        public SolarPower SolarPower { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The 25 passed to the base matches the 25 cases in GetPointValue and GetPointName.
        /// PortNumber is set after the base constructor runs, and callers or Clone may overwrite
        /// it.
        /// </summary>
        public MasterRtu()
            : base("DRABELIO RTU", 25)
        {
            this.PortNumber = 1553;
            this.SolarPower = new SolarPower();
        }

        ~MasterRtu()
        {
            // Detaches the handler that BeforeStartPolling attached before disposing.
            this.ModbusDataRead -= this.DrabelioRtu_ModbusDataRead;
            this.Dispose();
        }

        #endregion

        #region Methods

        public override System.Object Clone()
        {
            // Copies only connection and identity settings. The clone gets its own fresh
            // SolarPower with zero readings and has no ModbusDataRead subscription until its
            // polling starts.
            MasterRtu clonedDriver = new MasterRtu
            {
                _DriverId = _DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };

            return clonedDriver;
        }

        /// <summary>
        /// Out-of-range indexes throw instead of returning a default. Values are widened to Double:
        /// TotalYield converts exactly, but a Single such as 23.4f comes back as
        /// 23.399999618530273.
        /// </summary>
        public override Double GetPointValue(Int32 index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return this.SolarPower.FirmwareVersion;
                case 1: return this.SolarPower.DeviceCount;
                case 2: return this.SolarPower.Capacitive;
                case 3: return this.SolarPower.DailyYield;
                // Point 4 is read from registers 4 and 5. From here on, each point index is one
                // less than its register index, so point 12 comes from registers[13].
                case 4: return this.SolarPower.TotalYield;
                case 5: return this.SolarPower.DcVoltageInputInInverter;
                case 6: return this.SolarPower.DcCurrentInputInInverter;
                case 7: return this.SolarPower.DcPowerInputInInverter;
                case 8: return this.SolarPower.GridVoltagePhaseInInverter;
                case 9: return this.SolarPower.GridCurrentPhaseInInverter;
                case 10: return this.SolarPower.PowerInInverter;
                case 11: return this.SolarPower.DcAcConversion;
                case 12: return this.SolarPower.ActiveFaultCountInInverter;
                case 13: return this.SolarPower.DcVoltageInputInGrid;
                case 14: return this.SolarPower.DcCurrentInputInGrid;
                case 15: return this.SolarPower.DcPowerInputInGrid;
                case 16: return this.SolarPower.InternalTemperatureInGrid;
                case 17: return this.SolarPower.SpecialModeInGrid;
                case 18: return this.SolarPower.ActiveFaultCountInGrid;
                case 19: return this.SolarPower.InclinedPlaneSolarInsolation;
                case 20: return this.SolarPower.HorizontalPlaneSolarInsolation;
                case 21: return this.SolarPower.SurfaceTemperature;
                case 22: return this.SolarPower.AirTemperature;
                case 23: return this.SolarPower.WindSpeed;
                case 24: return this.SolarPower.ActiveFaultCountInEnvironmental;
            }

            // Reached only for an index that passes the range check but has no case.
            return 0;
        }

        /// <summary>
        /// Uses the same index map as GetPointValue, so a point's label and its value share an
        /// index. Units appear in parentheses inside the label text.
        /// </summary>
        public override String GetPointName(Int32 index)
        {
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: return "펌웨어 버전";
                case 1: return "장치 구분";
                case 2: return "발전 용량";
                case 3: return "금일 발전량(kWh)";
                case 4: return "누적 발전량(kWh)";
                case 5: return "인버터의 DC전압 입력(V)";
                case 6: return "인버터의 DC전류 입력(A)";
                case 7: return "인버터의 DC전원 입력(kW)";
                case 8: return "인버터의 계통 전압 위상(V)";
                case 9: return "인버터의 계통 전류 위상(A)";
                case 10: return "인버터의 전력(kW)";
                case 11: return "DC/AC 변환";
                case 12: return "인버터의 활성 결함 수";
                case 13: return "그리드의 DC전압 입력(V)";
                case 14: return "그리드의 DC전류 입력(A)";
                case 15: return "그리드의 DC전원 입력(kW)";
                case 16: return "그리드의 내부온도(℃)";
                case 17: return "그리드의 특수 모드";
                case 18: return "그리드의 활성 결함 수";
                case 19: return "경사면 일사량(Wh/㎡)";
                case 20: return "수평면 일사량(Wh/㎡)";
                case 21: return "지표면 온도(℃)";
                case 22: return "외기온도(℃)";
                case 23: return "풍속(m/s)";
                case 24: return "환경의 활성 결함 수";
            }

            // Reached only for an index that passes the range check but has no case.
            return "없음";
        }

        protected override void InitializeSequence()
        {
            // Reads 26 words for 25 points because TotalYield takes two registers. Addresses 0 to
            // 25 line up with the registers[0] to registers[25] that SetData reads.
            this.Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.HoldingRegister, StartAddress = 0, Quantity = 26 });
        }

        protected override void BeforeStartPolling()
        {
            // Subscribes each time polling starts, so the handler runs on every response for as
            // long as it stays attached.
            this.ModbusDataRead -= this.DrabelioRtu_ModbusDataRead;
            this.ModbusDataRead += this.DrabelioRtu_ModbusDataRead;
        }

        private void DrabelioRtu_ModbusDataRead(Object sender, ModbusDataReadEventArgs e)
        {
            // Only responses to the first queued frame are decoded; any other frame's data is
            // ignored.
            if (e.ReadFrame == this.Sequence[0])
            {
                this.SolarPower.SetData(e.Registers);
            }
        }

        #endregion
    }
}
