/*
 * Polls a device over Modbus TCP using one read of two input registers, merges their bytes into a
 * 32-bit count, divides it by 1000 and publishes the result as TotalEnergy, the only value this
 * driver reports. InitializeSequence defines the read, BeforeStartPolling subscribes the handler,
 * and the handler updates the property only for replies to that read.
 */
using System;
using System.Linq;
using System.Text;
using Renmevik.Drivers;

namespace Renmevik.Drivers.JalmeVio
{
	[Serializable]
	public class JalmeVioSystem : ModbusTcpDriver
	{
		#region Fields
		private double _TotalEnergy;
		#endregion

		#region Properties
		/// <summary>
		/// 태양광 발전소 누적 발전량을 가져오거나 설정합니다.
		/// </summary>
		public double TotalEnergy
		{
			get
			{
				return (this._TotalEnergy);
			}
			private set
			{
				this._TotalEnergy = value;
				this.NotifyPropertyChanged("TotalEnergy");
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Sets default connection values and a 5000 polling interval; callers can overwrite them
		/// afterwards.
		/// </summary>
		public JalmeVioSystem()
			: base("샘플 태양광 시스템", 1)
		{
			IpAddress = "203.0.113.10";
			PortNumber = 5024;
			RequestInterval = 5000;
		}

		~JalmeVioSystem()
		{
			this.ModbusDataRead -= this.JalmeVioSystem_ModbusDataRead;
			this.Dispose();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Copies identity and connection settings only, so a clone starts without the current
		/// TotalEnergy reading.
		/// </summary>
		public override Object Clone()
		{
			return (new JalmeVioSystem()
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
			});
		}

		public override double GetPointValue(int index)
		{
			// Any index that passes this check returns the same TotalEnergy value.
			if (index < 0 || index >= this.PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			return this.TotalEnergy;
		}

		public override string GetPointName(int index)
		{
			if (index < 0 || index >= this.PointCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			return "누적 발전량(kWh)";
		}
		#endregion

		#region Non-public methods
		protected override void InitializeSequence()
		{
			this.Sequence.Add(new ModbusReadFrame
			{
				ReadType = ModbusReadType.InputRegister,
				StartAddress = 1071,
				Quantity = 2
			});
		}

		protected override void BeforeStartPolling()
		{
			this.ModbusDataRead -= this.JalmeVioSystem_ModbusDataRead;
			this.ModbusDataRead += this.JalmeVioSystem_ModbusDataRead;
		}
		#endregion

		#region Event handlers
		private void JalmeVioSystem_ModbusDataRead(Object sender, ModbusDataReadEventArgs e)
		{
			// Matches the reply by reference to the single frame added in InitializeSequence.
			if (e.ReadFrame == this.Sequence[0])
			{
				var littleBytes = BitConverter.GetBytes(e.Registers[0]);
				var bigBytes = BitConverter.GetBytes(e.Registers[1]);

				// The second register's bytes go first; ToUInt32 then reads the first four merged
				// bytes in the machine's byte order.
				var mergeByte = bigBytes.Concat(littleBytes).ToArray();

				var data = BitConverter.ToUInt32(mergeByte, 0);

				// The setter raises a TotalEnergy change notification on every reply, even when
				// the value is unchanged.
				this.TotalEnergy = data / 1000.0;
            }
		}
		#endregion
	}
}
