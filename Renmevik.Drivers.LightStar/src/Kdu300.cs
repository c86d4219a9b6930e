/*
 * Polls the KDU-300 meter by reading one block of 60 input registers from address 0, and on each
 * response decodes pairs of registers into floating-point values stored in a KduElectricPower.
 * InitializeSequence defines the single read frame, and BeforeStartPolling attaches the handler
 * that matches responses against that frame. GetPointValue and GetPointName expose three of the
 * decoded values as indexed points.
 */
using System;

namespace Renmevik.Drivers.LightStar
{
	[Serializable]
	public class Kdu300 : ModbusTcpDriver
	{
		#region Public 속성 정의
		public KduElectricPower ElectricPower
		{
			get;
			private set;
		}
		#endregion

		#region 생성자 정의
		public Kdu300()
			: base("KDU-300", 3)
		{
			ElectricPower = new KduElectricPower();
		}
		#endregion

		#region 소멸자 정의
		~Kdu300()
        {
			ModbusDataRead -= Kdu300_ModbusDataRead;
			Dispose();
		}
		#endregion

		#region Public 함수 정의
		/// <summary>
		/// Copies only identity and connection settings, including _DriverId; the clone gets a
		/// fresh KduElectricPower with zero readings, and its handler is attached only through its
		/// own BeforeStartPolling.
		/// </summary>
		public override object Clone()
		{
			Kdu300 retValue = new Kdu300();

			retValue._DriverId = this._DriverId;
			retValue.Name = this.Name;
			retValue.Enabled = this.Enabled;
			retValue.SlaveId = this.SlaveId;
			retValue.IpAddress = this.IpAddress;
			retValue.PortNumber = this.PortNumber;
			retValue.SendTimeout = this.SendTimeout;
			retValue.ReceiveTimeout = this.ReceiveTimeout;
			retValue.RequestInterval = this.RequestInterval;

			return retValue;
		}

		/// <summary>
		/// Indexes outside 0 to PointCount - 1 throw; within that range, 0, 1 and 2 map to total
		/// active power, active energy and reverse active energy, and any further index returns 0.
		/// </summary>
		public override double GetPointValue(int index)
		{
			if (index < 0 || index >= PointCount)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}

			switch (index)
			{
				case 0: return ElectricPower.TotalActivePower;
				case 1: return ElectricPower.TotalActiveEnergy;
				case 2: return ElectricPower.TotalReverseEnergy;
				default: return 0;
			}
		}

		/// <summary>
		/// Names follow the same index order as GetPointValue, each carrying its unit; an in-range
		/// index past 2 returns a placeholder name.
		/// </summary>
		public override String GetPointName(int index)
		{
			if (index < 0 || index >= PointCount)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}

			switch (index)
			{
				case 0: return "유효전력(W)";
				case 1: return "유효전력량(Wh)";
				case 2: return "역 유효전력량(Wh)";
				default: return "없음";
			}
		}
		#endregion

		#region Protected 함수 정의
		protected override void InitializeSequence()
		{
			Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 60 });
		}

		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= Kdu300_ModbusDataRead;
			ModbusDataRead += Kdu300_ModbusDataRead;
		}
		#endregion

		#region Private 함수 정의
		private void Kdu300_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Only the response to the frame added in InitializeSequence is decoded; responses to
			// any other frame are ignored.
			if (e.ReadFrame == Sequence[0])
			{
				SetElectricPower(e.Registers);
			}
		}

		/// <summary>
		/// Each value comes from two consecutive registers combined by RegistersToFloat, so the
		/// array needs at least 58 entries; registers 34 to 41 and 58 to 59 are read but never
		/// decoded. For example, LineVoltage.PhaseR comes from registers 0 and 1, and
		/// TotalActivePower comes from registers 24 and 25. Every assignment raises a change
		/// notification on the object that receives it.
		/// </summary>
		private void SetElectricPower(UInt16[] registers)
        {
			ElectricPower.LineVoltage.PhaseR = RegistersToFloat(registers[0], registers[1]);
			ElectricPower.LineVoltage.PhaseS = RegistersToFloat(registers[2], registers[3]);
			ElectricPower.LineVoltage.PhaseT = RegistersToFloat(registers[4], registers[5]);

			ElectricPower.Voltage.PhaseR = RegistersToFloat(registers[6], registers[7]);
			ElectricPower.Voltage.PhaseS = RegistersToFloat(registers[8], registers[9]);
			ElectricPower.Voltage.PhaseT = RegistersToFloat(registers[10], registers[11]);

			ElectricPower.Current.PhaseR = RegistersToFloat(registers[12], registers[13]);
			ElectricPower.Current.PhaseS = RegistersToFloat(registers[14], registers[15]);
			ElectricPower.Current.PhaseT = RegistersToFloat(registers[16], registers[17]);

			ElectricPower.ActivePower.PhaseR = RegistersToFloat(registers[18], registers[19]);
			ElectricPower.ActivePower.PhaseS = RegistersToFloat(registers[20], registers[21]);
			ElectricPower.ActivePower.PhaseT = RegistersToFloat(registers[22], registers[23]);
			ElectricPower.TotalActivePower = RegistersToFloat(registers[24], registers[25]);

			ElectricPower.ReactivePower.PhaseR = RegistersToFloat(registers[26], registers[27]);
			ElectricPower.ReactivePower.PhaseS = RegistersToFloat(registers[28], registers[29]);
			ElectricPower.ReactivePower.PhaseT = RegistersToFloat(registers[30], registers[31]);
			ElectricPower.TotalReactivePower = RegistersToFloat(registers[32], registers[33]);

			ElectricPower.PowerFactor.PhaseR = RegistersToFloat(registers[42], registers[43]);
			ElectricPower.PowerFactor.PhaseS = RegistersToFloat(registers[44], registers[45]);
			ElectricPower.PowerFactor.PhaseT = RegistersToFloat(registers[46], registers[47]);
			ElectricPower.AveragePowerFactor = RegistersToFloat(registers[48], registers[49]);
			ElectricPower.Frequency = RegistersToFloat(registers[50], registers[51]);
			ElectricPower.TotalActiveEnergy = RegistersToFloat(registers[52], registers[53]);
			ElectricPower.TotalReverseEnergy = RegistersToFloat(registers[54], registers[55]);
			ElectricPower.TotalReactiveEnergy = RegistersToFloat(registers[56], registers[57]);
		}
		#endregion
	}
}
