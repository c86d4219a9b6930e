using System.ComponentModel;

namespace MelroLix
{
    /// <summary>
    /// 실시간 측정 데이터 타입(PresentValue)에 대한 구분을 위한 플래그입니다.
    /// </summary>
    public enum PresentValueType
    {
        /// <summary>
        /// 전력량계(Kh)에 저장된 값(Wh)
        /// </summary>
        [Description("누적 전력량(Wh)")]
        WattHour,

        /// <summary>
        /// 가스계량(㎥)에 저장된 값(㎥)
        /// </summary>
        [Description("누적 가스량(㎥)")]
        CubieMeter,

        /// <summary>
        /// 열랴계(Gcal)에 저장된 값(kcal)
        /// </summary>
        [Description("누적 열량(kcal)")]
        Kilocalorie,

        /// <summary>
        /// 누적 발전량(kWh)
        /// </summary>
        [Description("누적 발전량(kWh)")]
        KilowattHour,

        /// <summary>
        /// 전력량 변환(kcal -> kWh)
        /// </summary>
        [Description("> 전력량(kWh)")]
        KilocalorieToKilowattHour,

        /// <summary>
        /// 가스량 변환(kcal -> ㎥)
        /// </summary>
        [Description("> 가스량(㎥)")]
        KilocalorieToCubieMeter,

        /// <summary>
        /// 열량계에 저장된 값(GigaJoule)
        /// </summary>
        [Description("누적 열량(kcal)")]
        GigaJoule,

        /// <summary>
        /// 수동변환, 전력량 변환(GJ -> kWh)
        /// </summary>
        [Description("> 전력량(kWh)")]
        GigaJouleToKilowattHour,

        /// <summary>
        /// 수동변환, 가스량 변환(GJ -> ㎥)
        /// </summary>
        [Description("> 가스량(㎥)")]
        GigaJouleToCubieMeter,

        /// <summary>
        /// 온도
        /// </summary>
        [Description("온도(℃)")]
        Temperature,

        /// <summary>
        /// 상대습도
        /// </summary>
        [Description("습도(%)")]
        RelativeHumidity,

        /// <summary>
        /// 이산화탄소 농도
        /// </summary>
        [Description("이산화탄소(ppm)")]
        CarbonDioxide,

        /// <summary>
        /// 일산화탄소 농도
        /// </summary>
        [Description("일산화탄소(ppm)")]
        CarbonMonoxide,

        /// <summary>
        /// 미세먼지 농도(PM10)
        /// </summary>
        [Description("미세먼지(㎍/㎥)")]
        ParticulateMatterTen,

        /// <summary>
        /// 초미세먼지 농도(PM2.5)
        /// </summary>
        [Description("초미세먼지(㎍/㎥)")]
        ParticulateMatterTwoPointFive,

        /// <summary>
        /// 극초미세먼지 농도(PM1.0)
        /// </summary>
        [Description("극초미세먼지(㎍/㎥)")]
        ParticulateMatterOne,

        /// <summary>
        /// 포름알데히드 농도(HCHO)
        /// </summary>
        [Description("포름알데히드(㎍/㎥)")]
        Formaldehyde,

        /// <summary>
        /// 총휘발성유기화합물 농도(TVOC)
        /// </summary>
        [Description("총휘발성유기화합물(㎍/㎥)")]
        TotalVolatileOrganicCompounds,

        /// <summary>
        /// 유량계 총 유량
        /// </summary>
        [Description("누적 유량(㎥)")]
        TotalFlow,

        /// <summary>
        /// 역방향 누적 전력량(Wh)
        /// </summary>
        [Description("역방향 누적 전력량(Wh)")]
        ReverseWattHour,

        /// <summary>
        /// 유효전력(W)
        /// </summary>
        [Description("유효 전력(W)")]
        Watt,
    }

    /// <summary>
    /// 입력 데이터 타입(DataTypes)에 대한 구분을 위한 플래그입니다.
    /// </summary>
    public enum DataValueType
    {
        /// <summary>
        /// 전력량계(Kh) (Wh)
        /// </summary>
        [Description("누적 전력량(Wh)")]
        WattHour,

        /// <summary>
        /// 가스계량(㎥) (㎥)
        /// </summary>
        [Description("누적 가스량(㎥)")]
        CubieMeter,

        /// <summary>
        /// 열량계(Gcal) (kcal)
        /// </summary>
        [Description("누적 열량(kcal)")]
        Kilocalorie,

        /// <summary>
        /// 누적 발전량(kWh)
        /// </summary>
        [Description("누적 발전량(kWh)")]
        KilowattHour,

        /// <summary>
        /// 온도
        /// </summary>
        [Description("온도(℃)")]
        Temperature,

        /// <summary>
        /// 상대습도
        /// </summary>
        [Description("습도(%)")]
        RelativeHumidity,

        /// <summary>
        /// 이산화탄소 농도
        /// </summary>
        [Description("이산화탄소(ppm)")]
        CarbonDioxide,

        /// <summary>
        /// 일산화탄소 농도
        /// </summary>
        [Description("일산화탄소(ppm)")]
        CarbonMonoxide,

        /// <summary>
        /// 미세먼지 농도(PM10)
        /// </summary>
        [Description("미세먼지(㎍/㎥)")]
        ParticulateMatterTen,

        /// <summary>
        /// 초미세먼지 농도(PM2.5)
        /// </summary>
        [Description("초미세먼지(㎍/㎥)")]
        ParticulateMatterTwoPointFive,

        /// <summary>
        /// 극초미세먼지 농도(PM1.0)
        /// </summary>
        [Description("극초미세먼지(㎍/㎥)")]
        ParticulateMatterOne,

        /// <summary>
        /// 포름알데히드 농도(HCHO)
        /// </summary>
        [Description("포름알데히드(㎍/㎥)")]
        Formaldehyde,

        /// <summary>
        /// 총휘발성유기화합물 농도(TVOC)
        /// </summary>
        [Description("총휘발성유기화합물(㎍/㎥)")]
        TotalVolatileOrganicCompounds,

        /// <summary>
        /// 유량계 총 유량
        /// </summary>
        [Description("누적 유량(㎥)")]
        TotalFlow,
    }
}
