/*
 * Reads six accumulated utility totals from a meter reader over Modbus TCP in one holding-register
 * request and publishes them as six points. InitializeSequence defines the request,
 * BeforeStartPolling attaches the handler, and the handler passes the raw registers to
 * AmrMeasureValue.SetData. GetPointValue and GetPointName then map indices 0 to 5 to electricity,
 * gas, water, hot water, heating and cooling. All decoding of the register words happens in
 * SetData; this class only selects the block and names the points.
 */
using System;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LSElectric
{
	// +---------+-----+-----+------------+-----------------------------------------------------------+
	// | address | R/W | Bit |  Default   |                            Desc                           |
	// +---------+-----+-----+------------+-----------------------------------------------------------+
	// |   04000 | R   | 32  | Unsigned   | 누적 전력량                                               |
	// |   04002 | R   | 32  | Unsigned   | 누적 가스량                                               |
	// |   04004 | R   | 32  | Unsigned   | 누적 수도량                                               |
	// |   04006 | R   | 32  | Unsigned   | 누적 급탕량                                               |
	// |   04008 | R   | 32  | Unsigned   | 누적 난방량                                               |
	// |   04010 | R   | 32  | Unsigned   | 누적 냉방량                                               |
	// +---------+-----+-----+------------+-----------------------------------------------------------+

    [Serializable]
    public class HcumC : ModbusTcpDriver
    {
        /// <summary>
        /// Written only through SetData in the handler; GetPointValue reads its properties back.
        /// </summary>
        public AmrMeasureValue AmrMeasureValue { get; private set; }

        /// <summary>
        /// The 6 matches the cases 0 to 5 in the point switches and the six table rows above.
        /// </summary>
        public HcumC()
            : base("HCUM-C", 6)
        {
            // 데이터 초기화
            this.AmrMeasureValue = new AmrMeasureValue();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler added in BeforeStartPolling, then calls
        /// Dispose.
        /// </summary>
        ~HcumC()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.HcumCdm_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();
        }

        /// <summary>
        /// Copies settings and _DriverId only. The clone starts with its own new AmrMeasureValue
        /// rather than these totals.
        /// </summary>
        public override object Clone()
        {
            return new HcumC()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };
        }

        public override double GetPointValue(int index)
        {
            // Indices outside 0 to PointCount-1 throw before any value is read.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0:  // 전기
                    return this.AmrMeasureValue.Electricity;
                case 1:  // 가스
                    return this.AmrMeasureValue.Gas;
                case 2:  // 수도
                    return this.AmrMeasureValue.Water;
                case 3:  // 급탕
                    return this.AmrMeasureValue.HotWater;
                case 4:  // 난방
                    return this.AmrMeasureValue.Heat;
                case 5:  // 냉방
                    return this.AmrMeasureValue.Cool;
                default:
                    // Returned only for an in-range index without a case.
                    return 0.0;
            }
        }

        public override string GetPointName(int index)
        {
            // Uses the same bounds check as GetPointValue.
            if (index < 0 || index >= this.PointCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            switch (index)
            {
                case 0: // 전기
                    return "누적 전력량(Wh)";
                case 1: // 가스
                    return "누적 가스량(㎥)";
                case 2: // 수도
                    return "누적 수도량(㎥)";
                case 3: // 급탕
                    return "누적 급탕량(㎥)";
                case 4: // 난방
                    return "누적 난방량(MWh)";
                case 5: // 냉방
                    return "누적 냉방량(㎥)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Six two-register values, from 4000 up to 4010-4011, make 12 registers. Adding a
            // table row means raising Quantity, as HcumDmAm does with 14.
            this.Sequence.Add(
                new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 4000,
                    Quantity = 12
                });
        }

        /// <summary>
        /// Without this subscription the block is read but AmrMeasureValue never changes.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.HcumCdm_ModbusDataRead;
            this.ModbusDataRead += this.HcumCdm_ModbusDataRead;
        }

        private void HcumCdm_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Ignores any frame other than the single Sequence entry.
            if (e.ReadFrame == this.Sequence[0])
            {
                // Passes all 12 registers; HcumDmAm passes 14 to the same SetData.
                this.AmrMeasureValue.SetData(e.Registers);
            }
        }
    }
}
