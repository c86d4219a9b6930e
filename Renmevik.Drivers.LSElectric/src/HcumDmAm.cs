/*
 * Reads seven accumulated utility totals from a meter reader over Modbus TCP in one
 * holding-register request and publishes them as seven points. The set matches HcumC plus reverse
 * electricity at 4012. InitializeSequence defines the request, and BeforeStartPolling attaches the
 * handler. The handler forwards the registers unchanged to AmrMeasureValue.SetData, and
 * GetPointValue and GetPointName map indices 0 to 6 onto the stored totals.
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
	// |   04012 | R   | 32  | Unsigned   | 누적 역송량                                               |
	// +---------+-----+-----+------------+-----------------------------------------------------------+

    [Serializable]
    public class HcumDmAm : ModbusTcpDriver
    {                                               
        /// <summary>
        /// Updated only through SetData in the handler; GetPointValue reads its properties.
        /// </summary>
        public AmrMeasureValue AmrMeasureValue { get; private set; }

        /// <summary>
        /// The 7 matches the cases 0 to 6 in both point switches and the seven table rows.
        /// </summary>
        public HcumDmAm()
            : base("HCUM-DM/AM", 7)
        {
            // 데이터 초기화
            this.AmrMeasureValue = new AmrMeasureValue();
        }

        /// <summary>
        /// Runs at finalization: detaches the handler from BeforeStartPolling, then calls Dispose.
        /// </summary>
        ~HcumDmAm()
        {
            // 이벤트 핸들러 해제
            this.ModbusDataRead -= this.HcumDmAm_ModbusDataRead;

            // (필수 아님) 관리되지 않는 리소스 정리
            this.Dispose();
        }

        /// <summary>
        /// Copies settings and _DriverId only. The clone's AmrMeasureValue is a new instance, so no
        /// totals carry over.
        /// </summary>
        public override object Clone()
        {
            return new HcumDmAm()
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
            // Any index outside 0 to PointCount-1 throws ArgumentOutOfRangeException before the
            // switch.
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
                case 6:    // 역송
                    // Point 6 is the only one HcumC does not have.
                    return this.AmrMeasureValue.ReverseElectricity;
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
                case 6: // 역송
                    return "누적 역송량(Wh)";
                default:
                    return "없음";
            }
        }

        protected override void InitializeSequence()
        {
            // Seven two-register values from 4000 to 4013 make 14 registers. The last row, reverse
            // electricity at 4012-4013, needs the final two.
            this.Sequence.Add(
                new ModbusReadFrame()
                { 
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = 4000,
                    Quantity = 14
                });
        }

        /// <summary>
        /// Without this subscription nothing updates AmrMeasureValue.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            this.ModbusDataRead -= this.HcumDmAm_ModbusDataRead;
            this.ModbusDataRead += this.HcumDmAm_ModbusDataRead;
        }

        private void HcumDmAm_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            if (e.ReadFrame == this.Sequence[0])
            {
                // Hands over all 14 registers; HcumC gives the same SetData only 12.
                this.AmrMeasureValue.SetData(e.Registers);
            }
        }
    }
}
