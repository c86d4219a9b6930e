/*
 * Polls a ten-value indoor air sensor with one read of ten holding registers from address 0, and
 * decodes the reply into change-notifying properties. BeforeStartPolling attaches the handler
 * exactly once, even if it is called again. The handler decodes only the response to the frame
 * InitializeSequence added. GetPointValue and GetPointName expose the readings in the same order
 * as the registers, so index i reads Registers[i].
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO D200New의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoD200New : ModbusTcpDriver
	{

		/// <summary>
		/// All readings are excluded from serialization and come back as 0 after deserialization
		/// until a poll is decoded.
		/// </summary>
		[NonSerialized]
		private uint	_CarbonDioxide;		// 이산화탄소(ppm)
		[NonSerialized]
		private double	_DewPoint;			// 이슬점(℃)
		[NonSerialized]
		private double	_Temperature;		// 온도(℃)
		[NonSerialized]
		private double	_RelativeHumidity;	// 습도(%)
		[NonSerialized]
		private uint	_ParticulateMatterOne;	// 극초미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterTwoPointFive;	// 초미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_ParticulateMatterTen;		// 미세먼지(㎍/㎥)
		[NonSerialized]
		private uint	_Tvoc;				// TVOC(ppb)
		[NonSerialized]
		private uint	_Ch2o;				// CH2O(ppb)
		[NonSerialized]
		private uint	_CarbonMonoxide;	// 일산화탄소(ppm)

		/// <summary>
		/// 이산화탄소(ppm) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint CarbonDioxide
		{
			get { return _CarbonDioxide; }
			// Notifies on every assignment without comparing values, so a full poll raises ten
			// notifications.
			private set 
			{
				_CarbonDioxide = value;
				NotifyPropertyChanged("CarbonDioxide");
			}
		}
		/// <summary>
		/// 이슬점(℃) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public double DewPoint
		{
			get { return _DewPoint; }
			private set 
			{
				_DewPoint = value;
				NotifyPropertyChanged("DewPoint");
			}
		}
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
		/// TVOC(ppb) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint Tvoc
		{
			get { return _Tvoc; }
			private set 
			{
				_Tvoc = value;
				NotifyPropertyChanged("Tvoc");
			}
		}
		/// <summary>
		/// CH2O(ppb) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint Ch2o
		{
			get { return _Ch2o; }
			private set 
			{
				_Ch2o = value;
				NotifyPropertyChanged("Ch2o");
			}
		}
		/// <summary>
		/// 일산화탄소(ppm) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public uint CarbonMonoxide
		{
			get { return _CarbonMonoxide; }
			private set 
			{
				_CarbonMonoxide = value;
				NotifyPropertyChanged("CarbonMonoxide");
			}
		}

		/// <summary>
		/// 기본 생성자입니다.
		/// </summary>
		public BluEcoD200New() : base("BLU ECO D200 New", 10)
		{
			// Zeroing through the properties rather than the fields makes listeners receive an
			// initial 0 for each point.
			CarbonDioxide = 0;
			DewPoint = 0;
			Temperature = 0;
			RelativeHumidity = 0;
			ParticulateMatterOne = 0;
			ParticulateMatterTwoPointFive = 0;
			ParticulateMatterTen = 0;
			Tvoc = 0;
			Ch2o = 0;
			CarbonMonoxide = 0;			
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoD200New()
		{
			// A fresh delegate removes the subscribed one because delegates are equal when target
			// and method match.
			ModbusDataRead -= new ModbusDataReadHandler(D200New_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// Settings and _DriverId are copied but readings are not, and the clone has no handler
			// until BeforeStartPolling runs on it.
			BluEcoD200New driver = new BluEcoD200New();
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
			// The check rejects indexes outside PointCount. An accepted index without a case below
			// returns 0, so the ten cases must cover PointCount.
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
				// Particulate points run PM1, PM2.5, PM10, matching Registers[4] to [6] without
				// reordering.
				case 4:
					return ParticulateMatterOne;
				case 5:
					return ParticulateMatterTwoPointFive;
				case 6:
					return ParticulateMatterTen;
				case 7:
					return Tvoc;
				case 8:
					return Ch2o;
				case 9:
					return CarbonMonoxide;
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

			switch (index)
			{
				case 0:
					return "이산화탄소(ppm)";
				case 1:
					return "이슬점(℃)";
				case 2:
					return "온도(℃)";
				case 3:
					// Labels are returned verbatim and must stay in the index order used by
					// GetPointValue.
					return "습도(%RH)";
				case 4:
					return "극초미세먼지(㎍/㎥)";
				case 5:
					return "초미세먼지(㎍/㎥)";
				case 6:
					return "미세먼지(㎍/㎥)";
				case 7:
					return "TVOC(ppb)";
				case 8:
					return "CH2O(ppb)";
				case 9:
					return "일산화탄소(ppm)";
			}
			return "없음";
		}

		/// <summary>
		/// 드라이버 시작 전 프레임 전송 시퀀스를 초기화합니다.
		/// </summary>
		protected override void InitializeSequence()
		{	
			
			// Ten registers from address 0 fill Registers[0] to [9] in the order the handler below
			// decodes them.
			Sequence.Add(new ModbusReadFrame {
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0,
				Quantity = 10
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			// Removing first does nothing when no handler is attached and otherwise prevents a
			// second subscription, so repeated starts decode each response only once.
			ModbusDataRead -= new ModbusDataReadHandler(D200New_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(D200New_ModbusDataRead);
		}


		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void D200New_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Any response not for Sequence[0] is ignored. The remaining values, including TVOC,
			// CH2O and carbon monoxide, are stored unscaled.
			if (e.ReadFrame == Sequence[0])
			{
				// Dew point and temperature are signed tenths. The first two bytes of each
				// register, the low 16 bits on a little-endian machine, are read as Int16, so
				// 0xFF9C gives -10.0 ℃ and 187 gives 18.7 ℃. Humidity is unsigned, so 402 gives
				// 40.2 %.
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
				// 극초미세먼지
				ParticulateMatterOne = e.Registers[4];
				// 초미세먼지
				ParticulateMatterTwoPointFive = e.Registers[5];
				// 미세먼지
				ParticulateMatterTen = e.Registers[6];
				// TVOC
				Tvoc = e.Registers[7];
				// CH2O
				Ch2o = e.Registers[8];
				// 일산화탄소
				CarbonMonoxide = e.Registers[9];
			}
		}

	}

}
