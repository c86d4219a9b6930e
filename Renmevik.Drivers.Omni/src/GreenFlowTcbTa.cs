/*
 * Polls a GreenFlow controller over Modbus TCP and exposes ten meter readings as numbered points.
 * InitializeSequence builds ten two-register holding-register reads and keeps each frame in its
 * own field. BeforeStartPolling attaches the handler, which matches each response's frame against
 * those fields and passes the registers to the matching GreenFlowMeasureValue setter.
 * GetPointValue and GetPointName then read the stored values by index 0 to 9, in the same order as
 * the frames.
 */
using System;

namespace Renmevik.Drivers.Omni
{
    [Serializable()]
    public class GreenFlowTcbTa : ModbusTcpDriver
    {
        /// <summary>
        /// Kept so the data handler can tell which reading a response belongs to; each one is
        /// replaced whenever InitializeSequence runs.
        /// </summary>
        private ModbusReadFrame _frameReceptionEnergy;
        private ModbusReadFrame _frameTransmissionEnergy;
        private ModbusReadFrame _frameCurrentWater;
        private ModbusReadFrame _frameTotalWater;
        private ModbusReadFrame _frameCurrentHotWater;
        private ModbusReadFrame _frameTotalHotWater;
        private ModbusReadFrame _frameCurrentGas;
        private ModbusReadFrame _frameTotalGas;
        private ModbusReadFrame _frameCurrentHeating;
        private ModbusReadFrame _frameTotalHeating;

        /// <summary>
        /// Created once per driver, and the handler always updates this same instance, so a binding
        /// to it keeps receiving changes.
        /// </summary>
        public GreenFlowMeasureValue MeasureValue { get; private set; }

        /// <summary>
        /// The point switches below cover indexes 0 to 9; any index from 10 up to PointCount - 1
        /// would fall to their default branches.
        /// </summary>
        public GreenFlowTcbTa() : base("GreenFlow TCB-TA", 10)
        {
            MeasureValue = new GreenFlowMeasureValue();
        }

        ~GreenFlowTcbTa()
        {
            this.ModbusDataRead -= this.GreenFlowTcbTa_ModbusDataRead;
            Dispose();
        }
        /// <summary>
        /// Copies only connection and polling settings, including the driver id; the clone starts
        /// with a new, zeroed MeasureValue, and its frame fields stay null until its own
        /// InitializeSequence runs.
        /// </summary>
        public override object Clone()
        {
            var result = new GreenFlowTcbTa()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval,
            };
            return result;
        }

        /// <summary>
        /// Returns the stored integer widened to double; index n here, index n in GetPointName and
        /// the n-th frame in InitializeSequence all describe the same reading. Indexes outside 0 to
        /// PointCount - 1 throw.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {

                case 0:
                    return MeasureValue.ReceptionEnergy;
                case 1:
                    return MeasureValue.TransmissionEnergy;
                case 2:
                    return MeasureValue.CurrentWater;
                case 3:
                    return MeasureValue.TotalWater;
                case 4:
                    return MeasureValue.CurrentHotWater;
                case 5:
                    return MeasureValue.TotalHotWater;
                case 6:
                    return MeasureValue.CurrentGas;
                case 7:
                    return MeasureValue.TotalGas;
                case 8:
                    return MeasureValue.CurrentHeating;
                case 9:
                    return MeasureValue.TotalHeating;
                // Reached only if PointCount is larger than 10.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Returns the Korean label with unit shown for each point; keep the order aligned with
        /// GetPointValue when adding or moving points.
        /// </summary>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0:
                    return "전기(수전) 유효전력량(Wh)";
                case 1:
                    return "전기(송전) 유효전력량(Wh)";
                case 2:
                    return "수도 현재값(㎥/h)";
                case 3:
                    return "수도 적산값(㎥)";
                case 4:
                    return "온수 현재값(㎥/h)";
                case 5:
                    return "온수 적산값(㎥)";
                case 6:
                    return "가스 현재값(㎥/h)";
                case 7:
                    return "가스 적산값(㎥)";
                case 8:
                    return "난방 현재값(kW/h)";
                case 9:
                    return "난방 적산값(kWh)";
                default:
                    return "없음";
            }
        }

        /// <summary>
        /// Clearing first keeps repeated calls from stacking duplicate frames. Start addresses are
        /// offsets from register 40100 in the value class comments, for example 40146 - 40100 = 46
        /// for current water. Each read takes two registers for one 32-bit value, and registers 4
        /// to 45 are never requested.
        /// </summary>
        protected override void InitializeSequence()
        {
            Sequence.Clear();

            _frameReceptionEnergy = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 0,
                Quantity = 2,
            };
            Sequence.Add(_frameReceptionEnergy);
            _frameTransmissionEnergy = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 2,
                Quantity = 2
            };
            Sequence.Add(_frameTransmissionEnergy);
            _frameCurrentWater = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 46,
                Quantity = 2
            };
            Sequence.Add(_frameCurrentWater);
            _frameTotalWater = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 48,
                Quantity = 2
            };
            Sequence.Add(_frameTotalWater);
            _frameCurrentHotWater = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 50,
                Quantity = 2
            };
            Sequence.Add(_frameCurrentHotWater);
            _frameTotalHotWater = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 52,
                Quantity = 2
            };
            Sequence.Add(_frameTotalHotWater);
            _frameCurrentGas = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 54,
                Quantity = 2
            };
            Sequence.Add(_frameCurrentGas);
            _frameTotalGas = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 56,
                Quantity = 2
            };
            Sequence.Add(_frameTotalGas);
            _frameCurrentHeating = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 58,
                Quantity = 2
            };
            Sequence.Add(_frameCurrentHeating);
            _frameTotalHeating = new ModbusReadFrame()
            {
                ReadType = ModbusReadType.HoldingRegister,
                StartAddress = 60,
                Quantity = 2
            };
            Sequence.Add(_frameTotalHeating);

        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription when polling starts again;
        /// removing a handler that is not attached does nothing.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.GreenFlowTcbTa_ModbusDataRead;
            this.ModbusDataRead += this.GreenFlowTcbTa_ModbusDataRead;
        }

        /// <summary>
        /// Responses without at least two registers are dropped so ToInt never reads past the
        /// array; a response whose frame matches none of the fields is ignored.
        /// </summary>
        private void GreenFlowTcbTa_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e?.Registers == null || e.Registers.Length < 2) return;
            if (e.ReadFrame == _frameReceptionEnergy)
                MeasureValue.SetReceptionEnergy(e.Registers);
            else if (e.ReadFrame == _frameTransmissionEnergy)
                MeasureValue.SetTransmissionEnergy(e.Registers);
            else if (e.ReadFrame == _frameCurrentWater)
                MeasureValue.SetCurrentWater(e.Registers);
            else if (e.ReadFrame == _frameTotalWater)
                MeasureValue.SetTotalWater(e.Registers);
            else if (e.ReadFrame == _frameCurrentHotWater)
                MeasureValue.SetCurrentHotWater(e.Registers);
            else if (e.ReadFrame == _frameTotalHotWater)
                MeasureValue.SetTotalHotWater(e.Registers);
            else if (e.ReadFrame == _frameCurrentGas)
                MeasureValue.SetCurrentGas(e.Registers);
            else if (e.ReadFrame == _frameTotalGas)
                MeasureValue.SetTotalGas(e.Registers);
            else if (e.ReadFrame == _frameCurrentHeating)
                MeasureValue.SetCurrentHeating(e.Registers);
            else if (e.ReadFrame == _frameTotalHeating)
                MeasureValue.SetTotalHeating(e.Registers);
        }
    }
}
