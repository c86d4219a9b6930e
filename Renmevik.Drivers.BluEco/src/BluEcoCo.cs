/*
 * Polls a carbon monoxide, temperature and humidity sensor with one holding-register read per
 * cycle and turns each response into change-notifying properties. BeforeStartPolling subscribes
 * the decoding handler, which acts only on the frame InitializeSequence adds to Sequence, so both
 * must run before any reading changes. GetPointValue and GetPointName then expose the readings in
 * one shared index order.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Renmevik.Drivers.BluEco
{
	/// <summary>
	/// BLU ECO CO의 드라이버 클래스입니다.
	/// </summary>
	[Serializable]
	public class BluEcoCo : ModbusTcpDriver
	{
		
		/// <summary>
		/// Readings are left out of serialization, so a deserialized driver holds 0 for every point
		/// until a response is decoded.
		/// </summary>
		[NonSerialized]
		private double	_Temperature;	// 온도(℃)
		[NonSerialized]
		private double	_RelativeHumidity;	// 습도(%)
		[NonSerialized]
		private uint	_CarbonMonoxide;	// 일산화탄소(ppm)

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
		public BluEcoCo() : base("BLU ECO CO", 3)
		{
			Temperature = 0;
			RelativeHumidity = 0;
			CarbonMonoxide = 0;
		}

		/// <summary>
		/// 파괴자입니다.
		/// </summary>
		~BluEcoCo()
		{
			// Delegates compare equal by target and method, so this newly created delegate removes
			// the one added in BeforeStartPolling.
			ModbusDataRead -= new ModbusDataReadHandler(CO_ModbusDataRead);
			Dispose();
		}

		/// <summary>
		/// 드라이버 인스턴스를 현재 상태로 복제합니다.
		/// </summary>
		/// <returns>복제된 드라이버를 반환합니다.</returns>
		public override object Clone()
		{
			// Only identity and connection settings are copied. The clone keeps the same
			// _DriverId, starts with zero readings, and decodes nothing until its own
			// BeforeStartPolling subscribes the handler.
			BluEcoCo driver = new BluEcoCo();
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
			// An index that passes this check but has no case below returns 0 instead of throwing,
			// so the cases must cover every index below PointCount.
			if (index < 0 || index >= PointCount)
				throw new ArgumentOutOfRangeException("index");

			switch (index)
			{
				case 0:
					return CarbonMonoxide;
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
					return "일산화탄소(ppm)";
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
			
			// Three registers from address 1 arrive as Registers[0] (carbon monoxide), [1]
			// (temperature) and [2] (humidity).
			Sequence.Add(new ModbusReadFrame {
				ReadType = ModbusReadType.HoldingRegister,
				StartAddress = 0x0001,
				Quantity = 3
			});
		}

		/// <summary>
		/// 드라이버 시작 전 호출됩니다. 각종 초기화 코드를 기술합니다.
		/// </summary>
		protected override void BeforeStartPolling()
		{
			ModbusDataRead -= new ModbusDataReadHandler(CO_ModbusDataRead);
			ModbusDataRead += new ModbusDataReadHandler(CO_ModbusDataRead);
		}

		/// <summary>
		/// 데이터 읽기가 성공적으로 수행된 후 호출됩니다.
		/// </summary>
		/// <param name="sender">이벤트 발생자</param>
		/// <param name="e">이벤트 인자</param>
		private void CO_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
		{
			// Humidity is unsigned tenths, so 456 gives 45.6 %, and carbon monoxide is stored in
			// ppm as read.
			if (e.ReadFrame == Sequence[0])
			{
				// Temperature is signed tenths. ToInt16 reads the first two bytes, which are the
				// low 16 bits on a little-endian machine, so 0xFF9C becomes -100 and gives -10.0
				// ℃, while 253 gives 25.3 ℃.
				var byte1 = BitConverter.GetBytes(e.Registers[1]);

				short signed_ch1 = BitConverter.ToInt16(byte1, 0);
				
				// 일산화탄소
				CarbonMonoxide = e.Registers[0];
				// 온도
				Temperature = (signed_ch1 * 0.1);
				// 습도
				RelativeHumidity = e.Registers[2] * 0.1;
			}
		}
	}

}
