/*
 * Polls a carbon dioxide, temperature and humidity sensor by reading four holding registers from
 * address 0 each cycle, and decodes the reply into change-notifying properties. The decoding
 * handler is attached in BeforeStartPolling and removed in the finalizer, and it ignores any
 * response whose frame is not the one InitializeSequence placed first in Sequence. Point lookups
 * by index share one fixed order: carbon dioxide, temperature, humidity.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO D100의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoD100 : ModbusTcpDriver
	{

		/// <summary>
		/// Not serialized, so after deserialization each reading is 0 until the next decoded
		/// response.
		/// </summary>
		[NonSerialized]
		private double _Temperature;	// 온도(℃)
		[NonSerialized]
		private double _RelativeHumidity;   // 습도(%)
		[NonSerialized]
		private uint _CarbonDioxide;   // 이산화탄소(ppm)

		/// <summary>
		/// 온도(℃) 정보를 읽기 또는 설정합니다.
		/// </summary>
		public double Temperature
		{
			get { return _Temperature; }
			// There is no equality check, so every assignment, including the zeroing in the
			// constructor, raises a notification.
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
		/// 기본 생성자입니다.
		/// </summary>
		public BluEcoD100() : base("BLU ECO D100", 3)
		{
			Temperature = 0;
			RelativeHumidity = 0;
			CarbonDioxide = 0;
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoD100()
		{
			// Removal works with a new delegate because delegates match by target and method.
			ModbusDataRead -= new ModbusDataReadHandler(D100_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// The clone copies settings and _DriverId but not readings, and it has no handler
			// attached until its BeforeStartPolling runs.
			BluEcoD100 driver = new BluEcoD100();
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
			// An index below PointCount that has no case falls through to the final return 0, so
			// PointCount and the cases must stay in step.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return CarbonDioxide;
				case 1:
					return Temperature;
				case 2:
					return RelativeHumidity;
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
					return "온도(℃)";
				case 2:
					return "습도(%)";
			}
			return "없음";
		}

		/// <summary>
		/// 드라이버 시작 전 프레임 전송 시퀀스를 초기화합니다.
		/// </summary>
		protected override void InitializeSequence()
		{

			// Four registers from address 0: Registers[0] is carbon dioxide, [1] is temperature
			// and [3] is humidity, while Registers[2] is read but never used.
			Sequence.Add(new ModbusReadFrame
			{
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0,
				Quantity = 4
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= new ModbusDataReadHandler(D100_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(D100_ModbusDataRead);
		}


		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void D100_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			if (e.ReadFrame == Sequence[0])
			{
				// Temperature is signed tenths taken from the first two bytes of the register, the
				// low 16 bits on a little-endian machine, so 0xFFEC is -20 and gives -2.0 ℃.
				// Humidity 512 gives 51.2 %.
				var byte1 = BitConverter.GetBytes(e.Registers[1]);

				short signed_ch1 = BitConverter.ToInt16(byte1, 0);

				// 이산화탄소
				CarbonDioxide = e.Registers[0];
				// 온도
				Temperature = (signed_ch1 * 0.1);
				// 습도
				RelativeHumidity = e.Registers[3] * 0.1;
			}
		}

	}

}
