/*
 * Drives an inverter over Modbus TCP by registering one read of 64 holding registers from address
 * 34, then turning each completed read into twelve indexed measurement points. InitializeSequence
 * builds the frame, and BeforeStartPolling hooks the read event. The handler passes the matching
 * frame's registers to the shared SolarPower instance, which GetPointValue and GetPointName then
 * expose by index 0 to 11.
 */
using System;

namespace Renmevik.Drivers.Ekos
{
	[Serializable]
	public class EkSeries : ModbusTcpDriver
	{
		public SolarPower SolarPower { get; private set; }

		public EkSeries() : base("EKOS 인버터", 12)
		{
			SolarPower = new SolarPower();
		}
		~EkSeries()
		{
			ModbusDataRead -= EkSeries_ModbusDataRead;
			this.Dispose();
		}
		/// <summary>
		/// Copies only connection and identity settings. The clone gets its own empty SolarPower
		/// from the constructor, so measurements are not carried over.
		/// </summary>
		public override object Clone()
		{
			return new EkSeries() {
				_DriverId = _DriverId, 
				Name = this.Name, 
				Enabled = this.Enabled, 
				SlaveId = this.SlaveId, 
				IpAddress = this.IpAddress, 
				PortNumber = this.PortNumber, 
				SendTimeout = this.SendTimeout, 
				ReceiveTimeout = this.ReceiveTimeout, 
				RequestInterval = this.RequestInterval,
			};
		}
		public override double GetPointValue(int index)
		{
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			// Index order here must stay aligned with GetPointName, since callers pair a value and
			// a name by the same index.
			switch (index)
			{
				case 0:
					return SolarPower.SolarCellVoltage;
				case 1:
					return SolarPower.InverterDCVolatage;
				case 2:
					return SolarPower.SolarCellCurrent;
				case 3:
					return SolarPower.SolarCellPower;
				case 4:
					return SolarPower.TotalVoltage;
				case 5:
					return SolarPower.TotalCurrent;
				case 6:
					return SolarPower.TotalActivePower;
				case 7:
					return SolarPower.TotalApparentPower;
				case 8:
					return SolarPower.TotalPowerFactor;
				case 9:
					return SolarPower.Frequency;
				case 10:
					return SolarPower.DailyPower;
				case 11:
					return SolarPower.TotalPower;
				default:
					return 0;
			}
		}
		public override string GetPointName(int index)
		{
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return "태양전지 전압(V)";
				case 1:
					return "인버터 DC전압(V)";
				case 2:
					return "태양전지 전류(A)";
				case 3:
					return "태양전지 전력(W)";
				case 4:
					return "총 전압(V)";
				case 5:
					return "총 전류(A)";
				case 6:
					return "총 유효전력(W)";
				case 7:
					return "총 피상전력(VA)";
				case 8:
					return "총 역률(%)";
				case 9:
					return "주파수(Hz)";
				case 10:
					return "금일 발전량(kWh)";
				case 11:
					return "누적 발전량(kWh)";
				default:
					return "없음";
			}
		}
		protected override void InitializeSequence()
		{
			Sequence.Add(new ModbusReadFrame() { ReadType = ModbusReadType.HoldingRegister, StartAddress = 34, Quantity = 64 });
		}
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= EkSeries_ModbusDataRead;
			ModbusDataRead += EkSeries_ModbusDataRead;
		}
		private void EkSeries_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Only the frame added in InitializeSequence is decoded here; reads of any other frame
			// in Sequence are ignored.
			if (e.ReadFrame == Sequence[0])
				SolarPower.SetData(e.Registers);
		}
	}
}
