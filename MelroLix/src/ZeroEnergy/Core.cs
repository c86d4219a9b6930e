/*
 * Computes electricity, gas, water, heat, solar, geothermal and fuel-cell quantities for whole
 * buildings, purposes or single meters over an hour, day, month, year or explicit range, and
 * serves the database lookups those computations and the rest of the program depend on. Every
 * period overload builds a start time plus an end one unit later and forwards to a range overload.
 * The range overload picks meters, loads each meter's records ordered by RecordTime, reduces them
 * with Differnce on one column and adds the per-meter results. Each query method opens and
 * disposes its own BemsEntities from Helper.ConnectionString and materializes its result first, so
 * no context or state is shared between calls. Tariff lookups choose a rate column by month, and
 * the conversion methods scale values by factors read from Program.SettingsManager.Settings on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1591

namespace MelroLix.ZeroEnergy
{
    /// <summary>
    /// All members are static and the class holds no fields, so every result depends only on the
    /// arguments, the database reached through Helper.ConnectionString and the current settings
    /// object; calls can be made in any order.
    /// </summary>
    public class Core
    {
        #region public double? PowerTotalConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 전력량을 수집하기 위하여 지정된 시간동안의 시간 데이터의 
        /// 모든 전력량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? PowerTotalConsumption(Guid buildingId, DateTime time)
        {
            // The hour window is [time, time + 1h] with both ends inclusive, because
            // GetPowerRecords keeps RecordTime <= toTime; time 10:00 reads records stamped 10:00
            // through 11:00. time is not rounded, so 10:30 gives 10:30 to 11:30.
            return PowerTotalConsumption(buildingId, time, time.AddHours(1));
        }

        #region public double? PowerTotalConsumption(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 전력량을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 전력량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? PowerTotalConsumption(Guid buildingId, int year, int month, int day)
        {
            // new DateTime throws ArgumentOutOfRangeException for an impossible date such as month
            // 13 or 30 February, before any query runs; the time of day is midnight.
            var time = new DateTime(year, month, day);
            // The day window runs from midnight to the next midnight: 2021-03-05 gives 2021-03-05
            // 00:00 to 2021-03-06 00:00, and the record query includes both ends.
            return PowerTotalConsumption(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? PowerTotalConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 전력량을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 전력량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? PowerTotalConsumption(Guid buildingId, int year, int month)
        {
            // The day is fixed to 1, so only the year and month have to be valid.
            var time = new DateTime(year, month, 1);
            // AddMonths(1) takes care of month lengths and the year change: December 2021 ends at
            // 2022-01-01 00:00, and February of a leap year still ends on 1 March.
            return PowerTotalConsumption(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? PowerTotalConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 전력량을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 전력량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? PowerTotalConsumption(Guid buildingId, int year)
        {
            // January 1 of the requested year at midnight; a year outside 1 to 9999 throws here.
            var time = new DateTime(year, 1, 1);
            // For year 2020 the range is 2020-01-01 00:00 to 2021-01-01 00:00, and the record
            // stamped at the upper end is included by the inclusive query.
            return PowerTotalConsumption(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? PowerTotalConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 전력량 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? PowerTotalConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // The total starts as null, not zero, so a building with no root meters, or whose root
            // meters have no records in the range, is reported as null (no data) rather than as
            // zero consumption.
            double? powerConsumption = null;

            // Only enabled meters with no ParentId are returned; meters below them, which
            // GetDownPowerMeters would list, are not added to this total.
            var powerMeters = Core.GetTopPowerMeters(buildingId);
            foreach (var powerMeter in powerMeters)
            {
                // One database round trip per meter; records come back ordered by RecordTime
                // ascending with both range ends inclusive, the order Differnce receives them in.
                var powerRecords = Core.GetPowerRecords(fromTime, toTime, powerMeter.PowerMeterId);
                // A meter with no records is skipped completely, so it neither adds zero nor turns
                // a null total into a value.
                if (powerRecords.Any())
                {
                    // The selector divides WattHour by 1000 before Differnce sees it, so the value
                    // is scaled down a thousandfold from the stored column.
                    double power = powerRecords.Differnce(d => d.WattHour / 1000);
                    // The meter's CTRatio and PTRatio multiply the result; GetValueOrDefault turns
                    // the starting null into 0 for the first meter that has records. Example: a
                    // Differnce value of 12.5 on a meter with CTRatio 40 and PTRatio 1 adds 500 to
                    // the total.
                    powerConsumption = powerConsumption.GetValueOrDefault() + (power * powerMeter.CTRatio * powerMeter.PTRatio);
                }
            }

            // null when no root meter had records in range; otherwise the sum over the meters that
            // did.
            return powerConsumption;
        }
        #endregion
        #endregion

        #region public double? PowerConsumption(Guid, DateTime, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 시간의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time"></param>
        /// <param name="energyUse"></param>
        /// <returns></returns>
        public static double? PowerConsumption(Guid buildingId, DateTime time, EnergyUse energyUse)
        {
            // Forwards the inclusive one-hour window; the range overload decides which meters
            // belong to energyUse.
            return PowerConsumption(buildingId, time, time.AddHours(1), energyUse);
        }

        #region public double? PowerConsumption(Guid, int, int, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 날짜의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? PowerConsumption(Guid buildingId, int year, int month, int day, EnergyUse energyUse)
        {
            // Midnight of the given date; an impossible date throws ArgumentOutOfRangeException
            // before any query.
            var time = new DateTime(year, month, day);
            // One calendar day, both ends inclusive in GetPowerRecords, filtered to meters of the
            // requested purpose.
            return PowerConsumption(buildingId, time, time.AddDays(1), energyUse);
        }
        #endregion

        #region public double? PowerConsumption(Guid, int, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 달의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? PowerConsumption(Guid buildingId, int year, int month, EnergyUse energyUse)
        {
            // Day 1 of the month, so only year and month must be valid.
            var time = new DateTime(year, month, 1);
            // AddMonths(1) moves to the first day of the next month, rolling over into January of
            // the next year after December.
            return PowerConsumption(buildingId, time, time.AddMonths(1), energyUse);
        }
        #endregion

        #region public double? PowerConsumption(Guid, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 년의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? PowerConsumption(Guid buildingId, int year, EnergyUse energyUse)
        {
            // January 1 of the year at midnight.
            var time = new DateTime(year, 1, 1);
            // The year range ends at the next January 1, which the inclusive record query also
            // includes.
            return PowerConsumption(buildingId, time, time.AddYears(1), energyUse);
        }
        #endregion

        #region public double? PowerConsumption(Guid, DateTime, DateTime, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 시간대의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작시간</param>
        /// <param name="toTime">종료시간</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns>double?</returns>
        public static double? PowerConsumption(Guid buildingId, DateTime fromTime, DateTime toTime, EnergyUse energyUse)
        {
            // Same null-means-no-data convention as PowerTotalConsumption: null stays when no
            // meter of this purpose has records.
            double? powerConsumption = null;

            // Meters are chosen by EnergyPurposeId equal to (int)energyUse and Enabled true, at
            // any level of the ParentId tree, unlike the building total, which takes only meters
            // without a parent.
            var powerMeters = Core.GetPowerMeters(buildingId, energyUse);
            foreach (var powerMeter in powerMeters)
            {
                // Each meter is queried separately with its own id, so a purpose with many meters
                // costs one round trip per meter.
                var powerRecords = Core.GetPowerRecords(fromTime, toTime, powerMeter.PowerMeterId);
                // Meters without records in range are skipped and leave the total unchanged.
                if (powerRecords.Any())
                {
                    // WattHour is divided by 1000 inside the selector, before Differnce reduces
                    // the list.
                    double power = powerRecords.Differnce(d => d.WattHour / 1000);
                    // Same CT/PT scaling as the building total; example: 2.0 from Differnce with
                    // CTRatio 1 and PTRatio 60 adds 120.
                    powerConsumption = powerConsumption.GetValueOrDefault() + (power * powerMeter.CTRatio * powerMeter.PTRatio);
                }
            }

            // null if no meter of the purpose had records, otherwise the scaled sum.
            return powerConsumption;
        }
        #endregion
        #endregion

        #region public double? PowerConsumption(DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="time">시간</param>
        /// <param name="powerMeterId">전력량계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? PowerConsumption(DateTime time, Guid powerMeterId)
        {
            // Single meter, one-hour window; the range overload also returns null when the meter
            // is disabled or unknown.
            return PowerConsumption(time, time.AddHours(1), powerMeterId);
        }

        #region public double? PowerConsumption(int, int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 날짜의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="powerMeterId">전력량계 고유번호 GUID값</param>
        /// <returns>double?</returns>
        public static double? PowerConsumption(int year, int month, int day, Guid powerMeterId)
        {
            // Midnight of the date; invalid dates throw before the meter is looked up.
            var time = new DateTime(year, month, day);
            // One day from midnight to the next midnight for this meter only.
            return PowerConsumption(time, time.AddDays(1), powerMeterId);
        }
        #endregion

        #region public double? PowerConsumption(int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 달의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="powerMeterId">전력량계 고유번호 GUID값</param>
        /// <returns>double?</returns>
        public static double? PowerConsumption(int year, int month, Guid powerMeterId)
        {
            // First day of the month at midnight.
            var time = new DateTime(year, month, 1);
            // The next month's first day is the upper bound, so a whole month of this meter's
            // records is read.
            return PowerConsumption(time, time.AddMonths(1), powerMeterId);
        }
        #endregion

        #region public double? PowerConsumption(int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 년의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="powerMeterId">전력량계 고유번호 GUID값</param>
        /// <returns>double?</returns>
        public static double? PowerConsumption(int year, Guid powerMeterId)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // The year range runs to the next January 1 inclusive.
            return PowerConsumption(time, time.AddYears(1), powerMeterId);
        }
        #endregion

        #region public double? PowerConsumption(DateTime, DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간대의 전력량을 계산하는 함수
        /// </summary>
        /// <param name="fromTime">시작시간</param>
        /// <param name="toTime">종료시간</param>
        /// <param name="powerMeterId">전력량 고유번호 Guid 구조체</param>
        /// <returns>Guid 구조체가 같은 값의 fromTime과 toTime 날짜 사이의 전력량을 계산하여 반환
        /// ex> 입력한 날짜 : 2020/05/01 00:30:10.734 ~ 2020/05/07 16:10:50.334일 경우, 
        /// 시간 데이터 중 2020/05/01 01:00:00.000 ~ 2020/05/07 16:00:00.000까지의 데이터의 
        /// 합계를 반환double?</returns>
        public static double? PowerConsumption(DateTime fromTime, DateTime toTime, Guid powerMeterId)
        {
            // The result stays null in three cases: a bound equal to DateTime.MinValue or
            // DateTime.MaxValue, a meter that is unknown or disabled, or no records in range.
            double? powerConsumption = null;
            // MinValue and MaxValue on either bound skip both queries; the overloads here never
            // produce them, so this only matters for callers passing raw DateTimes.
            if (fromTime != DateTime.MinValue && fromTime != DateTime.MaxValue && toTime != DateTime.MinValue && toTime != DateTime.MaxValue)
            {
                // GetPowerMeter uses its default enabled = true, so a disabled meter yields null
                // and the method returns null; the meter row is needed for its CTRatio and
                // PTRatio.
                var powerMeter = Core.GetPowerMeter(powerMeterId);
                // Both queries run before the null check, so the records are fetched even when the
                // meter lookup finds nothing.
                var powerRecords = Core.GetPowerRecords(fromTime, toTime, powerMeterId);
                // Both a meter row and at least one record are required; either one alone gives
                // null.
                if (powerMeter != null && powerRecords.Any())
                {
                    // Same WattHour / 1000 selector as the building and purpose totals, so
                    // per-meter and summed results share one scale.
                    double power = powerRecords.Differnce(d => d.WattHour / 1000);
                    // Because the local is still null, GetValueOrDefault makes this a plain
                    // assignment; example: 3 from Differnce with CTRatio 1 and PTRatio 100 gives
                    // 300.
                    powerConsumption = powerConsumption.GetValueOrDefault() + power * powerMeter.CTRatio * powerMeter.PTRatio;
                }
            }

            // The scaled value, or null for any of the cases listed above.
            return powerConsumption;
        }
        #endregion
        #endregion

        #region public double? GasTotalConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 가스 사용량을을 수집하기 위하여 지정된 시간동안의 
        /// 가스계 시간 데이터의 모든 가스 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? GasTotalConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window for the building's root gas meters.
            return GasTotalConsumption(buildingId, time, time.AddHours(1));
        }

        #region public double? GasTotalConsumption(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 가스 사용량을 수집하기 위하여 지정된 날짜동안의 
        /// 가스계 시간 데이터의 모든 가스 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? GasTotalConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date; invalid dates throw ArgumentOutOfRangeException.
            var time = new DateTime(year, month, day);
            // One day, both ends inclusive in GetGasRecords.
            return GasTotalConsumption(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? GasTotalConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 가스 사용량을 수집하기 위하여 지정된 달동안의 
        /// 가스계 시간 데이터의 모든 가스 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? GasTotalConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Up to and including the first instant of the next month.
            return GasTotalConsumption(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? GasTotalConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 가스 사용량을 수집하기 위하여 지정된 년동안의 
        /// 가스계 시간 데이터의 모든 가스 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static double? GasTotalConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Up to and including the next January 1.
            return GasTotalConsumption(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? GasTotalConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 가스 사용량의 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns></returns>
        public static double? GasTotalConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // null means no root gas meter had records in range; zero would mean records were
            // found and reduced to zero.
            double? usageVolume = null;

            // Only enabled gas meters with no ParentId; meters below them, as listed by
            // GetDownGasMeters, are not added.
            var gasMeters = Core.GetTopGasMeters(buildingId);
            foreach (var gasMeter in gasMeters)
            {
                // One query per root meter, ordered by RecordTime ascending.
                var gasRecords = Core.GetGasRecords(fromTime, toTime, gasMeter.GasMeterId);
                // Meters without records are skipped and leave the total untouched.
                if (gasRecords.Any())
                {
                    // Gas uses the CubicMeter column directly; unlike power there is no CT/PT
                    // ratio or unit division.
                    double usageVolumeTemp = gasRecords.Differnce(d => d.CubicMeter);
                    // The first meter with records turns the null total into its own value, later
                    // meters add to it.
                    usageVolume = usageVolume.GetValueOrDefault() + usageVolumeTemp;
                }
            }

            // Sum of the root meters' Differnce values, or null.
            return usageVolume;
        }
        #endregion
        #endregion

        #region public double? GasConsumption(Guid, DateTime, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 시간의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time"></param>
        /// <param name="energyUse"></param>
        /// <returns></returns>
        public static double? GasConsumption(Guid buildingId, DateTime time, EnergyUse energyUse)
        {
            // Inclusive one-hour window for gas meters of the given purpose.
            return GasConsumption(buildingId, time, time.AddHours(1), energyUse);
        }

        #region public double? GasConsumption(Guid, int, int, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 날짜의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? GasConsumption(Guid buildingId, int year, int month, int day, EnergyUse energyUse)
        {
            // Midnight of the date; an invalid date throws.
            var time = new DateTime(year, month, day);
            // One-day window for the purpose's gas meters.
            return GasConsumption(buildingId, time, time.AddDays(1), energyUse);
        }
        #endregion

        #region public double? GasConsumption(Guid, int, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 달의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? GasConsumption(Guid buildingId, int year, int month, EnergyUse energyUse)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Up to the first instant of the next month.
            return GasConsumption(buildingId, time, time.AddMonths(1), energyUse);
        }
        #endregion

        #region public double? GasConsumption(Guid, int, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 년의 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? GasConsumption(Guid buildingId, int year, EnergyUse energyUse)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Up to the next January 1.
            return GasConsumption(buildingId, time, time.AddYears(1), energyUse);
        }
        #endregion

        #region public double? GasConsumption(Guid, DateTime, DateTime, EnergyUse)
        /// <summary>
        /// Guid 구조체를 기준으로 지정된 에너지 사용 용도별 특정 시간대의 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작시간</param>
        /// <param name="toTime">종료시간</param>
        /// <param name="energyUse">에너지 사용용도</param>
        /// <returns></returns>
        public static double? GasConsumption(Guid buildingId, DateTime fromTime, DateTime toTime, EnergyUse energyUse)
        {
            // Stays null unless at least one matching gas meter has records.
            double? usageVolume = null;

            // Gas meters whose EnergyPurposeId equals (int)energyUse and that are enabled, at any
            // level of the ParentId tree.
            var gasMeters = Core.GetGasMeters(buildingId, energyUse);
            foreach (var gasMeter in gasMeters)
            {
                // Per-meter query, ordered by RecordTime ascending.
                var gasRecords = Core.GetGasRecords(fromTime, toTime, gasMeter.GasMeterId);
                // Only meters with records in range contribute.
                if (gasRecords.Any())
                {
                    // CubicMeter values without scaling.
                    double usageVolumeTemp = gasRecords.Differnce(d => d.CubicMeter);
                    // Running sum; GetValueOrDefault supplies 0 on the first contribution.
                    usageVolume = usageVolume.GetValueOrDefault() + usageVolumeTemp;
                }
            }

            // Sum for the purpose, or null.
            return usageVolume;
        }
        #endregion
        #endregion

        #region public double? GasConsumption(DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="time">시간</param>
        /// <param name="gasMeterId">가스계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? GasConsumption(DateTime time, Guid gasMeterId)
        {
            // Single gas meter, inclusive one-hour window.
            return GasConsumption(time, time.AddHours(1), gasMeterId);
        }

        #region public double? GasConsumption(int, int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 날짜의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="gasMeterId">가스계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? GasConsumption(int year, int month, int day, Guid gasMeterId)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day for this gas meter.
            return GasConsumption(time, time.AddDays(1), gasMeterId);
        }
        #endregion

        #region public double? GasConsumption(int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 달의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="gasMeterId">가스계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? GasConsumption(int year, int month, Guid gasMeterId)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for this gas meter.
            return GasConsumption(time, time.AddMonths(1), gasMeterId);
        }
        #endregion

        #region public double? GasConsumption(int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 년의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="gasMeterId">가스계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? GasConsumption(int year, Guid gasMeterId)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for this gas meter.
            return GasConsumption(time, time.AddYears(1), gasMeterId);
        }
        #endregion

        #region public double? GasConsumption(DateTime, DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간대의 가스 사용량을 계산하는 함수
        /// </summary>
        /// <param name="fromTime">시작시간</param>
        /// <param name="toTime">종료시간</param>
        /// <param name="gasMeterId">가스계 고유번호 Guid 구조체</param>
        /// <returns>Guid 구조체가 같은 값의 fromTime과 toTime 날짜 사이의 가스 사용량 계산하여 반환
        /// ex> 입력한 날짜 : 2020/05/01 00:30:10.734 ~ 2020/05/07 16:10:50.334일 경우, 
        /// 시간 데이터 중 2020/05/01 01:00:00.000 ~ 2020/05/07 16:00:00.000까지의 데이터의 
        /// 합계를 반환</returns>
        public static double? GasConsumption(DateTime fromTime, DateTime toTime, Guid gasMeterId)
        {
            // null on a MinValue/MaxValue bound or when the meter has no records in range.
            double? usageVolume = null;
            // MinValue or MaxValue on either bound skips the query entirely.
            if (fromTime != DateTime.MinValue && fromTime != DateTime.MaxValue && toTime != DateTime.MinValue && toTime != DateTime.MaxValue)
            {
                // Unlike the power and water versions, no GasMeter row is loaded, because no ratio
                // is needed; GetGasRecords still excludes meters whose Enabled flag is false.
                var gasRecords = Core.GetGasRecords(fromTime, toTime, gasMeterId);
                // An unknown or disabled meter and a meter without records in range all end here
                // with null.
                if (gasRecords.Any())
                {
                    // CubicMeter column, unscaled.
                    double usageVolumeTemp = gasRecords.Differnce(d => d.CubicMeter);
                    // First and only assignment, since the local is still null.
                    usageVolume = usageVolume.GetValueOrDefault() + usageVolumeTemp;
                }
            }

            // The meter's Differnce value, or null.
            return usageVolume;
        }
        #endregion
        #endregion

        #region public double? SolarTotalGeneration(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 태양광에 의한 발전량을을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 태양광에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? SolarTotalGeneration(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over all enabled solar units of the building.
            return SolarTotalGeneration(buildingId, time, time.AddHours(1));
        }

        #region public double? SolarTotalGeneration(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 태양광에 의한 발전량을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 태양광에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? SolarTotalGeneration(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date; invalid dates throw.
            var time = new DateTime(year, month, day);
            // One day of solar records.
            return SolarTotalGeneration(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? SolarTotalGeneration(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 태양광에 의한 발전량을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 태양광에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? SolarTotalGeneration(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of solar records.
            return SolarTotalGeneration(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? SolarTotalGeneration(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 태양광에 의한 발전량을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 태양광에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? SolarTotalGeneration(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of solar records.
            return SolarTotalGeneration(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? SolarTotalGeneration(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 태양광에 의한 발전량 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? SolarTotalGeneration(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Stays null when the building has no enabled solar unit with records in range.
            double? variation = null;

            // Every enabled solar unit of the building is included; solar units have no parent
            // filter here.
            var solars = Core.GetSolars(buildingId, true);
            foreach (var solar in solars)
            {
                // One query per unit, ordered by RecordTime ascending.
                var solarRecords = Core.GetSolarRecords(fromTime, toTime, solar.SolarId);
                // Units without records are skipped.
                if (solarRecords.Any())
                {
                    // KilowattHour column, taken without any ratio or unit division.
                    double variationTemp = solarRecords.Differnce(d => d.KilowattHour);
                    // Added into the running total, which starts from 0 at the first unit with
                    // records.
                    variation = variation.GetValueOrDefault() + variationTemp;
                }
            }

            // Summed generation, or null.
            return variation;
        }
        #endregion
        #endregion

        #region public double? GeothermalTotalCalories(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 발전량을을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 지열냉난방에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? GeothermalTotalCalories(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over all enabled geothermal units.
            return GeothermalTotalCalories(buildingId, time, time.AddHours(1));
        }

        #region public double? GeothermalTotalCalories(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 발전량을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 지열냉난방에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? GeothermalTotalCalories(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of geothermal records.
            return GeothermalTotalCalories(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? GeothermalTotalCalories(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 발전량을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 지열냉난방에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? GeothermalTotalCalories(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of geothermal records.
            return GeothermalTotalCalories(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? GeothermalTotalCalories(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 발전량을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 지열냉난방에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? GeothermalTotalCalories(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of geothermal records.
            return GeothermalTotalCalories(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? GeothermalTotalCalories(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 지열냉난방에 의한 발전량 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? GeothermalTotalCalories(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // null unless at least one enabled geothermal unit has records in range.
            double? variation = null;

            // All enabled geothermal units of the building, ordered by CreateTime.
            var geothermals = Core.GetGeothermals(buildingId, true);
            foreach (var geothermal in geothermals)
            {
                // Per-unit query of geothermal records, ascending by time.
                var geothermalRecords = Core.GetGeothermalRecords(fromTime, toTime, geothermal.GeothermalId);
                // Units without records leave the total unchanged.
                if (geothermalRecords.Any())
                {
                    // Kilocalorie column, unscaled.
                    double variationTemp = geothermalRecords.Differnce(d => d.Kilocalorie);
                    // Running sum across units.
                    variation = variation.GetValueOrDefault() + variationTemp;
                }
            }

            // Summed heat in the record's Kilocalorie terms, or null.
            return variation;
        }
        #endregion
        #endregion

        #region public double? GeothermalTotalConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 사용전력을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 지열냉난방에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? GeothermalTotalConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over the building's geothermal power meters.
            return GeothermalTotalConsumption(buildingId, time, time.AddHours(1));
        }

        #region public double? GeothermalTotalConsumption(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 사용전력을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 지열냉난방에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? GeothermalTotalConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day for the geothermal power meters.
            return GeothermalTotalConsumption(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? GeothermalTotalConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 사용전력을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 지열냉난방에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? GeothermalTotalConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for the geothermal power meters.
            return GeothermalTotalConsumption(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? GeothermalTotalConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 지열냉난방에 의한 사용전력을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 지열냉난방에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? GeothermalTotalConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for the geothermal power meters.
            return GeothermalTotalConsumption(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? GeothermalTotalConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 지열냉난방에 의한 사용전력을 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? GeothermalTotalConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Starts null; stays null when the building has no enabled power meter flagged
            // ForGeothermal.
            double? powerConsumption = null;

            // GetPowerMeters returns a materialized list of all enabled power meters, so the
            // ForGeothermal filter runs in memory afterwards rather than in the database; any
            // level of the ParentId tree qualifies.
            var powerMeters = Core.GetPowerMeters(buildingId).Where(w => w.ForGeothermal).ToList();
            foreach (var powerMeter in powerMeters)
            {
                // Each meter's share comes from the per-meter PowerConsumption range overload, so
                // the MinValue/MaxValue guard, the meter re-lookup and the CT/PT scaling all
                // happen there, one meter query plus one record query per meter.
                powerConsumption = powerConsumption.GetValueOrDefault() + Core.PowerConsumption(fromTime, toTime, powerMeter.PowerMeterId).GetValueOrDefault();
            }

            // Result of summing the per-meter values; null only when no ForGeothermal meter
            // exists.
            return powerConsumption;
        }
        #endregion
        #endregion

        #region public double? FuelCellTotalGeneration(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? FuelCellTotalGeneration(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over all enabled fuel cells.
            return FuelCellTotalGeneration(buildingId, time, time.AddHours(1));
        }

        #region public double? FuelCellTotalGeneration(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? FuelCellTotalGeneration(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of fuel-cell records.
            return FuelCellTotalGeneration(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? FuelCellTotalGeneration(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? FuelCellTotalGeneration(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of fuel-cell records.
            return FuelCellTotalGeneration(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? FuelCellTotalGeneration(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? FuelCellTotalGeneration(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of fuel-cell records.
            return FuelCellTotalGeneration(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? FuelCellTotalGeneration(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 연료전지에 의한 발전량 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? FuelCellTotalGeneration(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // null unless an enabled fuel cell has records in range.
            double? variation = null;

            // All enabled fuel cells of the building, ordered by CreateTime.
            var fuelCells = Core.GetFuelCells(buildingId, true);
            foreach (var fuelCell in fuelCells)
            {
                // One query per fuel cell, records ascending by time.
                var fuelCellRecords = Core.GetFuelCellRecords(fromTime, toTime, fuelCell.FuelCellId);
                // Fuel cells without records are skipped.
                if (fuelCellRecords.Any())
                {
                    // Electrical output from the KilowattHour column; FuelCellTotalCalories reads
                    // the Kilocalorie column of the same records.
                    double variationTemp = fuelCellRecords.Differnce(d => d.KilowattHour);
                    // Running sum across fuel cells.
                    variation = variation.GetValueOrDefault() + variationTemp;
                }
            }

            // Summed electrical generation, or null.
            return variation;
        }
        #endregion
        #endregion

        #region public double? FuelCellTotalCalories(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? FuelCellTotalCalories(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window for fuel-cell heat.
            return FuelCellTotalCalories(buildingId, time, time.AddHours(1));
        }

        #region public double? FuelCellTotalCalories(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? FuelCellTotalCalories(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of fuel-cell heat.
            return FuelCellTotalCalories(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? FuelCellTotalCalories(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? FuelCellTotalCalories(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of fuel-cell heat.
            return FuelCellTotalCalories(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? FuelCellTotalCalories(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 발전량을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 연료전지에 의한 발전량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? FuelCellTotalCalories(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of fuel-cell heat.
            return FuelCellTotalCalories(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? FuelCellTotalCalories(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 연료전지에 의한 발전량 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? FuelCellTotalCalories(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // null unless an enabled fuel cell has records in range.
            double? variation = null;

            // Same fuel-cell selection as FuelCellTotalGeneration, so both results describe the
            // same set of units.
            var fuelCells = Core.GetFuelCells(buildingId, true);
            foreach (var fuelCell in fuelCells)
            {
                // Per-unit query; the same records feed FuelCellTotalGeneration, only the selected
                // column differs.
                var fuelCellRecords = Core.GetFuelCellRecords(fromTime, toTime, fuelCell.FuelCellId);
                // Units without records contribute nothing.
                if (fuelCellRecords.Any())
                {
                    // Kilocalorie column of the fuel-cell records, unscaled.
                    var calorie = fuelCellRecords.Differnce(d => d.Kilocalorie);
                    // Added into the running total.
                    variation = variation.GetValueOrDefault() + calorie;
                }
            }

            // Summed heat, or null.
            return variation;
        }
        #endregion
        #endregion

        #region public double? FuelCellTotalConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 사용전력을 수집하기 위하여 지정된 시간동안의 
        /// 시간 데이터의 모든 연료전지에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? FuelCellTotalConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window for the gas meters counted as fuel-cell consumption.
            return FuelCellTotalConsumption(buildingId, time, time.AddHours(1));
        }

        #region public double? FuelCellTotalConsumption(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 사용전력을 수집하기 위하여 지정된 날짜동안의 시간 데이터의 
        /// 모든 연료전지에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? FuelCellTotalConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of fuel-cell gas use.
            return FuelCellTotalConsumption(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? FuelCellTotalConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 사용전력을 수집하기 위하여 지정된 달동안의 시간 데이터의 
        /// 모든 연료전지에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? FuelCellTotalConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of fuel-cell gas use.
            return FuelCellTotalConsumption(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? FuelCellTotalConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 연료전지에 의한 사용전력을 수집하기 위하여 지정된 년 데이터의 
        /// 모든 연료전지에 의한 사용전력을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? FuelCellTotalConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of fuel-cell gas use.
            return FuelCellTotalConsumption(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? FuelCellTotalConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 연료전지에 의한 사용전력을 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns>double?</returns>
        public static double? FuelCellTotalConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Starts null; stays null when no gas meter passes the filter below.
            double? gasConsumption = null;

            // All enabled gas meters of the building are loaded first, then filtered in memory to
            // those whose GasRatePlanTypeId equals 10; the selection depends on the rate plan
            // type, not on a fuel-cell link.
            var gasMeters = Core.GetGasMeters(buildingId).Where(w => w.GasRatePlanTypeId == 10).ToList();
            foreach (var gasMeter in gasMeters)
            {
                // Each meter's amount comes from the per-meter GasConsumption range overload, so
                // the MinValue/MaxValue guard and the unscaled CubicMeter reduction apply per
                // meter.
                gasConsumption = gasConsumption.GetValueOrDefault() + Core.GasConsumption(fromTime, toTime, gasMeter.GasMeterId).GetValueOrDefault();
            }

            // Result of summing those per-meter values.
            return gasConsumption;
        }
        #endregion
        #endregion

        #region public double? WaterConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 시간동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="meterId">수도계 고유번호, 데이터베이스의 WaterMeterId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? WaterConsumption(Guid meterId, DateTime time)
        {
            // meterId is a water meter id, not a building id; it is passed straight to
            // GetWaterMeter and GetWaterRecords.
            return WaterConsumption(meterId, time, time.AddHours(1));
        }

        #region public double? WaterConsumption(Guid, int, int, int)
        /// <summary>
        /// WaterMeter 값이 meterId와 일치하는 수도 사용량을 수집하기 위하여 지정된 날짜동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="meterId">기기 고유번호, 데이터베이스의 WaterMeterId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? WaterConsumption(Guid meterId, int year, int month, int day)
        {
            // Midnight of the date; an impossible date throws.
            var time = new DateTime(year, month, day);
            // One day for this water meter.
            return WaterConsumption(meterId, time, time.AddDays(1));
        }
        #endregion

        #region public double? WaterConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 달동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="meterId">수도계 고유번호, 데이터베이스의 WaterMeterId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? WaterConsumption(Guid meterId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for this water meter.
            return WaterConsumption(meterId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? WaterConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 년동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="meterId">수도계 고유번호, 데이터베이스의 WaterMeterId 컬럼값</param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static double? WaterConsumption(Guid meterId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for this water meter.
            return WaterConsumption(meterId, time, time.AddYears(1));
        }
        #endregion

        #region public double? WaterConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// WaterMeterId 값이 meterId와 일치하는 두 시간대의 유량계 값으로 수도 사용량을 계산하여 반환하는 함수
        ///
        /// </summary>
        /// <param name="meterId">수도계 고유번호</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns></returns>
        public static double? WaterConsumption(Guid meterId, DateTime fromTime, DateTime toTime)
        {
            // null when the meter is unknown or disabled, or when it has no records in range;
            // there is no MinValue/MaxValue guard here.
            double? totalFlow = null;
            // GetWaterMeter uses enabled = true, so a disabled meter gives null and therefore a
            // null result.
            var waterMeter = Core.GetWaterMeter(meterId);
            // Records are loaded regardless of whether the meter row was found.
            var waterRecords = Core.GetWaterRecords(fromTime, toTime, meterId);
            // Both the meter row and at least one record are required.
            if (waterMeter != null && waterRecords.Any())
            {
                // TotalFlow column reduced by Differnce and assigned directly, with no ratio and
                // no summing, since only one meter is involved.
                totalFlow = waterRecords.Differnce(d => d.TotalFlow);
            }

            // The meter's flow value, or null.
            return totalFlow;
        }
        #endregion
        #endregion

        #region public double? WaterTotalConsumption(Guid, DateTime)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을을 수집하기 위하여 지정된 시간동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="time">시간</param>
        /// <returns></returns>
        public static double? WaterTotalConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over the building's root water meters.
            return WaterTotalConsumption(buildingId, time, time.AddHours(1));
        }

        #region public double? WaterTotalConsumption(Guid, int, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 날짜동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? WaterTotalConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day for the building's root water meters.
            return WaterTotalConsumption(buildingId, time, time.AddDays(1));
        }
        #endregion

        #region public double? WaterTotalConsumption(Guid, int, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 달동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? WaterTotalConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for the root water meters.
            return WaterTotalConsumption(buildingId, time, time.AddMonths(1));
        }
        #endregion

        #region public double? WaterTotalConsumption(Guid, int)
        /// <summary>
        /// BuildingId 값이 buildingId와 일치하는 수도 사용량을 수집하기 위하여 지정된 년동안의 수도계 시간 데이터의 
        /// 모든 수도 사용량을 수집하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static double? WaterTotalConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for the root water meters.
            return WaterTotalConsumption(buildingId, time, time.AddYears(1));
        }
        #endregion

        #region public double? WaterTotalConsumption(Guid, DateTime, DateTime)
        /// <summary>
        /// Guid 구조체를 기준으로 입력받은 두 날짜간의 수도 사용량의 합계를 계산하는 함수
        ///
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <returns></returns>
        public static double? WaterTotalConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // null unless a root water meter has records in range.
            double? usageVolume = null;

            // Only enabled water meters without a ParentId; meters listed by GetDownWaterMeters
            // are not added.
            var waterMeters = Core.GetTopWaterMeters(buildingId);
            foreach (var waterMeter in waterMeters)
            {
                // One query per root meter, ascending by RecordTime.
                var waterRecords = Core.GetWaterRecords(fromTime, toTime, waterMeter.WaterMeterId);
                // Meters without records are skipped.
                if (waterRecords.Any())
                {
                    // TotalFlow column, unscaled.
                    double usageVolumeTemp = waterRecords.Differnce(d => d.TotalFlow);
                    // Running sum across root meters.
                    usageVolume = usageVolume.GetValueOrDefault() + usageVolumeTemp;
                }
            }

            // Building water total, or null.
            return usageVolume;
        }
        #endregion
        #endregion

        #region public double? Calories(DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간의 열량을 계산하는 함수
        /// </summary>
        /// <param name="time">시간</param>
        /// <param name="calorimeterId">열량계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? Calories(DateTime time, Guid calorimeterId)
        {
            // Single calorimeter, inclusive one-hour window.
            return Calories(time, time.AddHours(1), calorimeterId);
        }

        #region public double? Calories(int, int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 날짜의 열량 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="calorimeterId">열량계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? Calories(int year, int month, int day, Guid calorimeterId)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day for this calorimeter.
            return Calories(time, time.AddDays(1), calorimeterId);
        }
        #endregion

        #region public double? Calories(int, int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 달의 열량 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="calorimeterId">열량계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? Calories(int year, int month, Guid calorimeterId)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for this calorimeter.
            return Calories(time, time.AddMonths(1), calorimeterId);
        }
        #endregion

        #region public double? Calories(int, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 년의 열량 계산하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="calorimeterId">열량계 고유번호 GUID값</param>
        /// <returns></returns>
        public static double? Calories(int year, Guid calorimeterId)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for this calorimeter.
            return Calories(time, time.AddYears(1), calorimeterId);
        }
        #endregion

        #region public double? Calories(DateTime, DateTime, Guid)
        /// <summary>
        /// Guid 구조체를 기준으로 특정 시간대의 열량을 계산하는 함수
        /// </summary>
        /// <param name="fromTime">시작시간</param>
        /// <param name="toTime">종료시간</param>
        /// <param name="calorimeterId">열량계 고유번호 Guid 구조체</param>
        /// <returns>Guid 구조체가 같은 값의 fromTime과 toTime 날짜 사이의 열량계산하여 반환
        /// ex> 입력한 날짜 : 2020/05/01 00:30:10.734 ~ 2020/05/07 16:10:50.334일 경우, 
        /// 시간 데이터 중 2020/05/01 01:00:00.000 ~ 2020/05/07 16:00:00.000까지의 데이터의 
        /// 열량을 계산한 합계 반환</returns>
        public static double? Calories(DateTime fromTime, DateTime toTime, Guid calorimeterId)
        {
            // null on a MinValue/MaxValue bound, an unknown or disabled calorimeter, or no
            // records.
            double? variationKiloCalorie = null;
            // MinValue or MaxValue on either bound skips both queries.
            if (fromTime != DateTime.MinValue && fromTime != DateTime.MaxValue && toTime != DateTime.MinValue && toTime != DateTime.MaxValue)
            {
                // GetCalorimeter defaults to enabled = true, so a disabled calorimeter gives null;
                // the row is only tested for existence here.
                var calorimeter = Core.GetCalorimeter(calorimeterId);
                // Records for this calorimeter, ordered ascending, both ends inclusive.
                var energyRecords = Core.GetCalorieRecords(fromTime, toTime, calorimeterId);
                // Both the row and at least one record are needed for a value.
                if (calorimeter != null && energyRecords.Any())
                {
                    // Kilocalorie column, unscaled.
                    double calorieHour = energyRecords.Differnce(d => d.Kilocalorie);
                    // The local is still null, so this is effectively a direct assignment.
                    variationKiloCalorie = variationKiloCalorie.GetValueOrDefault() + calorieHour;
                }
            }

            // The calorimeter's heat value, or null.
            return variationKiloCalorie;
        }
        #endregion
        #endregion

        #region DistrictHeatingConsumption
        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역난방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="time">기준 시간</param>
        /// <returns></returns>
        public static double? DistrictHeatingConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over the building's district-heating calorimeters.
            return DistrictHeatingConsumption(buildingId, time, time.AddHours(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역난방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? DistrictHeatingConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of district heating.
            return DistrictHeatingConsumption(buildingId, time, time.AddDays(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역난방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? DistrictHeatingConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of district heating.
            return DistrictHeatingConsumption(buildingId, time, time.AddMonths(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역난방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? DistrictHeatingConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of district heating.
            return DistrictHeatingConsumption(buildingId, time, time.AddYears(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역난방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static double? DistrictHeatingConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Stays null when no qualifying calorimeter has records.
            double? consumption = null;

            // Enabled calorimeters with DistrictHeatingUse true and a DistrictHeatingRatePlanId of
            // Dedicated or Public from RatePlanDistrictHeating.
            var calorimeters = Core.GetCalorimetersForDistrictHeating(buildingId);
            foreach (var calorimeter in calorimeters)
            {
                // Per-calorimeter query, records ascending by time.
                var calorieRecords = Core.GetCalorieRecords(fromTime, toTime, calorimeter.CalorimeterId);
                // Calorimeters without records are skipped.
                if (calorieRecords.Any())
                {
                    // Kilocalorie reduction stored as double? so it can be added to the nullable
                    // total.
                    double? calorie = calorieRecords.Differnce(d => d.Kilocalorie);
                    // Running sum across calorimeters.
                    consumption = consumption.GetValueOrDefault() + calorie;
                }
            }

            // Summed district heating, or null.
            return consumption;
        }
        #endregion

        #region DistrictCoolingConsumption
        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역냉방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="time">기준 시간</param>
        /// <returns></returns>
        public static double? DistrictCoolingConsumption(Guid buildingId, DateTime time)
        {
            // Inclusive one-hour window over the building's district-cooling calorimeters.
            return DistrictCoolingConsumption(buildingId, time, time.AddHours(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역냉방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <returns></returns>
        public static double? DistrictCoolingConsumption(Guid buildingId, int year, int month, int day)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day of district cooling.
            return DistrictCoolingConsumption(buildingId, time, time.AddDays(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역냉방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? DistrictCoolingConsumption(Guid buildingId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month of district cooling.
            return DistrictCoolingConsumption(buildingId, time, time.AddMonths(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역냉방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static double? DistrictCoolingConsumption(Guid buildingId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year of district cooling.
            return DistrictCoolingConsumption(buildingId, time, time.AddYears(1));
        }

        /// <summary>
        /// 빌딩의 모든 열량계를 이용한 지역냉방 사용량을 계산하는 함수
        /// </summary>
        /// <param name="buildingId">BuildingId</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static double? DistrictCoolingConsumption(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Stays null when no selected calorimeter yields a value.
            double? consumption = null;

            // Enabled calorimeters with DistrictHeatingUse true whose DistrictHeatingRatePlanId
            // equals the Dedicated or Public value of RatePlanDistrictCooling.
            var calorimeters = Core.GetCalorimetersForDistrictCooling(buildingId);
            foreach (var calorimeter in calorimeters)
            {
                // Delegates each calorimeter to DistrictHeatingOrCoolingConsumption, which returns
                // null when the calorimeter has no records.
                var calorieConsumption = DistrictHeatingOrCoolingConsumption(fromTime, toTime, calorimeter.CalorimeterId);
                // Only calorimeters with a value are added, so a calorimeter without records
                // leaves the running total as it was.
                if (calorieConsumption.HasValue)
                {
                    // GetValueOrDefault supplies 0 for the first contribution.
                    consumption = consumption.GetValueOrDefault() + calorieConsumption;
                }
            }

            // Summed district cooling, or null.
            return consumption;
        }
        #endregion

        #region DistrictHeatingOrCoolingConsumption
        /// <summary>
        /// 기준 시간 1시간동안의 열량계를 이용한 지역난방 사용량을 계산하여 반환하는 함수
        /// </summary>
        /// <param name="time"></param>
        /// <param name="calorimeterId"></param>
        /// <returns></returns>
        public static double? DistrictHeatingOrCoolingConsumption(DateTime time, Guid calorimeterId)
        {
            // Inclusive one-hour window for one calorimeter.
            return DistrictHeatingOrCoolingConsumption(time, time.AddHours(1), calorimeterId);
        }

        /// <summary>
        /// 해당 날짜의 열량계를 이용한 지역난방 사용량을 계산하여 반환하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="calorimeterId">CalorimeterId</param>
        /// <returns></returns>
        public static double? DistrictHeatingOrCoolingConsumption(int year, int month, int day, Guid calorimeterId)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day for this calorimeter.
            return DistrictHeatingOrCoolingConsumption(time, time.AddDays(1), calorimeterId);
        }

        /// <summary>
        /// 해당 월의 열량계를 이용한 지역난방 사용량을 계산하여 반환하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="calorimeterId">CalorimeterId</param>
        /// <returns></returns>
        public static double? DistrictHeatingOrCoolingConsumption(int year, int month, Guid calorimeterId)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month for this calorimeter.
            return DistrictHeatingOrCoolingConsumption(time, time.AddMonths(1), calorimeterId);
        }

        /// <summary>
        /// 해당 연도에 열량계를 이용한 지역난방 사용량을 계산하여 반환하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="calorimeterId">CalorimeterId</param>
        /// <returns></returns>
        public static double? DistrictHeatingOrCoolingConsumption(int year, Guid calorimeterId)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year for this calorimeter.
            return DistrictHeatingOrCoolingConsumption(time, time.AddYears(1), calorimeterId);
        }

        /// <summary>
        /// 시작 시간과 종료 시간 사이의 열량계 지역난방 사용량을 계산하여 반환하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시점</param>
        /// <param name="toTime">종료 시점</param>
        /// <param name="calorimeterId">CalorimeterId</param>
        /// <returns></returns>
        public static double? DistrictHeatingOrCoolingConsumption(DateTime fromTime, DateTime toTime, Guid calorimeterId)
        {
            // null when the calorimeter has no records in range; unlike Calories, no calorimeter
            // row is loaded and no MinValue/MaxValue guard applies.
            double? consumption = null;

            // GetCalorieRecords still excludes calorimeters whose Enabled flag is false, so a
            // disabled one ends with null as well.
            var calorieRecords = Core.GetCalorieRecords(fromTime, toTime, calorimeterId);
            // Any record at all makes the result non-null.
            if (calorieRecords.Any())
            {
                // Kilocalorie reduction assigned directly, with no scaling.
                consumption = calorieRecords.Differnce(d => d.Kilocalorie);
            }

            // Heat value for the calorimeter, or null.
            return consumption;
        }
        #endregion

        #region public IndoorUnitValue IndoorUnitStatus(Guid, DateTime)
        /// <summary>
        /// 실내기 상태를 제공하는 함수
        /// </summary>
        /// <param name="unitId">IndoorUnitId</param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static IndoorUnitValue IndoorUnitStatus(Guid unitId, DateTime time)
        {
            // The end is one second before the next hour because GetIndoorUnitRecords keeps
            // RecordTime <= toTime; time 10:00 gives toTime 10:59:59, so a record at exactly 11:00
            // belongs only to the next hour's averages and state.
            return Core.IndoorUnitStatus(unitId, time, time.AddHours(1).AddSeconds(-1));
        }

        #region public IndoorUnitValue IndoorUnitStatus(Guid, int, int, int)
        /// <summary>
        /// 실내기 상태를 제공하는 함수
        /// </summary>
        /// <param name="unitId">IndoorUnitId</param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static IndoorUnitValue IndoorUnitStatus(Guid unitId, int year, int month, int day)
        {
            // Midnight of the date; an impossible date throws.
            var time = new DateTime(year, month, day);
            // 2021-03-05 gives 2021-03-05 00:00:00 to 23:59:59, keeping the next midnight's record
            // out.
            return Core.IndoorUnitStatus(unitId, time, time.AddDays(1).AddSeconds(-1));
        }
        #endregion

        #region public IndoorUnitValue IndoorUnitStatus(Guid, int, int)
        /// <summary>
        /// 실내기 상태를 제공하는 함수
        /// </summary>
        /// <param name="unitId">IndoorUnitId</param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static IndoorUnitValue IndoorUnitStatus(Guid unitId, int year, int month)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Ends one second before the next month's first day, e.g. March 2021 ends at
            // 2021-03-31 23:59:59.
            return Core.IndoorUnitStatus(unitId, time, time.AddMonths(1).AddSeconds(-1));
        }
        #endregion

        #region public IndoorUnitValue IndoorUnitStatus(Guid, int)
        /// <summary>
        /// 실내기 상태를 제공하는 함수
        /// </summary>
        /// <param name="unitId">IndoorUnitId</param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static IndoorUnitValue IndoorUnitStatus(Guid unitId, int year)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Ends at 23:59:59 on December 31 of the same year.
            return Core.IndoorUnitStatus(unitId, time, time.AddYears(1).AddSeconds(-1));
        }
        #endregion

        #region public IndoorUnitValue IndoorUnitStatus(Guid, DateTime, DateTime)
        /// <summary>
        /// 입력한 시간 사이의 실내기 상태를 반환하는 함수
        /// </summary>
        /// <param name="unitId">IndoorUnitId</param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <returns></returns>
        public static IndoorUnitValue IndoorUnitStatus(Guid unitId, DateTime fromTime, DateTime toTime)
        {
            // null when the unit has no records in range, or when the unit is disabled, since
            // GetIndoorUnitRecords filters on Enabled.
            IndoorUnitValue value = null;

            // Records come back ascending by RecordTime, which the LastOrDefault below relies on.
            var records = Core.GetIndoorUnitRecords(fromTime, toTime, unitId);
            // The Average calls need at least one record, so the value is only built inside this
            // branch.
            if (records.Any())
            {
                // Because GetIndoorUnitRecords orders by RecordTime ascending, LastOrDefault
                // yields the newest record in the window.
                var record = records.LastOrDefault();    // 제일 마지막 레코드만 사용(상태값이 변경되었을 수 있으므로 
                // Temperatures are averaged over all records while WindControl, OperationMode and
                // Running come from the newest record only; the (int?) cast truncates the
                // desired-temperature average, so set points 23 and 24 average to 23.5 and become
                // 23.
                value = new IndoorUnitValue()
                {
                    IndoorUnitId = unitId,
                    Temperature = records.Average(a => a.Temperature),
                    DesiredTemperature = (int?)records.Average(a => a.DesiredTemperature),
                    WindControl = record.WindControl,
                    OperationMode = record.OperationMode,
                    Running = record.Running
                };
                return value;
            }

            // Reached only when there were no records, so this returns null.
            return value;
        }
        #endregion
        #endregion

        #region public double? EquipmentUptime(DateTime, Guid)
        /// <summary>
        /// 설비가동률 반환 하는 함수
        /// </summary>
        /// <param name="time">시간</param>
        /// <param name="equipmentId">설비 고유번호(GUID)</param>
        /// <returns></returns>
        public static double? EquipmentUptime(DateTime time, Guid equipmentId)
        {
            // GetEquipmentRecords keeps RecordTime < toTime, so the plain hour end is passed and a
            // record at exactly the next hour is left out.
            return EquipmentUptime(time, time.AddHours(1), equipmentId);
        }

        #region public double? EquipmentUptime(int, int, int, Guid)
        /// <summary>
        /// 설비가동률 반환 하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="day">일</param>
        /// <param name="equipmentId">설비 고유번호(GUID)</param>
        /// <returns></returns>
        public static double? EquipmentUptime(int year, int month, int day, Guid equipmentId)
        {
            // Midnight of the date.
            var time = new DateTime(year, month, day);
            // One day: 24 hours, so the expected count below is 96.
            return EquipmentUptime(time, time.AddDays(1), equipmentId);
        }
        #endregion

        #region public double? EquipmentUptime(int, int, Guid)
        /// <summary>
        /// 설비가동률 반환 하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <param name="equipmentId">설비 고유번호(GUID)</param>
        /// <returns></returns>
        public static double? EquipmentUptime(int year, int month, Guid equipmentId)
        {
            // First day of the month.
            var time = new DateTime(year, month, 1);
            // Whole month; a 30-day month is 720 hours and 2880 expected records.
            return EquipmentUptime(time, time.AddMonths(1), equipmentId);
        }
        #endregion

        #region public double? EquipmentUptime(int, Guid)
        /// <summary>
        /// 설비가동률 반환 하는 함수
        /// </summary>
        /// <param name="year">년</param>
        /// <param name="equipmentId">설비 고유번호(GUID)</param>
        /// <returns></returns>
        public static double? EquipmentUptime(int year, Guid equipmentId)
        {
            // January 1 of the year.
            var time = new DateTime(year, 1, 1);
            // Whole year; 365 days give 35040 expected records.
            return EquipmentUptime(time, time.AddYears(1), equipmentId);
        }
        #endregion

        #region public double? EquipmentUptime(DateTime, DateTime, Guid)
        /// <summary>
        /// 설비가동률 반환 하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <param name="equipmentId">설비 고유번호(GUID)</param>
        /// <returns></returns>
        public static double? EquipmentUptime(DateTime fromTime, DateTime toTime, Guid equipmentId)
        {
            // null when the equipment is unknown or disabled, or has no records in the window.
            double? uptime = null;
            // GetEquipment uses enabled = true, so disabled equipment yields null.
            var equipment = Core.GetEquipment(equipmentId);
            // Records with fromTime <= RecordTime < toTime, ordered ascending.
            var equipmentRecords = Core.GetEquipmentRecords(fromTime, toTime, equipmentId);
            // Both the equipment row and at least one record are required; with them the range
            // also has positive length, so the divisor below is not zero for the period overloads.
            if (equipment != null && equipmentRecords.Any())
            {
                // Expected number of records is four per hour of the window; one day gives 24 × 4
                // = 96.
                double recordHour = (toTime.Subtract(fromTime).TotalHours) * 4;
                // Counts records whose Runnig flag is true; every such record counts once whatever
                // its timestamp spacing.
                int runningHour = equipmentRecords.Where(w => w.Runnig).Count();
                // Percentage of the expected records that show running: 48 running records in a
                // one-day window give 48 / 96 × 100 = 50.
                uptime = ((double)runningHour / recordHour) * 100;
            }
            // Uptime percentage, or null.
            return uptime;
        }
        #endregion
        #endregion

        #region public RenewableEnergyAvailability GetRenewableEnergyAvailability(Guid?)
        /// <summary>
        /// 빌딩의 신재생에너지(지열냉난방/연료전지) 사용조건을 판단하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼</param>
        /// <returns>해당 신재생에너지원을 모두 사용하지 않으면 RenewableEnergy.NoAnyEnergy, 지열냉난방만 사용하면 RenewableEnergy.GeothermalHeatingAndCooling,
        /// 연료전지만 사용하면 RenewableEnergy.FuelCell, 지열냉난방과 연료전지를 모두 사용하면 RenewableEnergy.AvailableAll를 
        /// RenewableEnergy Enum 형태로 반환</returns>
        public static RenewableEnergyAvailability GetRenewableEnergyAvailability(Guid? buildingId = null)
        {
            // Both flags start false, so a database with no matching rows reports neither source
            // as available.
            bool hasGeothermal = false;
            bool hasFuelCell = false;

            // Context is created per call and disposed before the result object is built, which
            // needs only the two booleans.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // A building id narrows the check to that building; without one the check spans
                // all enabled buildings.
                if (buildingId.HasValue)
                {
                    // Only the device's own Enabled flag is tested; the building's Enabled flag is
                    // not, so an enabled geothermal unit under a disabled building still counts.
                    hasGeothermal = context.Geothermal.Any(w => w.BuildingId == buildingId.Value && w.Enabled);
                    // Same rule for fuel cells of the given building.
                    hasFuelCell = context.FuelCell.Any(w => w.BuildingId == buildingId.Value && w.Enabled);
                }
                else
                {
                    // Without a building id, a device counts only if both it and its building are
                    // enabled, so devices under disabled buildings are ignored.
                    hasGeothermal = context.Geothermal.Any(w => w.Enabled && w.Building.Enabled);
                    // Same two-level Enabled rule for fuel cells.
                    hasFuelCell = context.FuelCell.Any(w => w.Enabled && w.Building.Enabled);

                }
            }

            // The two flags go to RenewableEnergyAvailability, geothermal first and fuel cell
            // second.
            return new RenewableEnergyAvailability(hasGeothermal, hasFuelCell);
        }
        #endregion

        #region public Building GetBuilding(Guid, bool)
        /// <summary>
        /// 빌딩 정보를 제공하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static Building GetBuilding(Guid buildingId, bool enabled = true)
        {
            // Context per call; SingleOrDefault runs the query inside the using block so the
            // entity is loaded before disposal.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // enabled is matched by equality, so enabled = false returns the building only if
                // it is disabled; SingleOrDefault gives null when nothing matches and throws
                // InvalidOperationException if more than one row does.
                return context.Building.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.Enabled == enabled)
                                       .SingleOrDefault();
            }
        }
        #endregion

        #region public List<Building> GetBuildings(bool)
        /// <summary>
        /// 등록된 빌딩 목록을 반환하는 함수
        /// </summary>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Building> GetBuildings(bool enabled = true)
        {
            // The context is disposed on every path, including the early return from inside the
            // using block.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Validation runs before any Building query; its result decides whether the table
                // is queried at all.
                var state = context.Validation();

                // Only the DatabaseState.Exist result lets the query run.
                if (state == DatabaseState.Exist)
                {
                    // Buildings whose Enabled equals the argument, oldest CreateTime first;
                    // enabled = false lists only disabled buildings.
                    return context.Building.Where(w => w.Enabled == enabled)
                                            .OrderBy(o => o.CreateTime)
                                            .ToList();
                }
            }

            // Any other state gives null rather than an empty list, so callers must test for null
            // before iterating.
            return null;
        }
        #endregion

        #region public Energy? GetEnergySource(string)
        /// <summary>
        /// 에너지 원 이름으로 데이터베이스를 조회하여 등록된 에너지 원을 반환하는 함수
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Energy? GetEnergySource(string name)
        {
            // The name is compared exactly, as the database collation compares it.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // SingleOrDefault gives null for an unknown name and throws if two sources share
                // the name.
                var energySource = context.EnergySource.Where(w => w.EnergySourceName == name)
                                                       .SingleOrDefault();
                // Only a found row produces an Energy value.
                if (energySource != null)
                {
                    // EnergySourceId is cast straight to the Energy enum, so the enum values must
                    // match the stored ids; an id without an enum member still casts.
                    return (Energy)energySource.EnergySourceId;
                }
            }

            // Unknown name gives null, which callers can tell apart from every Energy member.
            return null;
        }
        #endregion

        #region public string GetEnergySourceName(Energy)
        /// <summary>
        /// 지정한 에너지원의 이름을 반환하는 함수
        /// </summary>
        /// <param name="source">반환을 원하는 에너지원</param>
        /// <returns></returns>
        public static string GetEnergySourceName(Energy source)
        {
            // Context per call, disposed after the name is read.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // The enum is compared through its integer value against EnergySourceId.
                var result = context.EnergySource.Where(w => w.EnergySourceId == (int)source)
                                                 .SingleOrDefault();

                // The ?. operator makes an unregistered source return null instead of throwing.
                return result?.EnergySourceName;
            }
        }
        #endregion

        #region public EnergyUse? GetEnergyPurpose(string)
        /// <summary>
        /// 에너지 사용용도 이름으로 해당하는 에너지 사용용도를 반환하는 함수
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static EnergyUse? GetEnergyPurpose(string name)
        {
            // Names are matched against the Translation strings in this fixed order by exact
            // string equality; the first match wins, so two Translation entries with the same text
            // would resolve to the earlier purpose.
            if (name == Translation.Cooling) return EnergyUse.Cooling;
            else if (name == Translation.Heating) return EnergyUse.Heating;
            else if (name == Translation.HotWater) return EnergyUse.HotWaterSupply;
            else if (name == Translation.Ventilation) return EnergyUse.Ventilation;
            else if (name == Translation.Light) return EnergyUse.Lighting;
            else if (name == Translation.Outlet) return EnergyUse.ElectricHeat;
            else if (name == Translation.Transit) return EnergyUse.Transit;
            else if (name == Translation.Other) return EnergyUse.Other;
            else if (name == Translation.CoolingAndHeating) return EnergyUse.CoolingAndHeating;
            // An unmatched name gives EnergyUse.None rather than null, although the return type is
            // nullable.
            return EnergyUse.None;
        }
        #endregion

        #region public string GetEnergyPurposeName(EnergyUse)
        /// <summary>
        /// Inverse of GetEnergyPurpose: each purpose maps to the same Translation string the name
        /// lookup compares against, so a name produced here resolves back to the same purpose.
        /// </summary>
        public static string GetEnergyPurposeName(EnergyUse energyUse)
        {
            // Switch on the enum value; every purpose not listed, including None, falls to the
            // default branch.
            switch (energyUse)
            {
                case EnergyUse.Cooling:
                    return Translation.Cooling;
                case EnergyUse.Heating:
                    return Translation.Heating;
                case EnergyUse.HotWaterSupply:
                    return Translation.HotWater;
                case EnergyUse.Ventilation:
                    return Translation.Ventilation;
                case EnergyUse.Lighting:
                    return Translation.Light;
                case EnergyUse.ElectricHeat:
                    return Translation.Outlet;
                case EnergyUse.Transit:
                    return Translation.Transit;
                case EnergyUse.Other:
                    return Translation.Other;
                case EnergyUse.CoolingAndHeating:
                    return Translation.CoolingAndHeating;
                // Unlisted values, including None and any unnamed integer cast to EnergyUse,
                // return Translation.None.
                default:
                    return Translation.None;
            }
        }
        #endregion

        #region public PowerMeter GetPowerMeter(Guid, bool)
        /// <summary>
        /// 전력량계 정보를 반환하는 함수
        /// </summary>
        /// <param name="powerMeterId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static PowerMeter GetPowerMeter(Guid powerMeterId, bool enabled = true)
        {
            // Context per call; the entity is loaded inside the using block.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Enabled is matched by equality, so the default finds only enabled meters and
                // enabled = false finds only disabled ones; null when no row matches.
                return context.PowerMeter.Where(w => w.PowerMeterId == powerMeterId)
                                         .Where(w => w.Enabled == enabled)
                                         .SingleOrDefault();
            }
        }
        #endregion

        #region public List<PowerMeter> GetPowerMeters(Guid, bool)
        /// <summary>
        /// 빌딩의 전력계 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<PowerMeter> GetPowerMeters(Guid buildingId, bool enabled = true)
        {
            // Context per call, list materialized before disposal.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // All meters of the building whose Enabled equals the argument, at every level of
                // the ParentId tree, oldest CreateTime first.
                return context.PowerMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.Enabled == enabled)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }

        /// <summary>
        /// Narrows GetPowerMeters to meters whose EnergyPurposeId equals the enum's integer value;
        /// Enabled is again matched by equality with the argument.
        /// </summary>
        public static List<PowerMeter> GetPowerMeters(Guid buildingId, EnergyUse energyUse, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Ordered by CreateTime so repeated calls list meters in the same order.
                return context.PowerMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.EnergyPurposeId == (int)energyUse)
                                         .Where(w => w.Enabled == enabled)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<PowerMeter> GetTopPowerMeters(Guid)
        /// <summary>
        /// 가장 상위에 위치한(종속된 전력계가 없는) 전력계 목록을 제공하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<PowerMeter>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<PowerMeter> GetTopPowerMeters(Guid buildingId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Enabled is fixed to true here; only meters with ParentId null qualify. An empty
                // list, not null, is returned when none match.
                return context.PowerMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.ParentId == null)
                                         .Where(w => w.Enabled == true)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<PowerMeter> GetDownPowerMeters(Guid, Guid)
        /// <summary>
        /// public List<PowerMeter> GetDownPowerMeters(Guid buildingId, Guid topPowerMeterId)
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="topPowerMeterId">상위 전력계 고유번호</param>
        /// <returns>상위 전력계를 부모로 갖는 하위 전력계 목록을 List<PowerMeter>으로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<PowerMeter> GetDownPowerMeters(Guid buildingId, Guid topPowerMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Only direct children of topPowerMeterId are listed, one level down;
                // grandchildren need another call with a child's id. The result is an empty list
                // when none match.
                return context.PowerMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.ParentId == topPowerMeterId)
                                         .Where(w => w.Enabled == true)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public GasMeter GetGasMeter(Guid, bool)
        /// <summary>
        /// 가스계 정보를 반환하는 함수
        /// </summary>
        /// <param name="gasMeterId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static GasMeter GetGasMeter(Guid gasMeterId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when no row matches, and an exception if the id
                // matched more than one row.
                return context.GasMeter.Where(w => w.GasMeterId == gasMeterId)
                                       .Where(w => w.Enabled == enabled)
                                       .SingleOrDefault();
            }
        }
        #endregion

        #region public List<GasMeter> GetGasMeters(Guid, EnergyUse, bool)
        /// <summary>
        /// 빌딩의 에너지 사용용도별 가스계 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="energyUse"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<GasMeter> GetGasMeters(Guid buildingId, EnergyUse energyUse, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Gas meters of the building whose EnergyPurposeId equals (int)energyUse and whose
                // Enabled equals the argument, at any tree level.
                return context.GasMeter.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.EnergyPurposeId == (int)energyUse)
                                       .Where(w => w.Enabled == enabled)
                                       .OrderBy(o => o.CreateTime)
                                       .ToList();
            }
        }
        #endregion

        #region public List<GasMeter> GetGasMeters(Guid, bool)
        /// <summary>
        /// 빌딩의 가스계 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<GasMeter> GetGasMeters(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Every gas meter of the building with the requested Enabled value, oldest first.
                return context.GasMeter.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.Enabled == enabled)
                                       .OrderBy(o => o.CreateTime)
                                       .ToList();
            }
        }
        #endregion

        #region public List<GasMeter> GetTopGasMeters(Guid)
        /// <summary>
        /// 가장 상위에 위치한(종속된 가스계가 없는) 가스계 목록을 제공하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<GasMeter>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<GasMeter> GetTopGasMeters(Guid buildingId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Enabled fixed to true and ParentId null; an empty list when none match.
                return context.GasMeter.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.ParentId == null)
                                       .Where(w => w.Enabled == true)
                                       .OrderBy(o => o.CreateTime)
                                       .ToList();
            }
        }
        #endregion

        #region public List<GasMeter> GetDownGasMeters(Guid, Guid)
        /// <summary>
        /// "종속된 가스계 목록"을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="topGasMeterId">상위 gasMeter 고유번호</param>
        /// <returns></returns>
        public static List<GasMeter> GetDownGasMeters(Guid buildingId, Guid topGasMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Direct children of topGasMeterId only, enabled, oldest first.
                return context.GasMeter.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.ParentId == topGasMeterId)
                                       .Where(w => w.Enabled == true)
                                       .OrderBy(o => o.CreateTime)
                                       .ToList();
            }
        }
        #endregion

        #region public MeterType GetMeterType(Guid)
        /// <summary>
        /// Guid에 해당하는 전력량계 종류를 판단하여 반환하는 함수
        /// </summary>
        /// <param name="meterId">Power </param>
        /// <returns></returns>
        public static MeterType GetMeterType(Guid meterId)
        {
            // All four lookups always run, each with its own context and each requiring Enabled
            // true, so one call costs four round trips.
            var powerMeter = Core.GetPowerMeter(meterId);
            var gasMeter = Core.GetGasMeter(meterId);
            var calorimeterMeter = Core.GetCalorimeter(meterId);
            var airQualityMeter = Core.GetAirQualityMeter(meterId);

            // The first non-null lookup decides in this order: power, gas, calorimeter, air
            // quality. An id matching none of them, whether a water meter, a solar unit, a
            // disabled meter or an unknown id, is reported as MeterType.WaterMeter.
            if (powerMeter != null)
                return MeterType.PowerMeter;
            else if (gasMeter != null)
                return MeterType.GasMeter;
            else if (calorimeterMeter != null)
                return MeterType.Calorimeter;
            else if (airQualityMeter != null)
                return MeterType.AirQualityMeter;
            else
                return MeterType.WaterMeter;
        }
        #endregion

        #region public List<PowerRecord> GetPowerRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 전력 사용량을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시간</param>
        /// <param name="toTime">"|</param>
        /// <returns></returns>
        public static List<PowerRecord> GetPowerRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call; the list is materialized before disposal.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // A Guid first means a building and a Guid last means a meter, so argument order
                // selects the overload; records of every enabled meter in the building are
                // returned, both ends inclusive, ascending by RecordTime.
                return context.PowerRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.PowerMeter.BuildingId == buildingId)
                                          .Where(w => w.PowerMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<PowerRecord> GetPowerRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 전력량계의 지정된 시간대의 모든 전력 사용량을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="powerMeterId">전력량계 고유번호, 데이터베이스의 PowerMeterId 컬럼값</param>
        /// <returns></returns>
        public static List<PowerRecord> GetPowerRecords(DateTime fromTime, DateTime toTime, Guid powerMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Records of one meter with fromTime <= RecordTime <= toTime; rows of a disabled
                // meter are excluded by the navigation filter.
                return context.PowerRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.PowerMeterId == powerMeterId)
                                          .Where(w => w.PowerMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<GasRecord> GetGasRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 가스 사용량을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static List<GasRecord> GetGasRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled gas meters in the building, both ends
                // inclusive, ascending.
                return context.GasRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.GasMeter.BuildingId == buildingId)
                                          .Where(w => w.GasMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<GasRecord> GetGasRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 가스계의 지정된 시간대의 모든 가스 사용량을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="gasMeterId">가스계 고유번호, 데이터베이스의 GasMeterId 컬럼값</param>
        /// <returns></returns>
        public static List<GasRecord> GetGasRecords(DateTime fromTime, DateTime toTime, Guid gasMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One gas meter's records, both ends inclusive; a disabled meter yields an empty
                // list.
                return context.GasRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.GasMeterId == gasMeterId)
                                          .Where(w => w.GasMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public Calorimeter GetCalorimeter(Guid, bool)
        /// <summary>
        /// 열량계 정보를 반환하는 함수
        /// </summary>
        /// <param name="calorimeterId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static Calorimeter GetCalorimeter(Guid calorimeterId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.Calorimeter.Where(w => w.CalorimeterId == calorimeterId)
                                          .Where(w => w.Enabled == enabled)
                                          .SingleOrDefault();
            }
        }
        #endregion

        #region public List<Calorimeter> GetCalorimeters(Guid, bool)
        /// <summary>
        /// 빌딩의 열량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Calorimeter> GetCalorimeters(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // All calorimeters of the building with the requested Enabled value, oldest first.
                return context.Calorimeter.Where(w => w.BuildingId == buildingId)
                                          .Where(w => w.Enabled == enabled)
                                          .OrderBy(o => o.CreateTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<Calorimeter> GetCalorimetersForDistrictHeating(Guid, bool)
        /// <summary>
        /// 지역난방 설정이 된 열량계 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Calorimeter> GetCalorimetersForDistrictHeating(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Three conditions at once: DistrictHeatingUse true, a rate plan id equal to
                // Dedicated or Public of RatePlanDistrictHeating, and Enabled equal to the
                // argument; a null DistrictHeatingRatePlanId matches neither value.
                return context.Calorimeter.Where(w => w.BuildingId == buildingId)
                                          .Where(w => w.DistrictHeatingUse == true)
                                          .Where(w => w.DistrictHeatingRatePlanId == (int)RatePlanDistrictHeating.Dedicated ||
                                                      w.DistrictHeatingRatePlanId == (int)RatePlanDistrictHeating.Public)
                                          .Where(w => w.Enabled == enabled)
                                          .OrderBy(o => o.CreateTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<Calorimeter> GetCalorimetersForDistrictCooling(Guid, bool)
        /// <summary>
        /// 지역냉방 설정이 된 열량계 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Calorimeter> GetCalorimetersForDistrictCooling(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Same DistrictHeatingUse and DistrictHeatingRatePlanId columns as the heating
                // query, but compared against the Dedicated and Public values of
                // RatePlanDistrictCooling.
                return context.Calorimeter.Where(w => w.BuildingId == buildingId)
                                          .Where(w => w.DistrictHeatingUse == true)
                                          .Where(w => w.DistrictHeatingRatePlanId == (int)RatePlanDistrictCooling.Dedicated ||
                                                      w.DistrictHeatingRatePlanId == (int)RatePlanDistrictCooling.Public)
                                          .Where(w => w.Enabled == enabled)
                                          .OrderBy(o => o.CreateTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<CalorieRecord> GetCalorieRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 열량 기록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static List<CalorieRecord> GetCalorieRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: all enabled calorimeters' records, both ends inclusive,
                // ascending.
                return context.CalorieRecord.Where(w => w.RecordTime >= fromTime)
                                            .Where(w => w.RecordTime <= toTime)
                                            .Where(w => w.Calorimeter.BuildingId == buildingId)
                                            .Where(w => w.Calorimeter.Enabled == true)
                                            .OrderBy(o => o.RecordTime)
                                            .ToList();
            }
        }
        #endregion

        #region public List<CalorieRecord> GetCalorieRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 열량계의 지정된 시간대의 모든 열량 기록을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="calorimeterId">열량계 고유번호, 데이터베이스의 CalorimeterId 컬럼값</param>
        /// <returns></returns>
        public static List<CalorieRecord> GetCalorieRecords(DateTime fromTime, DateTime toTime, Guid calorimeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One calorimeter's records, both ends inclusive; a disabled calorimeter yields an
                // empty list.
                return context.CalorieRecord.Where(w => w.RecordTime >= fromTime)
                                            .Where(w => w.RecordTime <= toTime)
                                            .Where(w => w.CalorimeterId == calorimeterId)
                                            .Where(w => w.Calorimeter.Enabled == true)
                                            .OrderBy(o => o.RecordTime)
                                            .ToList();
            }
        }
        #endregion

        #region public WaterMeter GetWaterMeter(Guid, bool)
        /// <summary>
        /// 수도계 정보를 반환하는 함수
        /// </summary>
        /// <param name="waterMeterId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static WaterMeter GetWaterMeter(Guid waterMeterId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.WaterMeter.Where(w => w.WaterMeterId == waterMeterId)
                                         .Where(w => w.Enabled == enabled)
                                         .SingleOrDefault();
            }
        }
        #endregion

        #region public List<WaterMeter> GetWaterMeters(Guid, bool)
        /// <summary>
        /// 빌딩의 수도계 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<WaterMeter> GetWaterMeters(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // All water meters of the building with the requested Enabled value, at every tree
                // level.
                return context.WaterMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.Enabled == enabled)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<WaterMeter> GetTopWaterMeters(Guid)
        /// <summary>
        /// 가장 상위에 위치한(종속된 수도계가 없는) 수도계 목록을 제공하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<WaterMeter>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<WaterMeter> GetTopWaterMeters(Guid buildingId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Enabled fixed to true and ParentId null; WaterTotalConsumption sums only these.
                return context.WaterMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.ParentId == null)
                                         .Where(w => w.Enabled == true)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<WaterMeter> GetDownWaterMeters(Guid, Guid)
        /// <summary>
        /// "종속된 수도계 목록"을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="topWaterMeterId">상위 수도계 고유번호</param>
        /// <returns></returns>
        public static List<WaterMeter> GetDownWaterMeters(Guid buildingId, Guid topWaterMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Direct children of topWaterMeterId only.
                return context.WaterMeter.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.ParentId == topWaterMeterId)
                                         .Where(w => w.Enabled == true)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<WaterRecord> GetWaterRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 수도 사용량을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static List<WaterRecord> GetWaterRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled water meters, both ends inclusive.
                return context.WaterRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.WaterMeter.BuildingId == buildingId)
                                          .Where(w => w.WaterMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<WaterRecord> GetWaterRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 수도계의 지정된 시간대의 모든 수도 사용량을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="waterMeterId">수도계 고유번호, 데이터베이스의 WaterMeterId 컬럼값</param>
        /// <returns></returns>
        public static List<WaterRecord> GetWaterRecords(DateTime fromTime, DateTime toTime, Guid waterMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One water meter's records, inclusive, ascending by RecordTime.
                return context.WaterRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.WaterMeterId == waterMeterId)
                                          .Where(w => w.WaterMeter.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public AirQualityMeter GetAirQualityMeter(Guid, bool)
        /// <summary>
        /// 측정기 정보를 반환하는 함수
        /// </summary>
        /// <param name="airQualityMeterId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static AirQualityMeter GetAirQualityMeter(Guid airQualityMeterId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.AirQualityMeter.Where(w => w.AirQualityMeterId == airQualityMeterId)
                                              .Where(w => w.Enabled == enabled)
                                              .SingleOrDefault();
            }
        }
        #endregion

        #region public List<AirQualityMeter> GetAirQualityMeters(Guid, bool)
        /// <summary>
        /// 빌딩의 측정기 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<AirQualityMeter> GetAirQualityMeters(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Air quality meters of the building with the requested Enabled value, oldest
                // first.
                return context.AirQualityMeter.Where(w => w.BuildingId == buildingId)
                                              .Where(w => w.Enabled == enabled)
                                              .OrderBy(o => o.CreateTime)
                                              .ToList();
            }
        }
        #endregion

        #region public List<AirQualityRecord> GetAirQualityRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 공기질 기록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns></returns>
        public static List<AirQualityRecord> GetAirQualityRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled air quality meters, both ends
                // inclusive.
                return context.AirQualityRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.AirQualityMeter.BuildingId == buildingId)
                                               .Where(w => w.AirQualityMeter.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public List<AirQualityRecord> GetAirQualityRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 측정기의 지정된 시간대의 모든 공기질 기록을 반환하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <param name="airQualityMeterId">공기질 측정기 고유번호, 데이터베이스의 AirQualityMeterId 컬럼값</param>
        /// <returns></returns>
        public static List<AirQualityRecord> GetAirQualityRecords(DateTime fromTime, DateTime toTime, Guid airQualityMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One meter's air quality records, inclusive, ascending.
                return context.AirQualityRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.AirQualityMeterId == airQualityMeterId)
                                               .Where(w => w.AirQualityMeter.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public Solar GetSolar(Guid, bool)
        /// <summary>
        /// 태양광 정보 반환하는 함수
        /// </summary>
        /// <param name="solarId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static Solar GetSolar(Guid solarId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.Solar.Where(w => w.SolarId == solarId)
                                    .Where(w => w.Enabled == enabled)
                                    .SingleOrDefault();
            }
        }
        #endregion

        #region public List<Solar> GetSolars(Guid, bool)
        /// <summary>
        /// 빌딩의 태양광 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Solar> GetSolars(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Solar units of the building with the requested Enabled value; there is no parent
                // filter for solar.
                return context.Solar.Where(w => w.BuildingId == buildingId)
                                    .Where(w => w.Enabled == enabled)
                                    .OrderBy(o => o.CreateTime)
                                    .ToList();
            }
        }
        #endregion

        #region public List<SolarRecord> GetSolarRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 태양광 사용량을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<SolarRecord>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<SolarRecord> GetSolarRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call; an empty list, not null, comes back when nothing matches.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled solar units, both ends inclusive.
                return context.SolarRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.Solar.BuildingId == buildingId)
                                          .Where(w => w.Solar.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public List<SolarRecord> GetSolarRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 태양광계의 지정된 시간대의 모든 태양광 사용량을 반환하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <param name="solarId">태양광계 고유번호, 데이터베이스의 solarId 컬럼값</param>
        /// <returns></returns>
        public static List<SolarRecord> GetSolarRecords(DateTime fromTime, DateTime toTime, Guid solarId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One solar unit's records, inclusive, ascending.
                return context.SolarRecord.Where(w => w.RecordTime >= fromTime)
                                          .Where(w => w.RecordTime <= toTime)
                                          .Where(w => w.SolarId == solarId)
                                          .Where(w => w.Solar.Enabled == true)
                                          .OrderBy(o => o.RecordTime)
                                          .ToList();
            }
        }
        #endregion

        #region public Geothermal GetGeothermal(Guid, bool)
        /// <summary>
        /// 지열냉난방 정보를 반환하는 함수
        /// </summary>
        /// <param name="geothermalId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static Geothermal GetGeothermal(Guid geothermalId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.Geothermal.Where(w => w.GeothermalId == geothermalId)
                                         .Where(w => w.Enabled == enabled)
                                         .SingleOrDefault();
            }
        }
        #endregion

        #region public List<Geothermal> GetGeothermals(Guid, bool)
        /// <summary>
        /// 빌딩의 지열냉난방 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<Geothermal> GetGeothermals(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Geothermal units of the building with the requested Enabled value, oldest first.
                return context.Geothermal.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.Enabled == enabled)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<GeothermalRecord> GetGeothermalRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 지열냉난방 기록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<GeothermalRecord>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<GeothermalRecord> GetGeothermalRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call; ToList yields an empty list when nothing matches.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled geothermal units, both ends inclusive.
                return context.GeothermalRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.Geothermal.BuildingId == buildingId)
                                               .Where(w => w.Geothermal.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public List<GeothermalRecord> GetGeothermalRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 지열냉난방의 지정된 시간대의 모든 지열냉난방 기록을 반환하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <param name="geothermalId">지열냉난방 고유번호, 데이터베이스의 geothermalId 컬럼값</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<GeothermalRecord>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<GeothermalRecord> GetGeothermalRecords(DateTime fromTime, DateTime toTime, Guid geothermalId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One geothermal unit's records, inclusive, ascending.
                return context.GeothermalRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.GeothermalId == geothermalId)
                                               .Where(w => w.Geothermal.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public FuelCell GetFuelCell(Guid, bool)
        /// <summary>
        /// 연료전지 정보 반환하는 함수
        /// </summary>
        /// <param name="fuelCellId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static FuelCell GetFuelCell(Guid fuelCellId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.FuelCell.Where(w => w.FuelCellId == fuelCellId)
                                       .Where(w => w.Enabled == enabled)
                                       .SingleOrDefault();
            }
        }
        #endregion

        #region public List<FuelCell> GetFuelCells(Guid, bool)
        /// <summary>
        /// 빌딩의 연료전지 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public static List<FuelCell> GetFuelCells(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Fuel cells of the building with the requested Enabled value, oldest first.
                return context.FuelCell.Where(w => w.BuildingId == buildingId)
                                       .Where(w => w.Enabled == enabled)
                                       .OrderBy(o => o.CreateTime)
                                       .ToList();
            }
        }
        #endregion

        #region public List<FuelCellRecord> GetFuelCellRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 모든 연료전지 사용량을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<FuelCellRecord>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<FuelCellRecord> GetFuelCellRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call; an empty list when nothing matches.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload: records of all enabled fuel cells, both ends inclusive.
                return context.FuelCellRecord.Where(w => w.RecordTime >= fromTime)
                                             .Where(w => w.RecordTime <= toTime)
                                             .Where(w => w.FuelCell.BuildingId == buildingId)
                                             .Where(w => w.FuelCell.Enabled == true)
                                             .OrderBy(o => o.RecordTime)
                                             .ToList();
            }
        }
        #endregion

        #region public List<FuelCellRecord> GetFuelCellRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 연료전지의 지정된 시간대의 모든 연료전지 사용량을 반환하는 함수
        /// </summary>
        /// <param name="fromTime">시작 시간</param>
        /// <param name="toTime">종료 시간</param>
        /// <param name="fuelCellId">연료전지 고유번호, 데이터베이스의 fuelCellId 컬럼값</param>
        /// <returns>조건에 맞는 대상이 있으면 해당 정보를 모두 List<FuelCellRecord>로 반환, 조건에 맞는 대상이 없으면 null 반환</returns>
        public static List<FuelCellRecord> GetFuelCellRecords(DateTime fromTime, DateTime toTime, Guid fuelCellId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One fuel cell's records, inclusive, ascending.
                return context.FuelCellRecord.Where(w => w.RecordTime >= fromTime)
                                             .Where(w => w.RecordTime <= toTime)
                                             .Where(w => w.FuelCellId == fuelCellId)
                                             .Where(w => w.FuelCell.Enabled == true)
                                             .OrderBy(o => o.RecordTime)
                                             .ToList();
            }
        }
        #endregion

        #region public PowerPrice GetPowerPrice(Guid, int)
        /// <summary>
        /// 빌딩별 전력요금 테이블을 반환하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static PowerPrice GetPowerPrice(Guid buildingId, int year)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One price row per building and BillingYear is expected; none gives null and more
                // than one makes SingleOrDefault throw.
                return context.PowerPrice.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.BillingYear == year)
                                         .SingleOrDefault();
            }
        }
        #endregion

        #region public double? GetPowerRate(Guid, int, int)
        /// <summary>
        /// 빌딩별, 연도별로 운영되는 전력 요금 정의 테이블에서 지정된 빌딩에서 요청한 날짜에 해당하는 전력 요금을 반환하는 함수 
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        /// <returns></returns>
        public static double? GetPowerRate(Guid buildingId, int year, int month)
        {
            // The price row for the whole year is loaded first; the month only picks a column.
            var powerPrice = Core.GetPowerPrice(buildingId, year);
            // A year without a price row gives null regardless of the month.
            if (powerPrice != null)
            {
                // Months 6 to 8 take SummerRate; months 11, 12, 1 and 2 take WinterRate; 3, 4, 5,
                // 9 and 10 take OtherRate. Example: month 12 gives WinterRate and month 9 gives
                // OtherRate. Because the winter test is month >= 11 || month <= 2, a value outside
                // 1 to 12 also lands on WinterRate.
                if (month >= 6 && month <= 8)
                    return powerPrice.SummerRate;
                else if (month >= 11 || month <= 2)
                    return powerPrice.WinterRate;
                else
                    return powerPrice.OtherRate;
            }

            // No price row for the building and year.
            return null;
        }
        #endregion

        #region public GasRatePlan GetGasRatePlan(int)
        /// <summary>
        /// 가스 요금 요금제 테이블을 조회하여 요금제를 반환하는 함수
        /// </summary>
        /// <param name="gasRatePlanId">고유번호</param>
        /// <returns></returns>
        public static GasRatePlan GetGasRatePlan(int gasRatePlanId)
        {
            // Context per call; null for an unknown id.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Lookup by primary id only; no Enabled filter applies to rate plans.
                return context.GasRatePlan.Where(w => w.GasRatePlanId == gasRatePlanId)
                    .SingleOrDefault();
            }
        }
        #endregion

        #region public GasRatePlanType GetGasRatePlanType(int)
        /// <summary>
        /// 가스 요금 요금제 유형 테이블을 조회하여 요금제유형을 반환하는 함수
        /// </summary>
        /// <param name="gasRatePlanTypeId">고유번호</param>
        /// <returns></returns>
        public static GasRatePlanType GetGasRatePlanType(int gasRatePlanTypeId)
        {
            // Context per call; null for an unknown id.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Lookup by id; GetGasRate reads IsSeasonal from this row.
                return context.GasRatePlanType.Where(w => w.GasRatePlanTypeId == gasRatePlanTypeId)
                    .SingleOrDefault();
            }
        }
        #endregion

        #region public int GetGasRatePlanTypeId(string)
        /// <summary>
        /// 요금제 유형명을 조회하여 그 요금제 유형의 고유번호를 반환하는 함수, 해당하는 유형이 없으면
        /// 기본값으로 주택용을 반환
        /// </summary>
        /// <param name="gasRatePlanTypeName">지정하는 요금제 유형명</param>
        /// <returns></returns>
        public static int GetGasRatePlanTypeId(string gasRatePlanTypeName)
        {
            // Context per call; the fallback return runs after the context is disposed.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Exact name match; two types sharing a name make SingleOrDefault throw.
                GasRatePlanType gasPlan = context.GasRatePlanType.Where(w => w.GasRatePlanTypeName == gasRatePlanTypeName)
                    .SingleOrDefault();

                // A found type returns its own id at once.
                if (gasPlan != null)
                    return gasPlan.GasRatePlanTypeId;
            }
            return 1;   // 해당 요금제 유형명이 없는 경우 기본값인 주택용을 return
        }
        #endregion

        #region public int GetGasReapterId(string)
        /// <summary>
        /// 도시가스 회사 이름으로 도시가스 회사 고유번호를 반환하는 함수, 해당하는 회사가 없으면 도시가스 회사에서 가스 공급 받지 않는 아이템을
        /// 기본값으로 반환
        /// </summary>
        /// <param name="gasReapterName"></param>
        /// <returns></returns>
        public static int GetGasReapterId(string gasReapterName)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Exact match on GasRepeaterName; duplicates throw, no match gives null.
                GasRepeater gas = context.GasRepeater.Where(w => w.GasRepeaterName == gasReapterName)
                    .SingleOrDefault();

                // Only a found repeater returns its id.
                if (gas != null)
                {
                    return gas.GasRepeaterId;
                }
            }
            // Fallback id 1 for an unknown name, as the summary describes.
            return 1;
        }
        #endregion

        #region public GasPrice GetGasPrice(Guid, int)
        /// <summary>
        /// 등록되어 있는 가스 요금 데이터베이스의 가스계 고유번호, 년도를 조회하여 그 결과를 반환하는 함수
        /// </summary>
        /// <param name="gasMeterId">가스계 고유번호</param>
        /// <param name="year">년</param>
        /// <returns></returns>
        public static GasPrice GetGasPrice(Guid gasMeterId, int year)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Prices are keyed by gas meter and BillingYear, so each meter has at most one row
                // per year; none gives null.
                return context.GasPrice.Where(w => w.GasMeterId == gasMeterId)
                    .Where(w => w.BillingYear == year)
                    .SingleOrDefault();
            }
        }
        #endregion

        #region public double? GetGasRate(Guid, int, int)
        /// <summary>
        /// 고유번호에 해당하는 가스 요금 단가를 반환하는 함수
        /// </summary>
        /// <param name="gasMeterId"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static double? GetGasRate(Guid gasMeterId, int year, int month)
        {
            // GetGasMeter uses enabled = true, so a disabled meter gives a null rate.
            GasMeter gasMeter = Core.GetGasMeter(gasMeterId);
            // The meter's rate plan type decides below between the seasonal table and the other
            // two branches.
            GasRatePlanType gasPlan = gasMeter != null ? Core.GetGasRatePlanType(gasMeter.GasRatePlanTypeId) : null;

            // No meter row means no rate.
            if (gasMeter != null)
            {
                // The yearly price row holds all rate columns; the month picks one of them.
                GasPrice gasPrice = Core.GetGasPrice(gasMeterId, year);
                // A year without a price row falls through to null.
                if (gasPrice != null)
                {
                    // Seasonal plans: months 5 to 9 take SummerRate, 1 to 3 and 12 take
                    // WinterRate, and 4, 10 and 11 take OtherRate. Example: month 5 gives
                    // SummerRate and month 10 gives OtherRate.
                    if (gasPlan.IsSeasonal)     // 총괄계량제라면? : 같은 가스미터 id 를 가지고 있고 하절기, 동절기, 기타계절별 요금이 적용 됨.
                    {
                        // 하절기(5월 ~ 9월)
                        if (month >= 5 && month <= 9)
                            return gasPrice.SummerRate;
                        else if ((month >= 1 && month <= 3) || month == 12)
                            return gasPrice.WinterRate;
                        else
                            return gasPrice.OtherRate;
                    }
                    else
                    {
                        // Plans without IsSeasonal use BatchRate when it is set; only when it is
                        // null do the seasonal columns apply, with a different summer range below.
                        if (gasPrice.BatchRate == null)     // 계절구분이 없으면 여름 : 하절기(6월 ~ 9월), 동절기(12월 ~ 3월), 나머지는 4월과 5월이 기타계절로 통합됨.
                        {
                            // Here summer starts in June: months 6 to 9 take SummerRate, 1 to 3
                            // and 12 take WinterRate, and 4, 5, 10 and 11 take OtherRate. Example:
                            // month 5 gives SummerRate for a seasonal plan but OtherRate here.
                            if (month >= 6 && month <= 9)
                                return gasPrice.SummerRate;
                            else if ((month >= 1 && month <= 3) || month == 12)
                                return gasPrice.WinterRate;
                            else
                                return gasPrice.OtherRate;
                        }
                        else
                            return gasPrice.BatchRate;
                    }
                }
            }

            // Reached when the meter is unknown or disabled or the year has no price row.
            return null;    // 등록되지 않은 년도의 월에 ...
        }
        #endregion

        #region public bool IsCoolingSeason(Guid, int)
        /// <summary>
        /// 입력된 월이 냉방시즌인지 난방시즌인지 판단하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <param name="month">월</param>
        /// <returns>해당 월이 냉방시즌이면 true, 해당 월이 난방시즌이면 false 반환</returns>
        public static bool IsCoolingSeason(Guid buildingId, int month)
        {
            // Context per call; the month is only read after the setting row is loaded.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One CoolingSetting row per building is expected; none gives null, more than one
                // throws.
                CoolingSetting seasonSetting = context.CoolingSetting.Where(w => w.BuildingId == buildingId)
                    .SingleOrDefault();

                // A building without a setting row is treated as heating season in every month.
                if (seasonSetting != null)
                {
                    // Each month maps to its own boolean column; true means cooling season.
                    switch (month)
                    {
                        // January.
                        case 1:
                            return seasonSetting.January;
                        // February.
                        case 2:
                            return seasonSetting.February;
                        // March.
                        case 3:
                            return seasonSetting.March;
                        // April.
                        case 4:
                            return seasonSetting.April;
                        // May.
                        case 5:
                            return seasonSetting.May;
                        // June.
                        case 6:
                            return seasonSetting.June;
                        // July.
                        case 7:
                            return seasonSetting.July;
                        // August.
                        case 8:
                            return seasonSetting.August;
                        // September.
                        case 9:
                            return seasonSetting.September;
                        // October.
                        case 10:
                            return seasonSetting.October;
                        // November.
                        case 11:
                            return seasonSetting.November;
                        // December.
                        case 12:
                            return seasonSetting.December;
                    }
                }

                // Also returned for a month outside 1 to 12 when the row exists, since the switch
                // has no default.
                return false;
            }
        }
        #endregion

        #region public MeterKind GetMeterKind(Guid)
        /// <summary>
        /// 구조체의 미터에 설정된 종류를 알려주는 함수
        /// </summary>
        /// <param name="meterId">Guid 구조체</param>
        /// <returns></returns>
        public static MeterKind GetMeterKind(Guid meterId)
        {
            // All eight lookups always run, each with its own context and each requiring Enabled
            // true, so one call costs eight round trips even when the first one matches.
            var powerMeterTuple = Core.GetPowerMeter(meterId);
            var gasMeterTuple = Core.GetGasMeter(meterId);
            var calorimeterTuple = Core.GetCalorimeter(meterId);
            var solarTuple = Core.GetSolar(meterId);
            var geothermalTuple = Core.GetGeothermal(meterId);
            var fuelCellTuple = Core.GetFuelCell(meterId);
            var airQualityMeterTuple = Core.GetAirQualityMeter(meterId);
            var waterMeterTuple = Core.GetWaterMeter(meterId);

            // The first match in the order power, gas, calorimeter, solar, geothermal, fuel cell,
            // air quality, water decides; an id present in two tables reports the earlier kind.
            if (powerMeterTuple != null)
            {
                return MeterKind.Power;
            }
            else if (gasMeterTuple != null)
            {
                return MeterKind.Gas;
            }
            else if (calorimeterTuple != null)
            {
                return MeterKind.Calorie;
            }
            else if (solarTuple != null)
            {
                return MeterKind.Solar;
            }
            else if (geothermalTuple != null)
            {
                return MeterKind.Geothermal;
            }
            else if (fuelCellTuple != null)
            {
                return MeterKind.FuelCell;
            }
            else if (airQualityMeterTuple != null)
            {
                return MeterKind.AirQuality;
            }
            else if (waterMeterTuple != null)
            {
                return MeterKind.Water;
            }

            // Unknown or disabled ids give MeterKind.None, unlike GetMeterType, which has no such
            // value and falls back to WaterMeter.
            return MeterKind.None;
        }
        #endregion

        #region public string GetMeterName(Guid)
        /// <summary>
        /// 입력한 Guid의 계량기종류를 판단하여 계량기 이름을 반환하는 함수
        /// </summary>
        /// <param name="meterId"></param>
        /// <returns></returns>
        public static string GetMeterName(Guid meterId)
        {
            // Same eight lookups as GetMeterKind, eight round trips per call.
            var powerMeter = Core.GetPowerMeter(meterId);
            var gasMeter = Core.GetGasMeter(meterId);
            var calorimeterMeter = Core.GetCalorimeter(meterId);
            var solarMeter = Core.GetSolar(meterId);
            var geothermalMeter = Core.GetGeothermal(meterId);
            var fuelCellMeter = Core.GetFuelCell(meterId);
            var airQualityMeter = Core.GetAirQualityMeter(meterId);
            var waterMeter = Core.GetWaterMeter(meterId);

            // Same priority order as GetMeterKind, so the name always belongs to the kind
            // GetMeterKind reports; an unknown or disabled id gives an empty string.
            if (powerMeter != null)
                return powerMeter.PowerMeterName;
            else if (gasMeter != null)
                return gasMeter.GasMeterName;
            else if (calorimeterMeter != null)
                return calorimeterMeter.CalorimeterName;
            else if (solarMeter != null)
                return solarMeter.SolarName;
            else if (geothermalMeter != null)
                return geothermalMeter.GeothermalName;
            else if (fuelCellMeter != null)
                return fuelCellMeter.FuelCellName;
            else if (airQualityMeter != null)
                return airQualityMeter.AirQualityMeterName;
            else if (waterMeter != null)
                return waterMeter.WaterMeterName;
            else
                return string.Empty;
        }
        #endregion

        #region public DailyPlan GetDailyPlan(Guid, Energy, DateTime)
        /// <summary>
        /// 에너지 유형에 따른 일계획 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="energy"></param>
        /// <param name="date"></param>
        public static DailyPlan GetDailyPlan(Guid buildingId, Energy energy, DateTime date)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // TargetDate is compared to date exactly, time of day included, so passing a
                // DateTime with a time part finds nothing unless the stored value has the same
                // time.
                return context.DailyPlan.Where(w => w.TargetDate == date)
                                        .Where(w => w.BuildingId == buildingId)
                                        .Where(w => w.EnergySourceId == (int)energy).SingleOrDefault();
            }
        }
        #endregion

        #region public MonthlyPlan GetMonthlyPlan(Guid, Energy, int, int)
        /// <summary>
        /// 에너지 유형에 따른 월계획 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="energy"></param>
        /// <param name="year">년</param>
        /// <param name="month">월</param>
        public static MonthlyPlan GetMonthlyPlan(Guid buildingId, Energy energy, int year, int month)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One plan per building, energy source, year and month; none gives null and
                // duplicates throw.
                return context.MonthlyPlan.Where(w => w.TargetYear == year)
                                          .Where(w => w.TargetMonth == month)
                                          .Where(w => w.BuildingId == buildingId)
                                          .Where(w => w.EnergySourceId == (int)energy).SingleOrDefault();
            }
        }
        #endregion

        #region public YearlyPlan GetYearlyPlan(Guid, Energy, int)
        /// <summary>
        /// 에너지 유형에 따른 연간계획 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="energy"></param>
        /// <param name="year">년</param>
        public static YearlyPlan GetYearlyPlan(Guid buildingId, Energy energy, int year)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One plan per building, energy source and year.
                return context.YearlyPlan.Where(w => w.TargetYear == year)
                                         .Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.EnergySourceId == (int)energy).SingleOrDefault();
            }
        }
        #endregion

        #region public EnergyThreshold GetEnergyThreshold(Guid, Energy, int, int)
        /// <summary>
        /// 에너지 유형에 따른 월별 기준치 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="energy"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        public static EnergyThreshold GetEnergyThreshold(Guid buildingId, Energy energy, int year, int month)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Monthly threshold keyed by building, energy source, year and month;
                // SingleOrDefault throws on duplicates.
                return context.EnergyThreshold.Where(w => w.BuildingId == buildingId)
                                              .Where(w => w.EnergySourceId == (int)energy)
                                              .Where(w => w.TargetYear == year)
                                              .Where(w => w.TargetMonth == month)
                                              .SingleOrDefault();
            }
        }
        #endregion

        #region public AirQualityThreshold GetAirQualityThreshold(Guid, int)
        /// <summary>
        /// 측정기에 대한 연간 기준치 정보를 반환하는 함수
        /// </summary>
        /// <param name="airQualityMeterId"></param>
        /// <param name="year"></param>
        public static AirQualityThreshold GetAirQualityThreshold(Guid airQualityMeterId, int year)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One threshold row per air quality meter and TargetYear.
                return context.AirQualityThreshold.Where(w => w.AirQualityMeterId == airQualityMeterId)
                                                  .Where(w => w.TargetYear == year)
                                                  .SingleOrDefault();
            }
        }
        #endregion

        #region public List<EfficiencyAnalyzer> GetEfficiencyAnalyzers(Guid)
        /// <summary>
        /// 빌딩에 등록된 전력사용량 분석기 목록을 반환하는 함수 
        /// </summary>
        /// <param name="buildingId"></param>
        public static List<EfficiencyAnalyzer> GetEfficiencyAnalyzers(Guid buildingId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Analyzers have no Enabled filter here, so every registered analyzer of the
                // building is listed, oldest first.
                return context.EfficiencyAnalyzer.Where(w => w.BuildingId == buildingId)
                                                .OrderBy(o => o.CreateTime)
                                                .ToList();
            }
        }
        #endregion

        #region public EfficiencyAnalyzer GetEfficiencyAnalyzer(Guid)
        /// <summary>
        /// 전력사용량 분석기 정보를 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        public static EfficiencyAnalyzer GetEfficiencyAnalyzer(Guid efficiencyAnalyzerId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Lookup by id with no Enabled filter; null when unknown.
                return context.EfficiencyAnalyzer.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                                 .SingleOrDefault();
            }
        }
        #endregion

        #region public List<EfficiencyByPower> GetEfficiencyByPower(Guid)
        /// <summary>
        /// 전력사용량 분석기에 설정되어 있는 전력량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        public static List<EfficiencyByPower> GetEfficiencyByPower(Guid efficiencyAnalyzerId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Link rows between the analyzer and power meters, oldest first; the meters
                // themselves are not loaded.
                return context.EfficiencyByPower.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                                .OrderBy(o => o.CreateTime)
                                                .ToList();
            }
        }
        #endregion

        #region public List<EfficiencyByGas> GetEfficiencyByGas(Guid)
        /// <summary>
        /// 전력사용량 분석기에 설정되어 있는 가스계 목록을 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        public static List<EfficiencyByGas> GetEfficiencyByGas(Guid efficiencyAnalyzerId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Link rows to gas meters for the analyzer.
                return context.EfficiencyByGas.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                              .OrderBy(o => o.CreateTime)
                                              .ToList();
            }
        }
        #endregion

        #region public List<EfficiencyByCalorie> GetEfficiencyByCalorie(Guid)
        /// <summary>
        /// 전력사용량 분석기에 설정되어 있는 열량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        public static List<EfficiencyByCalorie> GetEfficiencyByCalorie(Guid efficiencyAnalyzerId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Link rows to calorimeters for the analyzer.
                return context.EfficiencyByCalorie.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                                  .OrderBy(o => o.CreateTime)
                                                  .ToList();
            }
        }
        #endregion

        #region public bool ExistPowerInEfficiencyAnalyzer(Guid, Guid)
        /// <summary>
        /// 전력사용량 분석기에 지정된 전력량계가 연계 등록되어 있는지 여부를 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        /// <param name="powerMeterId"></param>
        public static bool ExistPowerInEfficiencyAnalyzer(Guid efficiencyAnalyzerId, Guid powerMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Any translates into an existence query, so no rows are materialized.
                return context.EfficiencyByPower.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                                .Where(w => w.PowerMeterId == powerMeterId)
                                                .Any();
            }
        }
        #endregion

        #region public bool ExistGasInEfficiencyAnalyzer(Guid, Guid)
        /// <summary>
        /// 전력사용량 분석기에 지정된 가스계가 연계 등록되어 있는지 여부를 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        /// <param name="gasMeterId"></param>
        public static bool ExistGasInEfficiencyAnalyzer(Guid efficiencyAnalyzerId, Guid gasMeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Existence check on the analyzer and gas meter pair.
                return context.EfficiencyByGas.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                              .Where(w => w.GasMeterId == gasMeterId)
                                              .Any();
            }
        }
        #endregion

        #region public bool ExistCalorieInEfficiencyAnalyzer(Guid, Guid)
        /// <summary>
        /// 전력사용량 분석기에 지정된 열량계가 연계 등록되어 있는지 여부를 반환하는 함수
        /// </summary>
        /// <param name="efficiencyAnalyzerId"></param>
        /// <param name="calorimeterId"></param>
        public static bool ExistCalorieInEfficiencyAnalyzer(Guid efficiencyAnalyzerId, Guid calorimeterId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Existence check on the analyzer and calorimeter pair.
                return context.EfficiencyByCalorie.Where(w => w.EfficiencyAnalyzerId == efficiencyAnalyzerId)
                                                  .Where(w => w.CalorimeterId == calorimeterId)
                                                  .Any();
            }
        }
        #endregion

        #region public List<IndoorUnit> GetIndoorUnits(Guid, bool)
        /// <summary>
        /// 실내기 정보를 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        public static List<IndoorUnit> GetIndoorUnits(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Indoor units of the building whose Enabled equals the argument, oldest first.
                return context.IndoorUnit.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.Enabled == enabled)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public IndoorUnit GetIndoorUnit(Guid, bool)
        /// <summary>
        /// 실내기 정보를 반환하는 함수
        /// </summary>
        /// <param name="indoorUnitId"></param>
        /// <param name="enabled"></param>
        public static IndoorUnit GetIndoorUnit(Guid indoorUnitId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.IndoorUnit.Where(w => w.IndoorUnitId == indoorUnitId)
                                         .Where(w => w.Enabled == enabled)
                                         .SingleOrDefault();
            }
        }
        #endregion

        #region public List<IndoorUnitController> GetIndoorUnitControllers(Guid, bool)
        /// <summary>
        /// 빌딩별 실내기 제어기 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        public static List<IndoorUnitController> GetIndoorUnitControllers(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Controllers of the building with the requested Enabled value, oldest first.
                return context.IndoorUnitController.Where(w => w.BuildingId == buildingId)
                                                   .Where(w => w.Enabled == enabled)
                                                   .OrderBy(o => o.CreateTime)
                                                   .ToList();
            }
        }
        #endregion

        #region public IndoorUnitController GetIndoorUnitController(Guid, bool)
        /// <summary>
        /// 실내기 제어기 정보를 반환하는 함수
        /// </summary>
        /// <param name="controllerId"></param>
        /// <param name="enabled"></param>
        public static IndoorUnitController GetIndoorUnitController(Guid controllerId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.IndoorUnitController.Where(w => w.IndoorUnitControllerId == controllerId)
                                                   .Where(w => w.Enabled == enabled)
                                                   .SingleOrDefault();
            }
        }
        #endregion

        #region public List<IndoorUnitRecord> GetIndoorUnitRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 실내기 기록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        public static List<IndoorUnitRecord> GetIndoorUnitRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Building overload with both ends inclusive; IndoorUnitStatus subtracts one
                // second from its end times to suit this.
                return context.IndoorUnitRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.IndoorUnit.BuildingId == buildingId)
                                               .Where(w => w.IndoorUnit.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public List<IndoorUnitRecord> GetIndoorUnitRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 실내기의 지정된 시간대의 실내기 기록을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="indoorUnitId"></param>
        public static List<IndoorUnitRecord> GetIndoorUnitRecords(DateTime fromTime, DateTime toTime, Guid indoorUnitId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One indoor unit's records, inclusive, ascending by RecordTime, which
                // IndoorUnitStatus relies on to find the newest.
                return context.IndoorUnitRecord.Where(w => w.RecordTime >= fromTime)
                                               .Where(w => w.RecordTime <= toTime)
                                               .Where(w => w.IndoorUnitId == indoorUnitId)
                                               .Where(w => w.IndoorUnit.Enabled == true)
                                               .OrderBy(o => o.RecordTime)
                                               .ToList();
            }
        }
        #endregion

        #region public Equipment GetEquipment(Guid, bool)
        /// <summary>
        /// 설비 정보를 반환하는 함수
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="enabled"></param>
        public static Equipment GetEquipment(Guid equipmentId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equality match on Enabled; null when nothing matches.
                return context.Equipment.Where(w => w.EquipmentId == equipmentId)
                                        .Where(w => w.Enabled == enabled)
                                        .SingleOrDefault();
            }
        }
        #endregion

        #region public List<Equipment> GetEquipments(Guid, bool)
        /// <summary>
        /// 빌딩의 설비 목록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="enabled"></param>
        public static List<Equipment> GetEquipments(Guid buildingId, bool enabled = true)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Equipment of the building with the requested Enabled value, oldest first.
                return context.Equipment.Where(w => w.BuildingId == buildingId)
                                        .Where(w => w.Enabled == enabled)
                                        .OrderBy(o => o.CreateTime)
                                        .ToList();
            }
        }
        #endregion

        #region public List<EquipmentRecord> GetEquipmentRecords(Guid, DateTime, DateTime)
        /// <summary>
        /// 빌딩의 지정된 시간대의 설비 기록을 반환하는 함수
        /// </summary>
        /// <param name="buildingId"></param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        public static List<EquipmentRecord> GetEquipmentRecords(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Unlike the other record queries the upper bound is exclusive, so a record
                // stamped exactly at toTime belongs to the next period.
                return context.EquipmentRecord.Where(w => w.RecordTime >= fromTime)
                                              .Where(w => w.RecordTime < toTime)
                                              .Where(w => w.Equipment.BuildingId == buildingId)
                                              .Where(w => w.Equipment.Enabled == true)
                                              .OrderBy(o => o.RecordTime)
                                              .ToList();
            }
        }
        #endregion

        #region public List<EquipmentRecord> GetEquipmentRecords(DateTime, DateTime, Guid)
        /// <summary>
        /// 지정한 설비의 지정된 시간대의 설비 기록을 반환하는 함수
        /// </summary>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="equipmentId"></param>
        public static List<EquipmentRecord> GetEquipmentRecords(DateTime fromTime, DateTime toTime, Guid equipmentId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Exclusive upper bound: fromTime <= RecordTime < toTime, which EquipmentUptime
                // relies on when counting records per window.
                return context.EquipmentRecord.Where(w => w.RecordTime >= fromTime)
                                              .Where(w => w.RecordTime < toTime)
                                              .Where(w => w.EquipmentId == equipmentId)
                                              .Where(w => w.Equipment.Enabled == true)
                                              .OrderBy(o => o.RecordTime)
                                              .ToList();
            }
        }
        #endregion

        #region public string GetEnergyUnit(Energy)
        /// <summary>
        /// 에너지원이 가지는 기본 단위를 반환해주는 함수
        /// </summary>
        /// <param name="energy"></param>
        /// <returns></returns>
        public static string GetEnergyUnit(Energy energy)
        {
            // Unit labels exist only for power, gas and district heating and cooling.
            switch (energy)
            {
                // Power.
                case Energy.Power:
                    // Matches the kWh scale of the power totals after the WattHour / 1000
                    // selector.
                    return "kWh";
                // Gas.
                case Energy.Gas:
                    // Gas totals are built from the CubicMeter column.
                    return "㎥";
                // District heating and cooling.
                case Energy.DistrictHeatingAndCooling:
                    // District totals are built from the Kilocalorie column.
                    return "kcal";
                // Every other source.
                default:
                    // Other sources get an empty label rather than null.
                    return string.Empty;
            }
        }
        #endregion

        #region public DistrictHeatingRatePlan GetDistrictHeatingRatePlan(int)
        /// <summary>
        /// 지역냉난방 요금 요금제 테이블을 조회하여 요금제를 반환하는 함수
        /// </summary>
        /// <param name="districtHeatingRatePlanId"></param>
        /// <returns></returns>
        public static DistrictHeatingRatePlan GetDistrictHeatingRatePlan(int districtHeatingRatePlanId)
        {
            // Context per call; null for an unknown id.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Lookup by plan id only.
                return context.DistrictHeatingRatePlan.Where(w => w.DistrictHeatingRatePlanId == districtHeatingRatePlanId)
                    .SingleOrDefault();
            }
        }
        #endregion

        #region public DistrictHeatingPrice GetDistrictHeatingPrice(Guid, int)
        /// <summary>
        /// 등록되어 있는 지역냉난방 요금 데이터베이스의 열량계 고유번호, 년도를 조회하여 그 결과를 반환하는 함수
        /// </summary>
        /// <param name="calorimeterId"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static DistrictHeatingPrice GetDistrictHeatingPrice(Guid calorimeterId, int year)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // One price row per calorimeter and BillingYear; none gives null.
                return context.DistrictHeatingPrice.Where(w => w.CalorimeterId == calorimeterId)
                    .Where(w => w.BillingYear == year)
                    .SingleOrDefault();
            }
        }
        #endregion

        #region public double? GetDistrictHeatingRate(Guid, int, int)
        /// <summary>
        /// 고유번호에 해당하는 지역 냉난방 요금 단가를 반환하는 함수
        /// </summary>
        /// <param name="calorimeterId"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static double? GetDistrictHeatingRate(Guid calorimeterId, int year, int month)
        {
            // GetCalorimeter uses enabled = true, so a disabled calorimeter gives a null rate.
            Calorimeter calorimeter = Core.GetCalorimeter(calorimeterId);
            // A calorimeter without a DistrictHeatingRatePlanId has no rate at all.
            if (calorimeter != null && calorimeter.DistrictHeatingRatePlanId != null)
            {
                // The yearly price row supplies both rate columns.
                DistrictHeatingPrice districtHeatingPrice = Core.GetDistrictHeatingPrice(calorimeterId, year);
                // A year without prices falls through to null.
                if (districtHeatingPrice != null)
                {
                    // 하절기(5월 ~ 9월) : 난방 사용 기간인 하절기(10월 ~ 4월)
                    if (month >= 5 && month <= 9)
                        return districtHeatingPrice.SummerRate;
                    else
                        return districtHeatingPrice.OtherRate;
                }
            }

            // Reached for an unknown or disabled calorimeter, a missing plan id, or a year without
            // prices.
            return null;    // 등록되지 않은 년도의 월에 ...
        }
        #endregion

        #region public List<MeterGroup> GetMeterGroups(Guid)
        /// <summary>
        /// 빌딩의 미터 그룹 목록을 제공하는 함수
        /// </summary>
        /// <param name="buildingId">빌딩 고유번호, 데이터베이스의 BuildingId 컬럼값</param>
        /// <returns></returns>
        public static List<MeterGroup> GetMeterGroups(Guid buildingId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Groups have no Enabled filter; all of the building's groups are listed, oldest
                // first.
                return context.MeterGroup.Where(w => w.BuildingId == buildingId)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region public List<MeterGroupMap> GetMeterGroupMaps(Guid)
        /// <summary>
        /// 미터 그룹에 속한 미터 매핑 목록을 제공하는 함수
        /// </summary>
        /// <param name="meterGroupId">미터그룹 고유번호, 데이터베이스의 MeterGroupId 컬럼값</param>
        /// <returns></returns>
        public static List<MeterGroupMap> GetMeterGroupMaps(Guid meterGroupId)
        {
            // Context per call.
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Map rows of the group, oldest first; each row carries a MeterId that may point
                // at any meter table.
                return context.MeterGroupMap.Where(w => w.MeterGroupId == meterGroupId)
                                            .OrderBy(o => o.CreateTime)
                                            .ToList();
            }
        }
        #endregion

        #region public List<PowerMeter> GetPowerMetersFromMeterGroup(Guid)
        /// <summary>
        /// 미터그룹에 속하는 전력량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="meterGroupId"></param>
        /// <returns></returns>
        public static List<PowerMeter> GetPowerMetersFromMeterGroup(Guid meterGroupId)
        {
            // The map list fixes the order of the result, which follows the maps' CreateTime.
            var mapList = Core.GetMeterGroupMaps(meterGroupId);
            // Starts empty, so a group without power meters yields an empty list rather than null.
            List<PowerMeter> powerMeterList = new List<PowerMeter>();

            // Each map costs GetMeterType's four lookups plus one more, so a group of 10 maps
            // makes up to 50 round trips.
            mapList.ForEach(map =>
            {
                // Only ids that GetMeterType classifies as power meters are taken; the
                // classification checks power first, so it matches the lookup below.
                if (Core.GetMeterType(map.MeterId) == MeterType.PowerMeter)
                {
                    // The meter is fetched again to get the entity; GetMeterType discards the rows
                    // it loaded.
                    PowerMeter powerMeter = Core.GetPowerMeter(map.MeterId);
                    // Added in map order.
                    powerMeterList.Add(powerMeter);
                }
            });

            // Power meters of the group, possibly empty.
            return powerMeterList;
        }
        #endregion

        #region public List<GasMeter> GetGasMetersFromMeterGroup(Guid)
        /// <summary>
        /// 미터그룹에 속하는 가스량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="meterGroupId"></param>
        /// <returns></returns>
        public static List<GasMeter> GetGasMetersFromMeterGroup(Guid meterGroupId)
        {
            // Map order decides the result order.
            var mapList = Core.GetMeterGroupMaps(meterGroupId);
            // Empty list when the group has no gas meters.
            List<GasMeter> gasMeterList = new List<GasMeter>();

            // Each map costs GetMeterType's four lookups plus one more for gas ids.
            mapList.ForEach(map =>
            {
                // Ids that GetMeterType reports as gas meters; power ids are reported first and
                // never reach this branch.
                if (Core.GetMeterType(map.MeterId) == MeterType.GasMeter)
                {
                    // Reloads the gas meter entity for the list.
                    GasMeter gasMeter = Core.GetGasMeter(map.MeterId);
                    // Added in map order.
                    gasMeterList.Add(gasMeter);
                }
            });

            // Gas meters of the group.
            return gasMeterList;
        }
        #endregion

        #region public List<Calorimeter> GetCalorimetersFromMeterGroup(Guid)
        /// <summary>
        /// 미터그룹에 속하는 열량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="meterGroupId"></param>
        /// <returns></returns>
        public static List<Calorimeter> GetCalorimetersFromMeterGroup(Guid meterGroupId)
        {
            // Map order decides the result order.
            var mapList = Core.GetMeterGroupMaps(meterGroupId);
            // Empty list when the group has no calorimeters.
            List<Calorimeter> calorimeterList = new List<Calorimeter>();

            // One GetMeterType call plus one lookup per calorimeter map.
            mapList.ForEach(map =>
            {
                // Ids that GetMeterType reports as calorimeters.
                if (Core.GetMeterType(map.MeterId) == MeterType.Calorimeter)
                {
                    // Reloads the calorimeter entity.
                    Calorimeter calorimeterMeter = Core.GetCalorimeter(map.MeterId);
                    // Added in map order.
                    calorimeterList.Add(calorimeterMeter);
                }
            });

            // Calorimeters of the group.
            return calorimeterList;
        }
        #endregion

        #region public List<AirQualityMeter> GetAirQualityMetersFromMeterGroup(Guid)
        /// <summary>
        /// 미터그룹에 속하는 공기질측정기 목록을 반환하는 함수
        /// </summary>
        /// <param name="meterGroupId"></param>
        /// <returns></returns>
        public static List<AirQualityMeter> GetAirQualityMetersFromMeterGroup(Guid meterGroupId)
        {
            // Map order decides the result order.
            var mapList = Core.GetMeterGroupMaps(meterGroupId);
            // Empty list when the group has no air quality meters.
            List<AirQualityMeter> airQualityMeterList = new List<AirQualityMeter>();

            // One GetMeterType call plus one lookup per air quality map.
            mapList.ForEach(map =>
            {
                // Ids that GetMeterType reports as air quality meters.
                if (Core.GetMeterType(map.MeterId) == MeterType.AirQualityMeter)
                {
                    // Reloads the air quality meter entity.
                    AirQualityMeter airQualityMeter = Core.GetAirQualityMeter(map.MeterId);
                    // Added in map order.
                    airQualityMeterList.Add(airQualityMeter);
                }
            });

            // Air quality meters of the group.
            return airQualityMeterList;
        }
        #endregion

        #region public List<WaterMeter> GetWaterMetersFromMeterGroup(Guid)
        /// <summary>
        /// 미터그룹에 속하는 수량계 목록을 반환하는 함수
        /// </summary>
        /// <param name="meterGroupId"></param>
        /// <returns></returns>
        public static List<WaterMeter> GetWaterMetersFromMeterGroup(Guid meterGroupId)
        {
            // Map order decides the result order.
            var mapList = Core.GetMeterGroupMaps(meterGroupId);
            // Empty list when the group has no enabled water meters.
            List<WaterMeter> waterMeterList = new List<WaterMeter>();

            // One GetMeterType call plus one lookup per map classified as water.
            mapList.ForEach(map =>
            {
                // GetMeterType reports WaterMeter for every id that is none of power, gas,
                // calorimeter or air quality, so this branch is also taken for other kinds of ids.
                if (Core.GetMeterType(map.MeterId) == MeterType.WaterMeter)
                {
                    // GetWaterMeter returns null for an id that is not an enabled water meter, and
                    // such an id is left out.
                    WaterMeter waterMeter = Core.GetWaterMeter(map.MeterId);
                    // Added in map order.
                    if (waterMeter != null)
                        waterMeterList.Add(waterMeter);
                }
            });

            // The group's enabled water meters, in map order.
            return waterMeterList;
        }
        #endregion

        #region public double PowerToCalorie(double)
        /// <summary>
        /// 전기량 소비량을 열량 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="power">전기 소비량</param>
        /// <returns></returns>
        public static double PowerToCalorie(double power)
        {
            // The factor is read from the settings on every call, so a changed setting applies
            // immediately; example: 100 with a factor of 2000 gives 200000.
            return power * Program.SettingsManager.Settings.PowerTcvToCalorie;
        }

        /// <summary>
        /// 전기량 소비량을 열량 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="power">전기 소비량</param>
        /// <returns></returns>
        public static double? PowerToCalorie(double? power)
        {
            // null passes through; only a value is converted.
            if (power.HasValue)
            {
                // Delegates to the double overload, so both share one formula.
                return Core.PowerToCalorie(power.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double PowerToJoule(double)
        /// <summary>
        /// 전기량 소비량을 줄 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="power">전기 소비량</param>
        /// <returns></returns>
        public static double PowerToJoule(double power)
        {
            // Power times PowerTcvToJoule times 1000; example: 2 with a factor of 3.5 gives 7000.
            // JouleToPower divides by the same two terms.
            return power * Program.SettingsManager.Settings.PowerTcvToJoule * 1000;
        }

        /// <summary>
        /// 전기량 소비량을 줄 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="power">전기 소비량</param>
        /// <returns></returns>
        public static double? PowerToJoule(double? power)
        {
            // null passes through.
            if (power.HasValue)
            {
                // Same formula as the double overload.
                return Core.PowerToJoule(power.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double PowerToToe(double)
        /// <summary>
        /// 전기량 소비량을 석유환산톤 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public static double PowerToToe(double power)
        {
            // Equals PowerToCalorie(power) divided by 10,000,000; example: 500 with a factor of
            // 2000 gives 1,000,000 / 10,000,000 = 0.1.
            return power * Program.SettingsManager.Settings.PowerTcvToCalorie / 10000000;
        }

        /// <summary>
        /// Nullable wrapper: null stays null, a value goes through PowerToToe(double).
        /// </summary>
        public static double? PowerToToe(double? power)
        {
            // Only a value is converted.
            if (power.HasValue)
            {
                // Shares the double overload's formula.
                return Core.PowerToToe(power.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double PowerToCarbonEmissions(double)
        /// <summary>
        /// 전력 탄소배출량 반환하는 함수 : 전력량(kWh) * 탄소배출계수(tCO2-eq/TJ) * 10^6(kWh->J) * 10^(-12)(J->TJ)
        /// </summary>
        /// <param name="power"></param>
        public static double PowerToCarbonEmissions(double power)
        {
            // Dividing by 1,000,000 and multiplying by 1000 leaves power ×
            // PowerCarbonEmissionFactor / 1000; example: 2000 with a factor of 0.5 gives 1.0.
            return power * Program.SettingsManager.Settings.PowerCarbonEmissionFactor / 1000000 * 1000;
        }

        /// <summary>
        /// 전력 탄소배출량 반환하는 함수 : 전력량(kWh) * 탄소배출계수(tCO2-eq/TJ) * 10^6(kWh->J) * 10^(-12)(J->TJ)
        /// </summary>
        /// <param name="power"></param>
        public static double? PowerToCarbonEmissions(double? power)
        {
            // null passes through.
            if (power.HasValue)
            {
                // Same formula as the double overload.
                return Core.PowerToCarbonEmissions(power.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double GasToCalorie(double)
        /// <summary>
        /// 가스 소비량을 열량 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas">가스 소비량</param>
        /// <returns></returns>
        public static double GasToCalorie(double gas)
        {
            // Gas amount times GasTcvToCalore from the settings; example: 10 with a factor of
            // 10000 gives 100000.
            return gas * Program.SettingsManager.Settings.GasTcvToCalore;
        }

        /// <summary>
        /// 가스 소비량을 열량 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas">가스 소비량</param>
        /// <returns></returns>
        public static double? GasToCalorie(double? gas)
        {
            // null passes through.
            if (gas.HasValue)
            {
                // Shares the double overload's formula.
                return Core.GasToCalorie(gas.Value);
            }

            // Null input gives null output.
            return null;

        }
        #endregion

        #region public double GasToJoule(double)
        /// <summary>
        /// 가스 소비량을 줄 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas">가스 소비량</param>
        /// <returns></returns>
        public static double GasToJoule(double gas)
        {
            // Gas times GasTcvToJoule times 1000; JouleToGas divides by the same two terms, so the
            // pair round-trips.
            return gas * Program.SettingsManager.Settings.GasTcvToJoule * 1000;
        }

        /// <summary>
        /// 가스 소비량을 줄 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas">가스 소비량</param>
        /// <returns></returns>
        public static double? GasToJoule(double? gas)
        {
            // null passes through.
            if (gas.HasValue)
            {
                // Same formula as the double overload.
                return Core.GasToJoule(gas.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double GasToToe(double)
        /// <summary>
        /// 가스 소비량을 석유환산톤 소비량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas"></param>
        /// <returns></returns>
        public static double GasToToe(double gas)
        {
            // Equals GasToCalorie(gas) divided by 10,000,000; example: 10 with a factor of 10000
            // gives 100000 / 10,000,000 = 0.01.
            return gas * Program.SettingsManager.Settings.GasTcvToCalore / 10000000;
        }

        /// <summary>
        /// Nullable wrapper: null stays null, a value goes through GasToToe(double).
        /// </summary>
        public static double? GasToToe(double? gas)
        {
            // Only a value is converted.
            if (gas.HasValue)
            {
                // Shares the double overload's formula.
                return Core.GasToToe(gas.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double GasToCarbonEmissions(double)
        /// <summary>
        /// 가스 탄소배출량 반환하는 함수 : 가스량(m^3) * NCV(MJ/m^3) * 10^(-6)(MJ->TJ) * 탄소배출계수(tCO2-eq/TJ) * (44/12)(Conversion Factor CO2->C)
        /// </summary>
        /// <param name="gas"></param>
        public static double GasToCarbonEmissions(double gas)
        {
            // Gas volume times GasNcvToJoule, the intermediate value in MJ as the inline note
            // says; this uses the NCV setting, not the TCV one the other gas conversions use.
            double computationalValue = gas * Program.SettingsManager.Settings.GasNcvToJoule;     // MJ
            // 44d forces floating-point division; 44 / 12 in integers would give 3.
            double conversionFactor = 44d / 12;
            // Example: 100 with an NCV factor of 40 gives 4000; times an emission factor of 50
            // divided by 1,000,000 gives 0.2; times 44/12 gives about 0.7333.
            return computationalValue * Program.SettingsManager.Settings.GasCarbonEmissionFactor / 1000000 * conversionFactor;
        }

        /// <summary>
        /// 가스 탄소배출량 반환하는 함수 : 가스량(m^3) * NCV(MJ/m^3) * 10^(-6)(MJ->TJ) * 탄소배출계수(tCO2-eq/TJ) * (44/12)(Conversion Factor CO2->C)
        /// </summary>
        /// <param name="gas"></param>
        public static double? GasToCarbonEmissions(double? gas)
        {
            // null passes through.
            if (gas.HasValue)
            {
                // Same formula as the double overload.
                return Core.GasToCarbonEmissions(gas.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double CalorieToPower(double)
        /// <summary>
        /// 열량을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="calorie"></param>
        /// <returns></returns>
        public static double CalorieToPower(double calorie)
        {
            // Inverse of PowerToCalorie: dividing by the same factor returns the original value; a
            // factor of zero gives infinity or NaN, as double division does, rather than an
            // exception.
            return calorie / Program.SettingsManager.Settings.PowerTcvToCalorie;
        }

        /// <summary>
        /// 열량을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="calorie">열량</param>
        /// <returns></returns>
        public static double? CalorieToPower(double? calorie)
        {
            // null passes through.
            if (calorie.HasValue)
            {
                // Shares the double overload's formula.
                return Core.CalorieToPower(calorie.Value);
            }

            // Null input gives null output.
            return null;

        }
        #endregion

        #region public double CalorieToGas(double)
        /// <summary>
        /// 열량을 가스량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="calorie"></param>
        /// <returns></returns>
        public static double CalorieToGas(double calorie)
        {
            // Inverse of GasToCalorie; example: 100000 with a factor of 10000 gives 10.
            return calorie / Program.SettingsManager.Settings.GasTcvToCalore;
        }

        /// <summary>
        /// 열량을 가스량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="calorie">열량</param>
        /// <returns></returns>
        public static double? CalorieToGas(double? calorie)
        {
            // null passes through.
            if (calorie.HasValue)
            {
                // Same formula as the double overload.
                return Core.CalorieToGas(calorie.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double JouleToPower(double)
        /// <summary>
        /// 줄을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="joule"></param>
        /// <returns></returns>
        public static double JouleToPower(double joule)
        {
            // Undoes PowerToJoule by dividing by 1000 and then by PowerTcvToJoule; example: 7000
            // with a factor of 3.5 gives 2.
            return joule / 1000 / Program.SettingsManager.Settings.PowerTcvToJoule;
        }

        /// <summary>
        /// 줄을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="joule">줄</param>
        /// <returns></returns>
        public static double? JouleToPower(double? joule)
        {
            // null passes through.
            if (joule.HasValue)
            {
                // Shares the double overload's formula.
                return Core.JouleToPower(joule.Value);
            }

            // Null input gives null output.
            return null;

        }
        #endregion

        #region public double JouleToGas(double)
        /// <summary>
        /// 줄을 가스량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="joule"></param>
        /// <returns></returns>
        public static double JouleToGas(double joule)
        {
            // Undoes GasToJoule by dividing by 1000 and then by GasTcvToJoule.
            return joule / 1000 / Program.SettingsManager.Settings.GasTcvToJoule;
        }

        /// <summary>
        /// 줄을 가스량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="joule">줄</param>
        /// <returns></returns>
        public static double? JouleToGas(double? joule)
        {
            // null passes through.
            if (joule.HasValue)
            {
                // Same formula as the double overload.
                return Core.JouleToGas(joule.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double GasToPower(double)
        /// <summary>
        /// 가스량을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas"></param>
        /// <returns></returns>
        public static double GasToPower(double gas)
        {
            // Goes through calories: gas to calories with the gas factor, then calories to power
            // with the power factor. Example: 10 with a gas factor of 10000 and a power factor of
            // 2500 gives 100000 / 2500 = 40.
            return (gas * Program.SettingsManager.Settings.GasTcvToCalore) / Program.SettingsManager.Settings.PowerTcvToCalorie;
        }

        /// <summary>
        /// 가스량을 전기량으로 환산하여 반환하는 함수, TCV를 사용하여 반환
        /// </summary>
        /// <param name="gas">가스량</param>
        /// <returns></returns>
        public static double? GasToPower(double? gas)
        {
            // null passes through.
            if (gas.HasValue)
            {
                // Shares the double overload's formula.
                return Core.GasToPower(gas.Value);
            }

            // Null input gives null output.
            return null;
        }
        #endregion

        #region public double PowerToPrimaryEnergy(double)
        /// <summary>
        /// 전력 1차 에너지 반환
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public static double PowerToPrimaryEnergy(double power)
        {
            // One multiplication by PowerFirstEnergyConversionFactor, read from the settings on
            // each call; there is no nullable overload, so callers unwrap values first.
            return power * Program.SettingsManager.Settings.PowerFirstEnergyConversionFactor;
        }
        #endregion

        #region public double FuelToPrimaryEnergy(double)
        /// <summary>
        /// 연료 1차 에너지 반환
        /// </summary>
        /// <param name="fuel"></param>
        /// <returns></returns>
        public static double FuelToPrimaryEnergy(double fuel)
        {
            // Multiplies by FuelFirstEnergyConversionFactor; the input's unit is whatever the
            // caller supplies, as no conversion happens here.
            return fuel * Program.SettingsManager.Settings.FuelFirstEnergyConversionFactor;
        }
        #endregion

        #region public double DistrictHeatingPrimaryEnergy(double)
        /// <summary>
        /// 지역난방 1차 에너지 반환
        /// </summary>
        /// <param name="districtHeating"></param>
        /// <returns></returns>
        public static double DistrictHeatingPrimaryEnergy(double districtHeating)
        {
            // Multiplies by DistrictHeatingFirstEnergyConversionFactor from the settings.
            return districtHeating * Program.SettingsManager.Settings.DistrictHeatingFirstEnergyConversionFactor;
        }
        #endregion

        #region public double DistrictCoolingPrimaryEnergy(double)
        /// <summary>
        /// 지역냉방 1차 에너지 반환
        /// </summary>
        /// <param name="districtCooling"></param>
        /// <returns></returns>
        public static double DistrictCoolingPrimaryEnergy(double districtCooling)
        {
            // Multiplies by DistrictCoolingFirstEnergyConversionFactor, a separate setting from
            // the heating factor, so the two can differ.
            return districtCooling * Program.SettingsManager.Settings.DistrictCoolingFirstEnergyConversionFactor;
        }
        #endregion
    }
}
