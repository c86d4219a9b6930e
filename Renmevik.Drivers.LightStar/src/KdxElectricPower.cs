/*
 * Stores one register block from the KDX meter as raw unsigned integers with no scaling. SetData
 * copies each register into its property in a fixed order and combines two register pairs into
 * 32-bit energy counters. Every property assignment raises PropertyChanged. Setters are private,
 * so SetData is the only way values change, and it is internal so that Kdx can feed it after each
 * poll.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LightStar
{
	[Serializable]
    public class KdxElectricPower : INotifyPropertyChanged
    {
		#region 이벤트 정의
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region 멤버 변수 정의
		/// <summary>
		/// Backing fields hold register values widened to 32 bits; only _Energy and _LostEnergy can
		/// use the upper 16 bits, since every other field is filled from a single register.
		/// </summary>
		private UInt32 _VoltageRS = 0;
		private UInt32 _VoltageST = 0;
		private UInt32 _VoltageTR = 0;
		private UInt32 _CurrentR = 0;
		private UInt32 _CurrentS = 0;
		private UInt32 _CurrentT = 0;
		private UInt32 _ActivePower = 0;
		private UInt32 _PowerFactor = 0;
		private UInt32 _ReactivePower = 0;
		private UInt32 _Frequency = 0;
		private UInt32 _Energy = 0;
		private UInt32 _LostEnergy = 0;
		private UInt32 _VoltageR = 0;
		private UInt32 _VoltageS = 0;
		private UInt32 _VoltageT = 0;
		#endregion

		#region Public 속성 정의
		public UInt32 VoltageRS  
        {
            get
            {
				return _VoltageRS;
            }
			private set
			{
				_VoltageRS = value;
				NotifyPropertyChanged();
			}
        }

		public UInt32 VoltageST
		{
			get
			{
				return _VoltageST;
			}
			private set
			{
				_VoltageST = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 VoltageTR
		{
			get
			{
				return _VoltageTR;
			}
			private set
			{
				_VoltageTR = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 CurrentR
		{
			get
			{
				return _CurrentR;
			}
			private set
			{
				_CurrentR = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 CurrentS
		{
			get
			{
				return _CurrentS;
			}
			private set
			{
				_CurrentS = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 CurrentT
		{
			get
			{
				return _CurrentT;
			}
			private set
			{
				_CurrentT = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 ActivePower
		{
			get
			{
				return _ActivePower;
			}
			private set
			{
				_ActivePower = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 PowerFactor
		{
			get
			{
				return _PowerFactor;
			}
			private set
			{
				_PowerFactor = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 ReactivePower
		{
			get
			{
				return _ReactivePower;
			}
			private set
			{
				_ReactivePower = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 Frequency
		{
			get
			{
				return _Frequency;
			}
			private set
			{
				_Frequency = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 Energy
		{
			get
			{
				return _Energy;
			}
			private set
			{
				_Energy = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 LostEnergy
		{
			get
			{
				return _LostEnergy;
			}
			private set
			{
				_LostEnergy = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 VoltageR
		{
			get
			{
				return _VoltageR;
			}
			private set
			{
				_VoltageR = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 VoltageS
		{
			get
			{
				return _VoltageS;
			}
			private set
			{
				_VoltageS = value;
				NotifyPropertyChanged();
			}
		}

		public UInt32 VoltageT
		{
			get
			{
				return _VoltageT;
			}
			private set
			{
				_VoltageT = value;
				NotifyPropertyChanged();
			}
		}
		#endregion

		#region 접근 가능한 함수 정의
		/// <summary>
		/// Expects at least 17 registers, indexed 0 to 16; a shorter array throws
		/// IndexOutOfRangeException after the earlier properties have already been updated and
		/// notified. Every property raises a notification on each call, even when its value is
		/// unchanged.
		/// </summary>
		internal void SetData(UInt16[] registers)
        {
			VoltageRS = registers[0];
			VoltageST = registers[1];
			VoltageTR = registers[2];
			CurrentR = registers[3];
			CurrentS = registers[4];
			CurrentT = registers[5];
			ActivePower = registers[6];
			PowerFactor = registers[7];
			ReactivePower = registers[8];
			Frequency = registers[9];
			// Registers 10 and 11 form one counter with register 10 as the high word, and
			// registers 12 and 13 likewise form the next one.
			Energy = GetUInt32(registers[10], registers[11]);
			LostEnergy = GetUInt32(registers[12], registers[13]);
			VoltageR = registers[14];
			VoltageS = registers[15];
			VoltageT = registers[16];
		}
		#endregion

		#region 내부에서만 사용하는 함수 정의
		/// <summary>
		/// BitConverter uses the machine's byte order; on a little-endian machine the low word's
		/// two bytes followed by the high word's two bytes read back as (high &lt;&lt; 16) | low,
		/// so high 0x0001 and low 0x0002 give 0x00010002, which is 65538.
		/// </summary>
		private UInt32 GetUInt32(UInt16 highOrderValue, UInt16 lowOrderValue)
        {
			return BitConverter.ToUInt32(
						BitConverter.GetBytes(lowOrderValue).Concat(
							BitConverter.GetBytes(highOrderValue)).ToArray(),
						0);
		}

		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
