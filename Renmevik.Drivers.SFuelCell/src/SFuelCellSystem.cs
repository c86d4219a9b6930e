/*
 * Polls the unit with one read of 19 input registers, passes each matching reply to FuelCellData,
 * and exposes six numbered points from it. InitializeSequence adds that single read frame, and
 * BeforeStartPolling subscribes the handler that decodes replies into the shared FuelCellData.
 * GetPointValue and GetPointName use the same index order, 0 to 5, which matches the count 6
 * passed to the base constructor. The error code is decoded but is not exposed as a point.
 */
using Renmevik.Drivers;
using System;

namespace Renmevik.Drivers.SFuelCell
{
	[Serializable]
	public class SFuelCellSystem : ModbusTcpDriver
	{
		public FuelCellData FuelCellData { get; private set; }

		public SFuelCellSystem() : base("에스퓨얼셀 연료전지", 6)
		{
			FuelCellData = new FuelCellData();
		}

		~SFuelCellSystem()
		{
			ModbusDataRead -= SFuelCellSystem_ModbusDataRead;
			Dispose();
		}

		/// <summary>
		/// Only configuration is copied. The new instance's constructor creates its own
		/// FuelCellData, so the clone's readings start at their defaults.
		/// </summary>
		public override object Clone()
		{
			return new SFuelCellSystem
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

		public override double GetPointValue(int index)
		{
			if (index < 0 || index >= PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			switch (index)
			{
				case 0:
					return Convert.ToDouble(FuelCellData.PowerOn);
				case 1:
					return FuelCellData.LoadValue;
				case 2:
					return FuelCellData.CurrentPower;
				case 3:
					return FuelCellData.CurrentHeat;
				case 4:
					return FuelCellData.TotalPower;
				case 5:
					return FuelCellData.TotalHeat;
				default:
					return 0d;
			}
		}

		public override string GetPointName(int index)
		{
			if (index < 0 || index >= PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			switch (index)
			{
				case 0:
					return "전원 상태";
				case 1:
					return "시스템 부하(%)";
				case 2:
					return "순간 발전 전력(kW)";
				case 3:
					return "순간 생산 열량(kW)";
				case 4:
					return "누적 발전량(kWh)";
				case 5:
					return "누적 열량(kWh)";
				default:
					return "없음";
			}
		}

		protected override void InitializeSequence()
		{
			Sequence.Add(new ModbusReadFrame
			{
				ReadType = ModbusReadType.InputRegister,
				StartAddress = 0,
				Quantity = 19
			});
		}

		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= SFuelCellSystem_ModbusDataRead;
			ModbusDataRead += SFuelCellSystem_ModbusDataRead;
		}

		private void SFuelCellSystem_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Only replies to the first frame in the sequence are decoded into FuelCellData.
			if(e.ReadFrame == Sequence[0])
			{
				FuelCellData.SetData(e.Registers);
			}
		}
	}
}
