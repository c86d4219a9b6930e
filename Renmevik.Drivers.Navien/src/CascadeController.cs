/*
 * Polls the controller with a fixed list of four read frames and turns each reply into stored
 * readings on one MeasureValue, which the eight points then expose by index. InitializeSequence
 * fills the frame list, and BeforeStartPolling subscribes the reply handler. The handler matches
 * each reply to its frame by position in that list, then passes the raw registers or coils on.
 * GetPointValue and GetPointName use the same index order, so a point's label and its value line
 * up.
 */
using System;

namespace Renmevik.Drivers.Navien
{
    [Serializable]
    public class CascadeController : ModbusTcpDriver
    {
        public MeasureValue MeasureValue { get; private set; }

        /// <summary>
        /// The 8 given to the base matches the eight point cases in GetPointValue and GetPointName.
        /// A fresh MeasureValue starts with every reading at zero.
        /// </summary>
        public CascadeController() : base("Navien-NCC", 8)
        {
            MeasureValue = new MeasureValue();
        }

        ~CascadeController()
        {
            ModbusDataRead -= new ModbusDataReadHandler(CascadeController_ModbusDataRead);

            Dispose();
        }

        public override object Clone()
        {
            // The copy carries only configuration. It gets its own zeroed MeasureValue from the
            // constructor, and it has no reply handler until its own polling begins.
            return new CascadeController
            {
                _DriverId = this._DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval
            };
        }

        public override double GetPointValue(int index)
        {
            // Indices outside 0 to PointCount - 1 throw here, before the switch is reached.
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return MeasureValue.PrimarySupplyWaterTemperature;
                case 1: return MeasureValue.PrimaryReturnWaterTemperature;
                case 2: return MeasureValue.SecondarySupplyWaterTemperature;
                case 3: return MeasureValue.SecondaryReturnWaterTemperature;
                // Boiler counts are stored as integers and widen to double on return, so 3 boilers
                // reads as 3.0.
                case 4: return MeasureValue.NumberOfHeatingCascades;
                case 5: return MeasureValue.NumberOfHeatingInOperation;
                case 6: return MeasureValue.NumberOfHotWaterCascades;
                case 7: return MeasureValue.NumberOfHotWaterInOperation;
                default: return 0;
            }
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return "난방 1차측 공급수 온도(℃)";
                case 1: return "난방 1차측 환수 온도(℃)";
                case 2: return "난방 2차측 공급수 온도(℃)";
                case 3: return "난방 2차측 환수 온도(℃)";
                case 4: return "난방 캐스케이드로 구성된 보일러 대수";
                case 5: return "난방으로 동작 중인 보일러 대수";
                case 6: return "급탕 캐스케이드로 구성된 보일러 대수";
                case 7: return "급탕으로 동작 중인 보일러 대수";
                default: return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // The reply handler identifies frames by these list positions, so any reordering or
            // insertion here must be mirrored there. The quantities set how long each reply array
            // is: 34 registers cover indices 1 to 33 read by SetHeatingData, and 16 cover index 15
            // read by SetHotWaterSupplyData.
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 0x0000, Quantity = 34 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.Coil, StartAddress = 0x0040, Quantity = 32 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 0x0BB8, Quantity = 16 });
            Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.Coil, StartAddress = 0x0BC8, Quantity = 16 });
        }
        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= new ModbusDataReadHandler(CascadeController_ModbusDataRead);
            ModbusDataRead += new ModbusDataReadHandler(CascadeController_ModbusDataRead);
        }

        private void CascadeController_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Comparison is by reference to the frame objects held in Sequence, so a reply for any
            // other frame matches no branch and is ignored.
            if (e.ReadFrame == Sequence[0]) MeasureValue.SetHeatingData(e.Registers);
            else if (e.ReadFrame == Sequence[1]) MeasureValue.SetHeatingData(e.Coils);
            else if (e.ReadFrame == Sequence[2]) MeasureValue.SetHotWaterSupplyData(e.Registers);
            else if (e.ReadFrame == Sequence[3]) MeasureValue.SetHotWaterSupplyData(e.Coils);
        }
    }
}
