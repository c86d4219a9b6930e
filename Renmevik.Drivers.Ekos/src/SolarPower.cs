/*
 * Holds the latest inverter measurements and decodes them from a raw block of Modbus registers,
 * raising PropertyChanged for every value it sets. SetData reads register pairs as 32-bit values
 * with the first register as the high-order word and scales the energy readings. It assigns each
 * property through its private setter, which fires the notification even when the value is
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Ekos
{
	[Serializable]
	public class SolarPower : INotifyPropertyChanged
	{
		private double _SolarCellVoltage;
		private double _InverterDCVoltage;
		private double _SolarCellCurrent;
		private double _SolarCellPower;
		private double _TotalVoltage;
		private double _TotalCurrent;
		private double _TotalActivePower;
		private double _TotalApparentPower;
		private double _TotalPowerFactor;
		private double _Frequency;
		private double _DailyPower;
		private double _TotalPower;

		/// <summary>
		/// The event's backing field is not serialized, so a deserialized instance starts with no
		/// subscribers.
		/// </summary>
		[field:NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public double SolarCellVoltage
		{
			get { return _SolarCellVoltage; }
			private set
			{
				_SolarCellVoltage = value;
				NotifyPropertyChanged();
			}
		}
		public double InverterDCVolatage
		{
			get { return _InverterDCVoltage; }
			private set
			{
				_InverterDCVoltage = value;
				NotifyPropertyChanged();
			}
		}
		public double SolarCellCurrent
		{
			get { return _SolarCellCurrent; }
			private set
			{
				_SolarCellCurrent = value;
				NotifyPropertyChanged();
			}
		}
		public double SolarCellPower
		{
			get { return _SolarCellPower; }
			private set
			{
				_SolarCellPower = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalVoltage
		{
			get { return _TotalVoltage; }
			private set
			{
				_TotalVoltage = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalCurrent
		{
			get { return _TotalCurrent; }
			private set
			{
				_TotalCurrent = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalActivePower
		{
			get { return _TotalActivePower; }
			private set
			{
				_TotalActivePower = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalApparentPower
		{
			get { return _TotalApparentPower; }
			private set
			{
				_TotalApparentPower = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalPowerFactor
		{
			get { return _TotalPowerFactor; }
			private set
			{
				_TotalPowerFactor = value;
				NotifyPropertyChanged();
			}
		}
		public double Frequency
		{
			get { return _Frequency; }
			private set
			{
				_Frequency = value;
				NotifyPropertyChanged();
			}
		}
		public double DailyPower
		{
			get { return _DailyPower; }
			private set
			{
				_DailyPower = value;
				NotifyPropertyChanged();
			}
		}
		public double TotalPower
		{
			get { return _TotalPower; }
			private set
			{
				_TotalPower = value;
				NotifyPropertyChanged();
			}
		}

		public SolarPower()
		{
		}
		/// <summary>
		/// Expects at least 64 registers, where index 0 is address 34 of the read frame. A shorter
		/// array throws IndexOutOfRangeException partway through, after the earlier properties have
		/// already been set and notified.
		/// </summary>
		internal void SetData(ushort[] registers)
		{
			SolarCellVoltage = GetFloat(registers[0], registers[1]);
			InverterDCVolatage = GetFloat(registers[2], registers[3]);
			SolarCellCurrent = GetFloat(registers[4], registers[5]);
			SolarCellPower = GetFloat(registers[6], registers[7]);
			TotalVoltage = GetFloat(registers[8], registers[9]);
			TotalCurrent = GetFloat(registers[10], registers[11]);
			TotalActivePower = GetFloat(registers[12], registers[13]);
			TotalApparentPower = GetFloat(registers[14], registers[15]);
			TotalPowerFactor = GetFloat(registers[16], registers[17]);
			Frequency = GetFloat(registers[18], registers[19]);
			// The float is scaled down by 1000, so a decoded 2500 becomes 2.5.
			DailyPower = GetFloat(registers[20], registers[21]) * 0.001;
			// Registers 60 to 63 correspond to addresses 94 to 97. The total is built from two
			// unsigned 32-bit parts rather than a float.
			uint high = GetUint32(registers[60], registers[61]);
			uint low = GetUint32(registers[62], registers[63]);
			// The first part counts thousands and the second thousandths, so high 12 and low
			// 345678 give 12000 + 345.678 = 12345.678.
			TotalPower = high * 1000u + low * 0.001;
		}
		/// <summary>
		/// Placing the low word's bytes first makes the high word the upper half on a little-endian
		/// host. For example, registers 0x4248 and 0x0000 give bytes 00 00 48 42, which is 50.0f.
		/// </summary>
		private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
		{
			var lowOrderBytes = BitConverter.GetBytes(lowOrderValue);
			var highOrderBytes = BitConverter.GetBytes(highOrderValue);
			var data = lowOrderBytes.Concat(highOrderBytes).ToArray();
			return BitConverter.ToSingle(data, 0);
		}
		private uint GetUint32(ushort highOrderValue, ushort lowOrderValue)
		{
			var lowOrderBytes = BitConverter.GetBytes(lowOrderValue);
			var highOrderBytes = BitConverter.GetBytes(highOrderValue);
			var data = lowOrderBytes.Concat(highOrderBytes).ToArray();
			return BitConverter.ToUInt32(data, 0);
		}
		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
