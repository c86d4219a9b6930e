/*
 * Polls a temperature, humidity and particulate sensor with a single five-register holding read
 * starting at address 2. BeforeStartPolling attaches the handler, which decodes only the response
 * to the frame InitializeSequence added and stores the values in change-notifying properties.
 * GetPointValue and GetPointName list temperature, humidity, PM10, PM2.5 and PM1 in that index
 * order.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO S150의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoS150 : ModbusTcpDriver
	{
		
		/// <summary>
		/// Readings are not serialized and are 0 after deserialization until a poll is decoded.
		/// </summary>
		[NonSerialized]
		private double	_Temperature;	// 온도(℃)
		[NonSerialized]
		private double	_RelativeHumidity;	// 습도(%)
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
			// Each assignment notifies without comparing values, so every decoded poll raises five
			// notifications.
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
		public BluEcoS150() : base("BLU ECO S150", 5)
		{
			// Zeroing through the properties gives listeners an initial 0 for each point.
			Temperature = 0;
			RelativeHumidity = 0;
			ParticulateMatterTen = 0;
			ParticulateMatterTwoPointFive = 0;
			ParticulateMatterOne = 0;			
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoS150()
		{
			// Delegate equality by target and method lets this new delegate detach the subscribed
			// handler.
			ModbusDataRead -= new ModbusDataReadHandler(S150_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// The clone copies configuration and _DriverId only. It starts with zero readings and
			// has no handler until BeforeStartPolling runs on it.
			BluEcoS150 driver = new BluEcoS150();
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
			// An index under PointCount with no case returns 0 rather than throwing, so PointCount
			// and the five cases must match.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return Temperature;
				case 1:
					return RelativeHumidity;
				case 2:
					return ParticulateMatterTen;
				case 3:
					return ParticulateMatterTwoPointFive;
				case 4:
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

			// Labels follow the index order of GetPointValue and must be reordered along with it.
			switch (index)
			{
				case 0:
					return "온도(℃)";
				case 1:
					return "습도(%)";
				case 2:
					return "미세먼지(㎍/㎥)";
				case 3:
					return "초미세먼지(㎍/㎥)";
				case 4:
					return "극초미세먼지(㎍/㎥)";
			}
			return "없음";
		}

		/// <summary>
		/// 드라이버 시작 전 프레임 전송 시퀀스를 초기화합니다.
		/// </summary>
		protected override void InitializeSequence()
		{	
			
			// This is the only frame in Sequence, and the handler matches responses to it by
			// comparing with Sequence[0].
			Sequence.Add(new ModbusReadFrame {
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0x0002,
				Quantity = 5
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= new ModbusDataReadHandler(S150_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(S150_ModbusDataRead);
		}


		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void S150_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Responses for other frames are ignored. Registers[0] is address 2. Particulate values
			// are read in reverse, PM1 from Registers[2], PM2.5 from [3] and PM10 from [4], and all
			// are stored unscaled.
			if (e.ReadFrame == Sequence[0])
			{
				// Temperature comes from Registers[0] as signed tenths. The first two bytes, the
				// low 16 bits on a little-endian machine, are read as Int16, so 0xFFE2 gives -3.0
				// ℃ and 241 gives 24.1 ℃. Humidity from Registers[1] is unsigned, so 480 gives
				// 48.0 %.
				var byte1 = BitConverter.GetBytes(e.Registers[0]);

				short signed_ch1 = BitConverter.ToInt16(byte1, 0);

				// 온도
				Temperature = (signed_ch1 * 0.1);
				// 습도
				RelativeHumidity = e.Registers[1] * 0.1;
				// 미세먼지
				ParticulateMatterTen = e.Registers[4];
				// 초미세먼지
				ParticulateMatterTwoPointFive = e.Registers[3];
				// 극초미세먼지
				ParticulateMatterOne = e.Registers[2];
			}
		}

	}

}
