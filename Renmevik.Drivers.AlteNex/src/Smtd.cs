/*
 * Polls a single Modbus input-register frame, turns the two registers it returns into a number
 * stored in PulseCount, and reports that number as the driver's only point. InitializeSequence
 * defines the frame, BeforeStartPolling subscribes the handler, and the handler checks each reply
 * against that frame before storing it; setting PulseCount raises a change notification.
 */
namespace Renmevik.Drivers.AlteNex
{
	using System;
	using System.Linq;

	[Serializable]
	public class Smtd : ModbusTcpDriver
	{
		/// <summary>
		/// Not serialized, so a deserialized driver holds 0 until the next read.
		/// </summary>
		[NonSerialized] private double _PulseCount;


		#region Properties

		public double PulseCount { get => _PulseCount; set { _PulseCount = value; NotifyPropertyChanged(nameof(PulseCount)); } }

		#endregion Properties


		#region Constructor and Destructor

		/// <summary>
		/// 생성자
		/// </summary>
		public Smtd() : base("SM-TD", 1)
		{
			this._PulseCount = 0;
		}

		~Smtd()
		{
			this.ModbusDataRead -= this.Smtd_ModbusDataRead;
			this.Dispose();
		}

		#endregion Constructor and Destructor

		/// <summary>
		/// Copies only identity and connection settings; the copy's pulse count starts at 0, and it
		/// gets a handler only when its own polling starts.
		/// </summary>
		public override object Clone()
		{
			return new Smtd()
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
		}

		public override double GetPointValue(int index)
		{
			// PointCount sets the valid range, so the default branch is reached only if PointCount
			// is greater than 1.
			if (index < 0 || index >= this.PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			switch (index)
			{
				case 0: return this.PulseCount;				// 펄스 카운트

				default: return -1;
			}
		}

		public override string GetPointName(int index)
		{
			if (index < 0 || index >= this.PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			switch (index)
			{
				case 0: return "펄스 카운트";                // 펄스 신호의 펄스 개수(32bit)

				default: return "없음";
			}
		}

		protected override void InitializeSequence()
		{
			// Two registers starting at address 13; the handler expects this frame to be
			// Sequence[0].
			this.Sequence.Add(new ModbusReadFrame { ReadType = ModbusReadType.InputRegister, StartAddress = 13, Quantity = 2 });
		}

		protected override void BeforeStartPolling()
		{
			this.ModbusDataRead -= this.Smtd_ModbusDataRead;
			this.ModbusDataRead += this.Smtd_ModbusDataRead;
		}

		private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
		{
			// The low word's bytes come first, so on a little-endian machine GetUInt32(0x0001,
			// 0x0002) returns 0x00010002.
			return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
		}

		private void Smtd_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Compares by reference, so replies to any other frame are ignored.
			if (e.ReadFrame == this.Sequence[0])
			{
				this.PulseCount = base.RegistersToFloat(e.Registers[0], e.Registers[1]);
			}
		}
	}
}
