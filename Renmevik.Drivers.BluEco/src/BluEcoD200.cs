/*
 * Polls a sensor for carbon dioxide, dew point, temperature, humidity and three particulate sizes
 * with a single read of seven holding registers from address 0. BeforeStartPolling subscribes the
 * handler, which decodes only the response to the frame InitializeSequence added. It scales the
 * two signed temperatures and humidity by tenths and stores everything in change-notifying
 * properties. GetPointValue and GetPointName publish the particulate readings in an order that
 * differs from the register order.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO D200의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoD200 : ModbusTcpDriver
	{
		
		/// <summary>
		/// Readings are not serialized and read 0 after deserialization until the next decoded
		/// poll.
		/// </summary>
		[NonSerialized]
		private double	_Temperature;	// 온도(℃)
		[NonSerialized]
		private double	_RelativeHumidity;	// 습도(%)
		[NonSerialized]
		private uint	_CarbonDioxide;	// 이산화탄소(ppm)
		[NonSerialized]
		private double	_DewPoint;	// 이슬점(℃)
		[NonSerialized]
		private uint	_ParticulateMatterTen;	// 미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterTwoPointFive;	// 초미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterOne;	// 극초미세먼지(㎍/㎥)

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
		/// 이슬점(℃) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public double DewPoint
		{
			get { return _DewPoint; }
			// Every assignment notifies, even with an unchanged value, so each poll raises seven
			// notifications.
			private set 
			{
				_DewPoint = value;
				NotifyPropertyChanged("DewPoint");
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
		/// 기본 생성자입니다.
		/// </summary>
		public BluEcoD200() : base("BLU ECO D200", 7)
		{
			// Each assignment notifies, so listeners see every point start at 0.
			Temperature = 0;
			DewPoint = 0;
			RelativeHumidity = 0;
			CarbonDioxide = 0;
			ParticulateMatterTen = 0;
			ParticulateMatterTwoPointFive = 0;
			ParticulateMatterOne = 0;			
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoD200()
		{
			// A newly made delegate can be removed here because delegate equality compares target
			// and method, so it matches the one BeforeStartPolling added.
			ModbusDataRead -= new ModbusDataReadHandler(D200_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// Copies configuration and _DriverId only. The clone's readings start at 0, and it
			// decodes nothing until its own BeforeStartPolling runs.
			BluEcoD200 driver = new BluEcoD200();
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
			// An index below PointCount with no matching case returns 0 rather than throwing, so
			// PointCount and the seven cases must agree.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return CarbonDioxide;
				case 1:
					return DewPoint;
				case 2:
					return Temperature;
				case 3:
					return RelativeHumidity;
				// Point 4 is PM10 from Registers[6] and point 6 is PM1 from Registers[4], the
				// reverse of the register layout.
				case 4:
					return ParticulateMatterTen;
				case 5:
					return ParticulateMatterTwoPointFive;
				case 6:
					return ParticulateMatterOne;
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

			// Names must follow the exact index order of GetPointValue, or values will be shown
			// under the wrong label.
			switch (index)
			{
				case 0:
					return "이산화탄소(ppm)";
				case 1:
					return "이슬점(℃)";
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
			}
			return "없음";
		}

		/// <summary>
		/// 드라이버 시작 전 프레임 전송 시퀀스를 초기화합니다.
		/// </summary>
		protected override void InitializeSequence()
		{	
			
			// Seven registers from address 0 map to Registers[0] through [6]: carbon dioxide, dew
			// point, temperature, humidity, PM1, PM2.5 and PM10.
			Sequence.Add(new ModbusReadFrame {
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0x0000,
				Quantity = 7
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= new ModbusDataReadHandler(D200_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(D200_ModbusDataRead);
		}


		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void D200_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// A response to any frame other than Sequence[0] leaves all readings unchanged.
			// Humidity stays unsigned, so 630 gives 63.0 %.
			if (e.ReadFrame == Sequence[0])
			{
				// Dew point and temperature are signed tenths. ToInt16 reinterprets the first two
				// bytes, the low 16 bits on a little-endian machine, so 0xFFCE becomes -50 and
				// gives -5.0 ℃, and 215 gives 21.5 ℃.
				var byte1 = BitConverter.GetBytes(e.Registers[1]);
				var byte2 = BitConverter.GetBytes(e.Registers[2]);

				short signed_ch1 = BitConverter.ToInt16(byte1, 0);
				short signed_ch2 = BitConverter.ToInt16(byte2, 0);

				// 이산화탄소
				CarbonDioxide = e.Registers[0];
				// 이슬점
				DewPoint = (signed_ch1 * 0.1);
				// 온도
				Temperature = (signed_ch2 * 0.1);
				// 습도
				RelativeHumidity = e.Registers[3] * 0.1;
				// 미세먼지
				ParticulateMatterTen = e.Registers[6];
				// 초미세먼지
				ParticulateMatterTwoPointFive = e.Registers[5];
				// 극초미세먼지
				ParticulateMatterOne = e.Registers[4];
			}
		}

	}

}
