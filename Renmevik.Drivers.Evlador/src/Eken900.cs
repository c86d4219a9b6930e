/*
 * Reads one block of 22 input registers from address 6 and turns each pair of registers into a
 * 32-bit float, which gives eleven readings. Eken900 adds that read frame in InitializeSequence
 * and attaches its read handler in BeforeStartPolling. On each matching read, the handler passes
 * the registers to SolarPower.SetData, which overwrites every reading and raises PropertyChanged
 * for each one. GetPointValue and GetPointName expose points 0 to 10 in the same order in which
 * SetData decodes the register pairs.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Renmevik.Drivers.Evlador
{
	/// <summary>
	/// eKEN-900 드라이버
	/// </summary>
	[Serializable]
	public class Eken900 : ModbusTcpDriver
	{
		#region 인터페이스
		/// <summary>
		/// 태양광 발전 데이터
		/// </summary>
		public SolarPower SolarPower { get; private set; }
		#endregion

		#region 생성자, 소멸자
		/// <summary>
		/// 생성자
		/// </summary>
		public Eken900() : base("eKEN-900", 11)
		{
			// SolarPower is created once and never replaced, and SetData updates it in place, so
			// anything subscribed to its PropertyChanged stays attached across polls.
			SolarPower = new SolarPower();
		}

		/// <summary>
		/// 소멸자
		/// </summary>
		~Eken900()
		{
			// Detaches the handler that BeforeStartPolling attached before calling Dispose.
			ModbusDataRead -= new ModbusDataReadHandler(Eken900_ModbusDataRead);
			Dispose();
		}
		#endregion

		#region public 메서드
		/// <summary>
		/// 드라이버를 복제합니다.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// The copy carries over identity and connection settings only: it gets a fresh
			// SolarPower with every reading at zero, and it has no read handler until its own
			// polling starts.
			return new Eken900()
			{
				_DriverId = _DriverId,
				Name = Name,
				Enabled = Enabled,
				SlaveId = SlaveId,
				IpAddress = IpAddress,
				PortNumber = PortNumber,
				SendTimeout = SendTimeout,
				ReceiveTimeout = ReceiveTimeout,
				RequestInterval = RequestInterval
			};
		}

		/// <summary>
		/// 드라이버 포인트 값을 가져옵니다.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override double GetPointValue(int index)
		{
			// Indexes outside 0 to PointCount-1 throw here instead of reaching the switch.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException(nameof(index));
			// Point n comes from registers 2n and 2n+1 in SetData; for example, point 5 (module
			// temperature) is decoded from registers 10 and 11.
			switch (index)
			{
				case 0: return SolarPower.InverterDCPower;
				case 1: return SolarPower.InverterACPower;
				case 2: return SolarPower.StringPower;
				case 3: return SolarPower.HorizontalRadiation;
				case 4: return SolarPower.InclinedRadiation;
				case 5: return SolarPower.ModuleTemperature;
				case 6: return SolarPower.OutdoorTemperature;
				case 7: return SolarPower.DailyPower;
				case 8: return SolarPower.MonthlyPower;
				case 9: return SolarPower.YearlyPower;
				case 10: return SolarPower.TotalPower;
			}
			// Returned only for an index that passes the range check but has no case below.
			return 0.0;
		}

		/// <summary>
		/// 드라이버 포인트 명칭을 가져옵니다.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override string GetPointName(int index)
		{
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException(nameof(index));
			// Names follow the same index order as GetPointValue, with the unit in parentheses.
			switch (index)
			{
				case 0: return "인버터 DC전력(kW)";
				case 1: return "인버터 AC전력(kW)";
				case 2: return "스트링 전력(kW)";
				case 3: return "수평면 일사량(W/㎡)";
				case 4: return "경사면 일사량(W/㎡)";
				case 5: return "모듈온도(℃)";
				case 6: return "외기온도(℃)";
				case 7: return "금일 발전량(kWh)";
				case 8: return "금월 발전량(kWh)";
				case 9: return "금년 발전량(kWh)";
				case 10: return "누적 발전량(kWh)";
			}
			return "없음";
		}
		#endregion

		#region protected 메서드
		/// <summary>
		/// 시퀀스 초기화를 수행합니다.
		/// </summary>
		protected override void InitializeSequence()
		{
			// Quantity 22 is 11 readings of two words each, and element 0 of the registers array
			// is device address 6. SetData indexes elements up to 21, so a smaller Quantity would
			// make it read past the array.
			Sequence.Add(new ModbusReadFrame()
			{
				ReadType = ModbusReadType.InputRegister,
				StartAddress = 6,
				Quantity = 22
			});
		}

		/// <summary>
		/// 드라이버가 폴링을 시작하기 전에 호출됩니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			// Attaching here rather than in the constructor means readings only start to update
			// once polling begins.
			ModbusDataRead -= new ModbusDataReadHandler(Eken900_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(Eken900_ModbusDataRead);
		}
		#endregion

		#region 이벤트 처리기: eKEN-900_ModbusDataRead
		private void Eken900_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Compares by reference with the single frame added in InitializeSequence, so data
			// from any other frame is ignored.
			if (e.ReadFrame == Sequence[0])
			{
				SolarPower.SetData(e.Registers);
			}
		}
		#endregion
	}

	/// <summary>
	/// 태양광 발전 데이터
	/// </summary>
	[Serializable]
	public class SolarPower : INotifyPropertyChanged
	{
		#region private 필드
		/// <summary>
		/// The fields hold the last decoded values and stay at 0 until the first matching read
		/// arrives.
		/// </summary>
		private double _InverterDCPower;
		private double _InverterACPower;
		private double _StringPower;
		private double _HorizontalRadiation;
		private double _InclinedRadiation;
		private double _ModuleTemperature;
		private double _OutdoorTemperature;
		private double _DailyPower;
		private double _MonthlyPower;
		private double _YearlyPower;
		private double _TotalPower;
		#endregion

		#region 이벤트: PropertyChanged
		/// <summary>
		/// 속성 값이 변경될 시 발생합니다.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region public 속성
		/// <summary>
		/// 인버터 DC 전력(kW)
		/// </summary>
		public double InverterDCPower
		{
			get => _InverterDCPower;
			// Every setter raises PropertyChanged on each assignment, even when the value is
			// unchanged, so listeners are notified on every poll.
			private set
			{
				_InverterDCPower = value;
				NotifyPropertyChanged(nameof(InverterDCPower));
			}
		}

		/// <summary>
		/// 인버터 AC 전력(kW)
		/// </summary>
		public double InverterACPower
		{
			get => _InverterACPower;
			private set
			{
				_InverterACPower = value;
				NotifyPropertyChanged(nameof(InverterACPower));
			}
		}

		/// <summary>
		/// 스트링 전력(kW)
		/// </summary>
		public double StringPower
		{
			get => _StringPower;
			private set
			{
				_StringPower = value;
				NotifyPropertyChanged(nameof(StringPower));
			}
		}

		/// <summary>
		/// 수평면 일사량(W/㎡)
		/// </summary>
		public double HorizontalRadiation
		{
			get => _HorizontalRadiation;
			private set
			{
				_HorizontalRadiation = value;
				NotifyPropertyChanged(nameof(HorizontalRadiation));
			}
		}

		/// <summary>
		/// 경사면 일사량(W/㎡)
		/// </summary>
		public double InclinedRadiation
		{
			get => _InclinedRadiation;
			private set
			{
				_InclinedRadiation = value;
				NotifyPropertyChanged(nameof(InclinedRadiation));
			}
		}

		/// <summary>
		/// 모듈온도(℃)
		/// </summary>
		public double ModuleTemperature
		{
			get => _ModuleTemperature;
			private set
			{
				_ModuleTemperature = value;
				NotifyPropertyChanged(nameof(ModuleTemperature));
			}
		}

		/// <summary>
		/// 외기온도(℃)
		/// </summary>
		public double OutdoorTemperature
		{
			get => _OutdoorTemperature;
			private set
			{
				_OutdoorTemperature = value;
				NotifyPropertyChanged(nameof(OutdoorTemperature));
			}
		}

		/// <summary>
		/// 금일 발전량(kWh)
		/// </summary>
		public double DailyPower
		{
			get => _DailyPower;
			private set
			{
				_DailyPower = value;
				NotifyPropertyChanged(nameof(DailyPower));
			}
		}

		/// <summary>
		/// 금월 발전량(kWh)
		/// </summary>
		public double MonthlyPower
		{
			get => _MonthlyPower;
			private set
			{
				_MonthlyPower = value;
				NotifyPropertyChanged(nameof(MonthlyPower));
			}
		}

		/// <summary>
		/// 금년 발전량(kWh)
		/// </summary>
		public double YearlyPower
		{
			get => _YearlyPower;
			private set
			{
				_YearlyPower = value;
				NotifyPropertyChanged(nameof(YearlyPower));
			}
		}

		/// <summary>
		/// 누적 발전량(kWh)
		/// </summary>
		public double TotalPower
		{
			get => _TotalPower;
			private set
			{
				_TotalPower = value;
				NotifyPropertyChanged(nameof(TotalPower));
			}
		}
		#endregion

		#region 생성자, 소멸자
		/// <summary>
		/// SolarPower 개체를 초기화합니다.
		/// </summary>
		public SolarPower()
		{
		}
		#endregion

		#region internal 메서드
		/// <summary>
		/// 장치에서 읽어들인 Modbus 레지스터들로부터 속성 값을 설정합니다.
		/// </summary>
		/// <param name="registers">Modbus 레지스터 배열</param>
		internal void SetData(ushort[] registers)
		{
			// The array must hold at least 22 elements, taken high word first in each pair. The
			// eleven properties are set one after another, each raising its own event, so a
			// listener that reacts to an early event can still see old values in the later
			// properties.
			InverterDCPower = GetFloat(registers[0], registers[1]);
			InverterACPower = GetFloat(registers[2], registers[3]);
			StringPower = GetFloat(registers[4], registers[5]);
			HorizontalRadiation = GetFloat(registers[6], registers[7]);
			InclinedRadiation = GetFloat(registers[8], registers[9]);
			ModuleTemperature = GetFloat(registers[10], registers[11]);
			OutdoorTemperature = GetFloat(registers[12], registers[13]);
			DailyPower = GetFloat(registers[14], registers[15]);
			MonthlyPower = GetFloat(registers[16], registers[17]);
			YearlyPower = GetFloat(registers[18], registers[19]);
			TotalPower = GetFloat(registers[20], registers[21]);
		}
		#endregion

		#region private 메서드
		/// <summary>
		/// 2개의 Unsigned 16비트 Modbus 레지스터로부터 float 값을 반환합니다.
		/// </summary>
		/// <param name="highOrderValue">상위 WORD값</param>
		/// <param name="lowOrderValue">하위 WORD값</param>
		/// <returns></returns>
		private float GetFloat(ushort highOrderValue, ushort lowOrderValue)
		{
			// For example, high 0x3F80 and low 0x0000: the low word's bytes (00 00) come first,
			// then the high word's (80 3F). On a little-endian machine, ToSingle reads those four
			// bytes as the IEEE 754 pattern 0x3F800000, which is 1.0f. The float widens to double
			// without loss when it is stored.
			return BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);
		}

		/// <summary>
		/// 지정한 속성의 값이 변경되었음을 통지합니다.
		/// </summary>
		/// <param name="propertyName"></param>
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName="")
		{
			// The null-conditional call skips the event when nothing is subscribed. Because the
			// event field is NonSerialized, a deserialized copy starts with no subscribers.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
