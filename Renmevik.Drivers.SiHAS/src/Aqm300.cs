/*
 * Polls an indoor air-quality sensor by reading one block of input registers per cycle and
 * decoding the first seven into properties that raise change notifications. InitializeSequence
 * defines that single read frame, and BeforeStartPolling attaches the handler that decodes it. The
 * handler only acts when the frame just read is the first frame in Sequence. GetPointValue and
 * GetPointName expose the same seven readings through matching indices 0 to 6.
 */
using System;

namespace Renmevik.Drivers.SiHAS
{
    [Serializable]
    public class Aqm300 : ModbusTcpDriver
    {
        #region 멤버 변수
        /// <summary>
        /// Readings are excluded from serialization, so a deserialized driver holds zero until the
        /// next successful read.
        /// </summary>
        [NonSerialized]
        private double _Temperature;

        [NonSerialized]
        private double _RelativeHumidity;

        [NonSerialized]
        private uint _CarbonDioxide;

        [NonSerialized]
        private uint _ParticulateMatterTen;

        [NonSerialized]
        private uint _ParticulateMatterTwoPointFive;

        [NonSerialized]
        private uint _TotalVolatileOrganicCompounds;

        [NonSerialized]
        private uint _Illuminance;

        #endregion

        #region 외부 인터페이스
        public double Temperature
        {
            get => _Temperature;
            // Every assignment raises a notification, even when the new value equals the old one.
            private set
            {
                _Temperature = value;
                NotifyPropertyChanged("Temperature");
            }
        }

        public double RelativeHumidity
        {
            get => _RelativeHumidity;
            private set
            {
                _RelativeHumidity = value;
                NotifyPropertyChanged("RelativeHumidity");
            }
        }

        public uint CarbonDioxide
        {
            get => _CarbonDioxide;
            private set
            {
                _CarbonDioxide = value;
                NotifyPropertyChanged("CarbonDioxide");
            }
        }

        public uint ParticulateMatterTen
        {
            get => _ParticulateMatterTen;
            private set
            {
                _ParticulateMatterTen = value;
                NotifyPropertyChanged("ParticulateMatterTen");
            }
        }

        public uint ParticulateMatterTwoPointFive
        {
            get => _ParticulateMatterTwoPointFive;
            private set
            {
                _ParticulateMatterTwoPointFive = value;
                NotifyPropertyChanged("ParticulateMatterTwoPointFive");
            }
        }

        public uint TotalVolatileOrganicCompounds
        {
            get => _TotalVolatileOrganicCompounds;
            private set
            {
                _TotalVolatileOrganicCompounds = value;
                NotifyPropertyChanged("TotalVolatileOrganicCompounds");
            }
        }

        public uint Illuminance
        {
            get => _Illuminance;
            private set
            {
                _Illuminance = value;
                NotifyPropertyChanged("Illuminance");
            }
        }
        #endregion

        /// <summary>
        /// The 7 passed to the base constructor matches the seven indices handled by GetPointValue
        /// and GetPointName. Assigning through the setters means each reading raises one
        /// notification during construction.
        /// </summary>
        public Aqm300() : base("AQM-300", 7)
        {
            Temperature = 0;
            RelativeHumidity = 0;
            CarbonDioxide = 0;
            ParticulateMatterTen = 0;
            ParticulateMatterTwoPointFive = 0;
            TotalVolatileOrganicCompounds = 0;
            Illuminance = 0;

        }

        ~Aqm300()
        {
            // Detaches the decoding handler before disposing, so a late read event cannot update
            // this object.
            this.ModbusDataRead -= Aqm300_ModbusDataRead;
            Dispose();
        }

        public override object Clone()
        {
            // The clone copies identity and connection settings but not readings. Because it is
            // built with the constructor, every reading starts at zero and the clone must poll on
            // its own.
            var clone = new Aqm300()
            {
                _DriverId = _DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
            };
            return clone;
        }

        public override double GetPointValue(int index)
        {
            // Rejects indices outside the point range before the switch, so the default branch
            // returns 0 only if PointCount exceeds seven.
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            // Index order follows register order: index 3 is the fine dust value from register 3
            // and index 4 the coarser value from register 4, matching GetPointName. The uint
            // readings widen to double on return.
            switch (index)
            {
                case 0:
                    return Temperature;
                case 1:
                    return RelativeHumidity;
                case 2:
                    return CarbonDioxide;
                case 3:
                    return ParticulateMatterTwoPointFive;
                case 4:
                    return ParticulateMatterTen;
                case 5:
                    return TotalVolatileOrganicCompounds;
                case 6:
                    return Illuminance;
                default:
                    return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");
            // Each name must stay at the same index as its value in GetPointValue, because callers
            // pair the two by index.
            switch (index)
            {
                case 0:
                    return "온도(℃)";
                case 1:
                    return "습도(%)";
                case 2:
                    return "이산화탄소(ppm)";
                case 3:
                    return "초미세먼지(㎍/㎥)";
                case 4:
                    return "미세먼지(㎍/㎥)";
                case 5:
                    return "총휘발성유기화합물(ppb)";
                case 6:
                    return "조도(lx)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Reads ten consecutive input registers from address 0 in one request. The handler
            // decodes only the first seven.
            Sequence.Add(new ModbusReadFrame
            {
                ReadType = ModbusReadType.InputRegister,
                StartAddress = 0x0000,
                Quantity = 0x000a
            });
        }

        protected override void BeforeStartPolling()
        {
            // The handler is attached only when polling starts, so no readings change before then.
            this.ModbusDataRead -= Aqm300_ModbusDataRead;
            this.ModbusDataRead += Aqm300_ModbusDataRead;
        }

        private void Aqm300_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Compares by reference against the frame created in InitializeSequence, so events for
            // any other frame leave the readings unchanged.
            if (e.ReadFrame == Sequence[0])
            {
                // Temperature and humidity are sent in tenths: a raw value of 235 becomes 23.5 ℃,
                // and 412 becomes 41.2 %.
                Temperature = e.Registers[0] * 0.1;
                RelativeHumidity = e.Registers[1] * 0.1;
                // The remaining readings are taken as raw register counts with no scaling. For
                // example, 650 becomes 650 ppm of carbon dioxide.
                CarbonDioxide = e.Registers[2];
                ParticulateMatterTwoPointFive = e.Registers[3];
                ParticulateMatterTen = e.Registers[4];
                TotalVolatileOrganicCompounds = e.Registers[5];
                Illuminance = e.Registers[6];

            }

        }
    }
}
