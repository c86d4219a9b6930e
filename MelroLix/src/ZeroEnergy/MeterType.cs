/*
 * Names meters in two ways. MeterType lists the five physical meters with implicit values 0 to 4.
 * MeterKind numbers kinds explicitly from 1, adds solar, geothermal and fuel cell sources, and
 * keeps 0 as None for a meter whose kind cannot be determined.
 */
namespace MelroLix.ZeroEnergy
{
    /// <summary>
    /// 계량기의 종류를 나타냅니다.
    /// </summary>
    public enum MeterType
    {
        /// <summary>
        /// 전력량계
        /// </summary>
        PowerMeter,

        /// <summary>
        /// 가스미터
        /// </summary>
        GasMeter,

        /// <summary>
        /// 온수미터(열량계)
        /// </summary>
        Calorimeter,

        /// <summary>
        /// 공기질 측정기
        /// </summary>
        AirQualityMeter,

        /// <summary>
        /// 수도미터
        /// </summary>
        WaterMeter,
    }

    /// <summary>
    /// 미터의 유형을 나타냅니다.
    /// 미터는 계량기, 계측기를 의미합니다.
    /// </summary>
    public enum MeterKind
    {
        /// <summary>
        /// 상태를 판단할 수 없는 경우
        /// </summary>
        None = 0,

        /// <summary>
        /// 전력량계
        /// </summary>
        Power = 1,

        /// <summary>
        /// 가스미터
        /// </summary>
        Gas = 2,

        /// <summary>
        /// 열량계
        /// </summary>
        Calorie = 3,

        /// <summary>
        /// 태양광
        /// </summary>
        Solar = 4,

        /// <summary>
        /// 지열
        /// </summary>
        Geothermal = 5,

        /// <summary>
        /// 연료전지
        /// </summary>
        FuelCell = 6,

        /// <summary>
        /// 공기질측정기
        /// </summary>
        AirQuality = 7,

        /// <summary>
        /// 수도미터
        /// </summary>
        Water = 8
    }

    /// <summary>
    /// The values 1 to 3 match MeterKind Power, Gas and Calorie, so casting between the two enums
    /// maps those three one to one.
    /// </summary>
    public enum Energy
    {
        Power = 1,
        Gas = 2,
        DistrictHeatingAndCooling = 3,
    }
}
