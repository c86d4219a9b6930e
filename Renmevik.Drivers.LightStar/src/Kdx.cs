/*
 * Polls the KDX meter with one read of 17 input registers from address 0 and hands each matching
 * response to KdxElectricPower.SetData, which stores the raw register values; two of these values
 * are exposed as indexed points.
 */
using System;

namespace Renmevik.Drivers.LightStar
{
	[Serializable]
	public class Kdx : ModbusTcpDriver
	{
		#region Public 속성 정의
		public KdxElectricPower ElectricPower
		{
			get;
			private set;
		}
		#endregion

		#region 생성자 정의
		public Kdx() : base("KDX", 2)
		{
			ElectricPower = new KdxElectricPower();
		}
		#endregion

		#region 소멸자 정의
		~Kdx()
		{
			ModbusDataRead -= Kdx_ModbusDataRead;
			Dispose();
		}
		#endregion

		#region Public 함수 정의
		public override object Clone()
		{
			Kdx retValue = new Kdx();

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
		/// Returns raw, unscaled register values widened to double: index 0 is register 6, and
		/// index 1 is the 32-bit counter built from registers 10 and 11; an in-range index past 1
		/// returns 0.
		/// </summary>
		public override double GetPointValue(int index)
		{
			if (index < 0 || index >= PointCount)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}

			switch (index)
			{
				case 0: return ElectricPower.ActivePower;
				case 1: return ElectricPower.Energy;
				default: return 0;
			}
		}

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
				default: return "없음";
			}
		}
		#endregion

		#region Protected 함수 정의
		protected override void InitializeSequence()
		{
			// Quantity 17 covers indexes 0 to 16, which matches the highest index, 16, that
			// SetData reads.
			Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 0, Quantity = 17 });
		}

		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= Kdx_ModbusDataRead;
			ModbusDataRead += Kdx_ModbusDataRead;
		}
		#endregion

		#region Private 함수 정의
		/// <summary>
		/// The handler is attached in BeforeStartPolling and removed in the finalizer, and it
		/// passes on only the response to the frame added in InitializeSequence.
		/// </summary>
		private void Kdx_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			if (e.ReadFrame == Sequence[0])
			{
				ElectricPower.SetData(e.Registers);
			}
		}
		#endregion
	}
}
