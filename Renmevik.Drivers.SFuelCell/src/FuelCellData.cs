/*
 * Holds the latest readings from one fuel-cell poll and raises PropertyChanged for each reading as
 * it is replaced. The driver passes the raw input-register block to SetData, which reads fixed
 * offsets 8 to 18. Single registers are stored directly, and register pairs are joined into 32-bit
 * values. All setters are private, so SetData is the only writer.
 */
using Renmevik.Drivers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.SFuelCell
{
	[Serializable]
	public class FuelCellData : INotifyPropertyChanged
	{
		/// <summary>
		/// The event's backing field is marked NonSerialized so that subscribers are not serialized
		/// along with this class.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		private bool _PowerOn;

		public bool PowerOn
		{
			get { return _PowerOn; }
			private set
			{
				_PowerOn = value;
				NotifyPropertyChanged();
			}
		}

		private ErrorCode _ErrorCode;

		public ErrorCode ErrorCode
		{
			get { return _ErrorCode; }
			private set
			{
				_ErrorCode = value;
				NotifyPropertyChanged();
			}
		}

		private uint _LoadValue;

		public uint LoadValue
		{
			get { return _LoadValue; }
			private set
			{
				_LoadValue = value;
				NotifyPropertyChanged();
			}
		}

		private uint _CurrentPower;

		public uint CurrentPower
		{
			get { return _CurrentPower; }
			private set
			{
				_CurrentPower = value;
				NotifyPropertyChanged();
			}
		}
		
		private uint _CurrentHeat;

		public uint CurrentHeat
		{
			get { return _CurrentHeat; }
			private set
			{
				_CurrentHeat = value;
				NotifyPropertyChanged();
			}
		}

		private uint _TotalPower;

		public uint TotalPower
		{
			get { return _TotalPower; }
			private set
			{
				_TotalPower = value;
				NotifyPropertyChanged();
			}
		}

		private uint _TotalHeat;

		public uint TotalHeat
		{
			get { return _TotalHeat; }
			private set
			{
				_TotalHeat = value;
				NotifyPropertyChanged();
			}
		}

		public FuelCellData()
		{
			// nop
		}

		/// <summary>
		/// The registers array must hold at least 19 entries, or indexing throws
		/// IndexOutOfRangeException; entries 0 to 7 are not read. Each assignment raises its own
		/// PropertyChanged event, even when the value is unchanged.
		/// </summary>
		internal void SetData(ushort[] registers)
		{
			// Any nonzero register value reads as true.
			PowerOn = Convert.ToBoolean(registers[8]);
			ErrorCode = (ErrorCode)registers[9];
			LoadValue = registers[10];
			CurrentPower = GetUInt32(registers[11], registers[12]);
			CurrentHeat = GetUInt32(registers[13], registers[14]);
			TotalPower = GetUInt32(registers[15], registers[16]);
			TotalHeat = GetUInt32(registers[17], registers[18]);
		}

		private uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
		{
			// On a little-endian machine this gives high × 65536 + low; for example, high 1 and
			// low 2 give bytes 02 00 01 00, which is 65538.
			return BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
		}

		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this,
				new PropertyChangedEventArgs(propertyName));
		}
	}
}
