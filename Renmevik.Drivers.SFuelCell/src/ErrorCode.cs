/*
 * Fault codes read from register 9. SetData casts the raw value directly, so an unlisted value
 * becomes an unnamed ErrorCode value rather than Unknown.
 */
namespace Renmevik.Drivers.SFuelCell
{
	public enum ErrorCode
	{
		Unknown = 0,
		StackError = 10,
		FuelProcessingError = 20,
		InverterError = 30,
		HeatRecoveryError = 40,
		ControlError = 50,
		RemoteError = 53,

		// bop: balance of plnat (기계의 다른 모든 부수적인 장치, 관련 장치)
		BopAirSupplyError = 61,
		BopWaterProcessingError = 62,
		BopOther = 63,

		SupplySystemError = 70,
		GasLeak = 80,

		// 이 드라이버에서 정의한 에러
		CommunicationError = 91,
	}
}
