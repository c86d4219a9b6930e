/*
 * Polls a multi-utility meter over Modbus TCP as 22 separate two-register reads and exposes each
 * read as one named point. InitializeSequence builds one frame per point at even addresses 0 to
 * 42. When a frame completes, the ModbusDataRead handler derives the point from the frame's start
 * address, remaps a few positions and hands the two registers to HcumMb4Data for decoding and
 * scaling. GetPointValue and GetPointName share the index space of PointNames, whose length also
 * sets the point count passed to the base constructor. Volume counters are stored in cubic metres,
 * and their names are rewritten to match.
 */
using System;

namespace Renmevik.Drivers.PSTec
{
    /// <summary>
    /// PSTec HCUM-MB4 계량기 드라이버
    /// </summary>
    [Serializable]
    public sealed class HcumMb4 : ModbusTcpDriver
    {
        /// <summary>
        /// The order here defines point indices 0 to 21; the length must stay 22 to match
        /// HcumMb4Data's array and the 22 frames built in InitializeSequence.
        /// </summary>
        private static readonly string[] PointNames = new[]
        {
            "수전 유효전력량(Wh)",
            "송전 유효전력량(Wh)",
            "수전 지상 무효전력량(Varh)",
            "수전 진상 무효전력량(Varh)",
            "전압 R상(V)",
            "전압 S상(V)",
            "전압 T상(V)",
            "전류 R상(A)",
            "전류 S상(A)",
            "전류 T상(A)",
            "유효전력(W)",
            "무효전력(Var)",
            "가스 적산값(L)",
            "가스 순시값(L/h)",
            "수도 적산값(L)",
            "수도 순시값(L/h)",
            "온수 적산값(L)",
            "온수 순시값(L/h)",
            "열량 적산값(kW)",
            "열량 순시값(W)",
            "예비 적산값(L)",
            "예비 순시값(L/h)",
        };

        /// <summary>
        /// HCUM-MB4 계량기 데이터
        /// </summary>
        public HcumMb4Data Data { get; private set; }

        /// <summary>
        /// 기본 생성자를 사용하여 초기화
        /// </summary>
        public HcumMb4()
            : base("PSTEC HCUM-MB4", PointNames.Length)
        {
            // Created here so GetPointValue returns zeros before the first read completes.
            Data = new HcumMb4Data();
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~HcumMb4()
        {
            ModbusDataRead -= HcumMb4_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// 복제 생성
        /// </summary>
        /// <returns>복제된 인스턴스</returns>
        public override object Clone()
        {
            // Copies configuration only; the clone's Data starts with every point at zero.
            return new HcumMb4()
            {
                _DriverId = this._DriverId,
                Name = Name,
                Enabled = Enabled,
                SlaveId = SlaveId,
                IpAddress = IpAddress,
                PortNumber = PortNumber,
                SendTimeout = SendTimeout,
                ReceiveTimeout = ReceiveTimeout,
                RequestInterval = RequestInterval,
            };
        }

        /// <summary>
        /// 지정한 인덱스의 포인트에 해당하는 값을 반환
        /// </summary>
        /// <param name="index">값을 얻고자 하는 드라이버의 포인트 인덱스</param>
        /// <returns>지정한 인덱스의 포인트에 해당하는 값</returns>
        /// <exception cref="ArgumentOutOfRangeException">index 인수가 잘못 되었을 때</exception>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Checked here against PointCount; HcumMb4Data.GetValue checks again against its own
            // array size.
            return Data.GetValue(index);
        }

        /// <summary>
        /// 지정한 인덱스의 포인트에 해당하는 이름을 반환
        /// </summary>
        /// <param name="index">이름을 얻고자 하는 드라이버의 포인트 인덱스</param>
        /// <returns>지정한 인덱스의 포인트에 해당하는 이름</returns>
        /// <exception cref="ArgumentOutOfRangeException">index 인수가 잘못 되었을 때</exception>
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (!IsVolumePoint(index))
            {
                return PointNames[index];
            }

            // Volume values are divided by 1000 in HcumMb4Data.SetValue, so the litre units from
            // the table are swapped for m3, e.g. a name ending in (L/h) ends in (m3/h).
            return PointNames[index]
                .Replace("(L/h)", "(m3/h)")
                .Replace("(L)", "(m3)");
        }

        /// <summary>
        /// Points 12 to 17 and 20 to 21 are the volume counters and rates; this must list the same
        /// indices as the copy in HcumMb4Data, or names and scaling fall out of step.
        /// </summary>
        private static bool IsVolumePoint(int index)
        {
            return (index >= 12 && index <= 17) || index >= 20 && index <= 21;
        }

        /// <summary>
        /// 시퀀스를 초기화합니다.
        /// 22개 포인트마다 2 레지스터씩 읽는 프레임을 추가합니다.
        /// </summary>
        protected override void InitializeSequence()
        {
            // Cleared first so calling this again does not append a second set of 22 frames.
            Sequence.Clear();

            // Addresses 0, 2, …, 42 give one frame per point, so the handler recovers the point by
            // dividing the start address by 2.
            for (ushort address = 0; address < 22 * 2; address += 2)
            {
                Sequence.Add(new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = address,
                    Quantity = 2
                });
            }
        }

        protected override void BeforeStartPolling()
        {
            // Removing before adding keeps exactly one subscription when polling is started more
            // than once; removing a handler that is not attached has no effect.
            ModbusDataRead -= HcumMb4_ModbusDataRead;
            ModbusDataRead += HcumMb4_ModbusDataRead;
        }

        private void HcumMb4_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            // Reads with no frame or fewer than two registers are ignored, so the point keeps its
            // previous value.
            if (e?.ReadFrame == null || e.Registers == null || e.Registers.Length < 2)
            {
                return;
            }

            // E.g. the frame starting at address 24 gives protocol point 12.
            int protocolPointIndex = e.ReadFrame.StartAddress / 2;
            int pointIndex = MapPointIndex(protocolPointIndex);
            // Guards against frames whose start address lies beyond the 22 defined points.
            if (pointIndex >= 0 && pointIndex < PointNames.Length)
            {
                Data.SetValue(pointIndex, e.Registers);
            }
        }

        /// <summary>
        /// Swaps points 12–13 with 14–15, so the pair read from addresses 24–27 is stored at
        /// indices 14 and 15 and the pair from 28–31 at 12 and 13; all other points keep their
        /// position. Continuing the example, protocol point 12 is stored at index 14.
        /// </summary>
        private static int MapPointIndex(int protocolPointIndex)
        {
            switch (protocolPointIndex)
            {
                case 12: return 14;
                case 13: return 15;
                case 14: return 12;
                case 15: return 13;
                default: return protocolPointIndex;
            }
        }
    }
}
