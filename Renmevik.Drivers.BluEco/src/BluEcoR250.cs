/*
 * Polls a nine-value air-quality sensor with one read of nine holding registers from address 0;
 * the values are carbon dioxide, formaldehyde, temperature, humidity, three particulate sizes,
 * smoke and TVOC. The handler attached in BeforeStartPolling decodes only the response to the
 * frame InitializeSequence added and writes change-notifying properties. Only temperature is
 * signed, and only temperature and humidity are scaled. GetPointValue and GetPointName share one
 * index order that reverses the particulate registers.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO R250의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoR250 : ModbusTcpDriver
	{
		
		/// <summary>
		/// None of the readings are serialized, so they read 0 after deserialization until a poll
		/// is decoded.
		/// </summary>
		[NonSerialized]
		private double	_Temperature;	// 온도(℃)
		[NonSerialized]
		private double	_RelativeHumidity;	// 습도(%)
		[NonSerialized]
		private uint	_CarbonDioxide;	// 이산화탄소(ppm)
		[NonSerialized]
		private uint	_ParticulateMatterTen;	// 미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterTwoPointFive;	// 초미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterOne;	// 극초미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_Formaldehyde;	// 포름알데히드(㎍/㎥)
		/// <summary>
		/// Smoke is stored as the raw register value, with no scaling or interpretation in this
		/// code.
		/// </summary>
		[NonSerialized]
		private uint	_Smoke;	// 연기 감지
		[NonSerialized]
		private uint	_TotalVolatileOrganicCompounds;	// 총휘발성유기화합물(㎍/㎥)

		/// <summary>
		/// 온도(℃) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public double Temperature
		{
			get { return _Temperature; }
			private set 
			{
				_Temperature = value;
				NotifyPropertyChanged("Temperature");
			}
		}
		/// <summary>
		/// 습도(%) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public double RelativeHumidity
		{
			get { return _RelativeHumidity; }
			private set 
			{
				_RelativeHumidity = value;
				NotifyPropertyChanged("RelativeHumidity");
			}
		}
		/// <summary>
		/// 이산화탄소(ppm) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint CarbonDioxide
		{
			get { return _CarbonDioxide; }
			private set 
			{
				_CarbonDioxide = value;
				NotifyPropertyChanged("CarbonDioxide");
			}
		}
		/// <summary>
		/// 미세먼지(㎍/㎥) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint ParticulateMatterTen
		{
			get { return _ParticulateMatterTen; }
			private set 
			{
				_ParticulateMatterTen = value;
				NotifyPropertyChanged("ParticulateMatterTen");
			}
		}
		/// <summary>
		/// 초미세먼지(㎍/㎥) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint ParticulateMatterTwoPointFive
		{
			get { return _ParticulateMatterTwoPointFive; }
			private set 
			{
				_ParticulateMatterTwoPointFive = value;
				NotifyPropertyChanged("ParticulateMatterTwoPointFive");
			}
		}
		/// <summary>
		/// 극초미세먼지(㎍/㎥) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint ParticulateMatterOne
		{
			get { return _ParticulateMatterOne; }
			private set 
			{
				_ParticulateMatterOne = value;
				NotifyPropertyChanged("ParticulateMatterOne");
			}
		}
		/// <summary>
		/// 포름알데히드(㎍/㎥) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint Formaldehyde
		{
			get { return _Formaldehyde; }
			private set 
			{
				_Formaldehyde = value;
				NotifyPropertyChanged("Formaldehyde");
			}
		}
		/// <summary>
		/// 연기 감지 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint Smoke
		{
			get { return _Smoke; }
			// Like every setter here, it notifies on each assignment whether or not the value
			// changed.
			private set 
			{
				_Smoke = value;
				NotifyPropertyChanged("Smoke");
			}
		}
		/// <summary>
		/// 총휘발성유기화합물(㎍/㎥) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint TotalVolatileOrganicCompounds
		{
			get { return _TotalVolatileOrganicCompounds; }
			private set 
			{
				_TotalVolatileOrganicCompounds = value;
				NotifyPropertyChanged("TotalVolatileOrganicCompounds");
			}
		}

		/// <summary>
		/// 기본 생성자입니다.
		/// </summary>
		public BluEcoR250() : base("BLU ECO R250", 9)
		{
			// Assigning through the properties notifies listeners of an initial 0 for all nine
			// points.
			Temperature = 0;
			RelativeHumidity = 0;
			CarbonDioxide = 0;
			ParticulateMatterTen = 0;
			ParticulateMatterTwoPointFive = 0;
			ParticulateMatterOne = 0;
			Formaldehyde = 0;
			Smoke = 0;
			TotalVolatileOrganicCompounds = 0;			
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoR250()
		{
			// The new delegate equals the one added in BeforeStartPolling because delegates
			// compare by target and method, so this detaches it.
			ModbusDataRead -= new ModbusDataReadHandler(R250_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// Only configuration and _DriverId carry over. The clone's readings start at 0, and it
			// has no handler until its BeforeStartPolling runs.
			BluEcoR250 driver = new BluEcoR250();
			driver._DriverId = _DriverId;
			driver.Name = Name;
			driver.Enabled = Enabled;
			driver.SlaveId = SlaveId;
			driver.IpAddress = IpAddress;
			driver.PortNumber = PortNumber;
			driver.SendTimeout = SendTimeout;
			driver.ReceiveTimeout = ReceiveTimeout;
			driver.RequestInterval = RequestInterval;
			return driver;
		}

		/// <summary>
		/// 드라이버의 인덱스에 해당하는 값을 double형으로 반환합니다.
		/// </summary>
		/// <param name="index">값의 위치를 나타내는 인덱스입니다.</param>
		/// <returns>값을 double형으로 반환합니다.</returns>
		public override double GetPointValue(int index)
		{
			// An index inside PointCount but without a case falls through to 0, so PointCount must
			// not exceed the nine cases.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return CarbonDioxide;
				case 1:
					return Formaldehyde;
				case 2:
					return Temperature;
				case 3:
					return RelativeHumidity;
				// Points 4 to 6 run PM10, PM2.5 and PM1, while the handler fills them from
				// Registers[6], [5] and [4].
				case 4:
					return ParticulateMatterTen;
				case 5:
					return ParticulateMatterTwoPointFive;
				case 6:
					return ParticulateMatterOne;
				case 7:
					return Smoke;
				case 8:
					return TotalVolatileOrganicCompounds;
			}
			return 0;
		}

		/// <summary>
		/// 드라이버의 인덱스에 해당하는 이름을 반환합니다.
		/// </summary>
		/// <param name="index">이름의 위치를 나타내는 인덱스입니다.</param>
		/// <returns>이름 문자열을 반환합니다.</returns>
		public override string GetPointName(int index)
		{
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			// Names must stay in the same index order as GetPointValue so each value keeps its
			// label.
			switch (index)
			{
				case 0:
					return "이산화탄소(ppm)";
				case 1:
					return "포름알데히드(㎍/㎥)";
				case 2:
					return "온도(℃)";
				case 3:
					return "습도(%)";
				case 4:
					return "미세먼지(㎍/㎥)";
				case 5:
					return "초미세먼지(㎍/㎥)";
				case 6:
					return "극초미세먼지(㎍/㎥)";
				case 7:
					return "연기 감지";
				case 8:
					return "총휘발성유기화합물(㎍/㎥)";
			}
			return "없음";
		}

		/// <summary>
		/// 드라이버 시작 전 프레임 전송 시퀀스를 초기화합니다.
		/// </summary>
		protected override void InitializeSequence()
		{	
			
			// Registers[0] to [8] hold carbon dioxide, formaldehyde, temperature, humidity, PM1,
			// PM2.5, PM10, smoke and TVOC in that order.
			Sequence.Add(new ModbusReadFrame {
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0x0000,
				Quantity = 9
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= new ModbusDataReadHandler(R250_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(R250_ModbusDataRead);
		}


		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void R250_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Any response whose frame is not Sequence[0] is ignored, and the old readings stay.
			if (e.ReadFrame == Sequence[0])
			{
				// Temperature sits in Registers[2] as signed tenths. Its first two bytes, the low
				// 16 bits on a little-endian machine, are read as Int16, so 0xFFF6 gives -1.0 ℃
				// and 236 gives 23.6 ℃. Humidity is unsigned tenths, so 550 gives 55.0 %.
				var byte1 = BitConverter.GetBytes(e.Registers[2]);

				short signed_ch1 = BitConverter.ToInt16(byte1, 0);

				// 이산화탄소
				CarbonDioxide = e.Registers[0];
				// 포름알데히드
				Formaldehyde = e.Registers[1];
				// 온도
				Temperature = (signed_ch1 * 0.1);
				// 습도
				RelativeHumidity = e.Registers[3] * 0.1;
				// 미세먼지
				ParticulateMatterTen = e.Registers[6];
				// 초미세먼지
				ParticulateMatterTwoPointFive = e.Registers[5];
				// 극초미세먼지
				ParticulateMatterOne = e.Registers[4];
				// 연기 감지
				Smoke = e.Registers[7];
				// 총휘발성유기화합물
				TotalVolatileOrganicCompounds = e.Registers[8];
			}
		}

	}

}
