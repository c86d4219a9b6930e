/*
 * Stores yearly electricity rate rows and equipment replacement records in the database, and
 * builds chart series of renewable generation for one building. The two record models load their
 * list once in the constructor. Each of their Add, Edit and Remove calls opens its own
 * BemsEntities context, saves, and reports the outcome as an ActionResult instead of throwing. The
 * generation model keeps a building, a period and a time range in fields, then fills parallel
 * DataValue series and comparison ratios. It takes them from EnergyGeneration and the daily trend
 * loader, or from random numbers when the settings' Demonstration flag is on. Everything is
 * computed in the constructor, so callers only read properties afterwards.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 전력 단가 관리에 대한 모델
    /// </summary>
    public class PowerPriceViewModel
    {
        /// <summary>
        /// 전력 단가 정보를 가져옵니다.
        /// </summary>
        public List<PowerPrice> PowerPrices { get; private set; }

        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="buildingId">건물의 구분아이디</param>
        /// <param name="year">조회 년도</param>
        public PowerPriceViewModel(Guid buildingId, int year)
        {
            PowerPrices = new List<PowerPrice>();

            // The context is disposed right after this query, and Add, Edit and Remove each use
            // their own context, so those calls never change PowerPrices; build a new model to see
            // their effect.
            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                // Building and billing year together select the rows, and Add refuses a second row
                // for the same pair, so this list normally holds zero or one entry.
                PowerPrices = entity.PowerPrice.Where(w => w.BuildingId == buildingId).Where(w => w.BillingYear == year).OrderBy(o => o.BillingYear).ToList();
            }
        }

        /// <summary>
        /// 전력 단가 정보를 추가 합니다.
        /// </summary>
        /// <param name="price">전력 단가 정보</param>
        /// <returns>추가된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Add(PowerPrice price)
        {
            // The result goes back as constructed when the insert succeeds; only the duplicate
            // branch and the catch set State and Message.
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Building and billing year act as the key: a second rate row for the same
                    // pair gets AlreadyExist instead of an insert, so an existing year's rates are
                    // changed through Edit.
                    if (!entity.PowerPrice.Where(w => w.BuildingId == price.BuildingId).Where(w => w.BillingYear == price.BillingYear).Any())
                    {
                        // The object returned by NewPowerPrice is the one added to the context,
                        // not the passed price instance.
                        entity.PowerPrice.Add(price.NewPowerPrice());

                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;
                        // The message names the conflicting year, for example the translated
                        // already-exists text followed by '2024' in quotes.
                        result.Message = $"{Translation.ItemAlreadyMessage} '{price.BillingYear}'";
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the existence query or SaveChanges is reported as Other
                    // with its message, so a database failure reaches the caller as a result value
                    // and not as a throw.
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 전력 단가 정보를 수정 합니다.
        /// </summary>
        /// <param name="price">전력 단가 정보</param>
        /// <returns>수정된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Edit(PowerPrice price)
        {
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The row is found by the same building and year pair that Add uses as its
                    // key; SingleOrDefault throws when more than one row matches, and the catch
                    // turns that into Other.
                    var item = entity.PowerPrice.Where(w => w.BuildingId == price.BuildingId).Where(w => w.BillingYear == price.BillingYear).SingleOrDefault();
                    if (item != null)
                    {
                        // Only the four rate values are copied; building and year only identify
                        // the row, so moving rates to another year means Remove followed by Add.
                        item.BaseRate = price.BaseRate;
                        item.SummerRate = price.SummerRate;
                        item.WinterRate = price.WinterRate;
                        item.OtherRate = price.OtherRate;

                        // The item was loaded by this context, so its changed properties are
                        // tracked and written by SaveChanges without attaching price.
                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 전력 단가 정보를 제거 합니다.
        /// </summary>
        /// <param name="price">전력 단가 정보</param>
        /// <returns>제거된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Remove(PowerPrice price)
        {
            // Same lookup and outcomes as Edit, but the matched row is deleted.
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Only BuildingId and BillingYear of price are read; its rate values play no
                    // part in finding the row.
                    var item = entity.PowerPrice.Where(w => w.BuildingId == price.BuildingId).Where(w => w.BillingYear == price.BillingYear).SingleOrDefault();
                    if (item != null)
                    {
                        entity.PowerPrice.Remove(item);

                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 전력 단가 정보를 제거 합니다.
        /// </summary>
        /// <param name="buildingId">빌딩의 구분아이디</param>
        /// <param name="year">전력단가의 조회년도</param>
        /// <returns>제거된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Remove(Guid buildingId, int year)
        {
            // Same lookup and outcomes as the other Remove, for callers that hold only the
            // building id and the year.
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // No matching row gives EntityNotFound; more than one throws inside
                    // SingleOrDefault and ends as Other.
                    var item = entity.PowerPrice.Where(w => w.BuildingId == buildingId).Where(w => w.BillingYear == year).SingleOrDefault();
                    if (item != null)
                    {
                        entity.PowerPrice.Remove(item);

                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// 교체 이력에 대한 모델
    /// </summary>
    public class ReplacementHistoryViewModel
    {
        /// <summary>
        /// 교체 이력 정보를 가져옵니다.
        /// </summary>
        public List<ReplacementHistory> ReplacementHistories { get; private set; }

        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="searchWord">특정 단어로 조회할 경우의 키워드 정보</param>
        public ReplacementHistoryViewModel(string searchWord = null)
        {
            // ReplacementHistories stays this empty list when the table has no rows, because the
            // filtered query below only runs after Any finds rows.
            ReplacementHistories = new List<ReplacementHistory>();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                if (entity.ReplacementHistory.Any())
                {
                    // Keeps records whose Remarks contain searchWord, or all records when no word
                    // is given, oldest CreateTime first; the query does not filter by building.
                    ReplacementHistories = entity.ReplacementHistory.Where(w => searchWord == null || w.Remarks.Contains(searchWord)).OrderBy(o => o.CreateTime).ToList();
                }
            }
        }

        /// <summary>
        /// 교체 이력 정보를 추가 합니다.
        /// </summary>
        /// <param name="history">교체 이력</param>
        /// <returns>추가된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Add(ReplacementHistory history)
        {
            // Unlike rate rows, replacement records have no duplicate check, so every successful
            // call inserts one new record built by NewReplacementHistory.
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    entity.ReplacementHistory.Add(history.NewReplacementHistory());

                    entity.SaveChanges();
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 교체 이력 정보를 수정 합니다.
        /// </summary>
        /// <param name="history">교체 이력</param>
        /// <returns>수정된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Edit(ReplacementHistory history)
        {
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // ReplacementId identifies the record; when no record has that id,
                    // SingleOrDefault yields null and the result becomes EntityNotFound.
                    var item = entity.ReplacementHistory.Where(w => w.ReplacementId == history.ReplacementId).SingleOrDefault();
                    if (item != null)
                    {
                        // Only date, remarks and manager are overwritten; other stored columns,
                        // such as CreateTime used for ordering, keep their values.
                        item.ReplacementDate = history.ReplacementDate;
                        item.Remarks = history.Remarks;
                        item.Manager = history.Manager;

                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 교체 이력 정보를 제거 합니다.
        /// </summary>
        /// <param name="id">교체 이력의 일련번호</param>
        /// <returns>제거된 데이터의 대한 작업 결과입니다.</returns>
        public ActionResult Remove(int id)
        {
            ActionResult result = new ActionResult();

            using (var entity = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The record is looked up by its id before removal, so an unknown id is
                    // reported as EntityNotFound rather than raised by SaveChanges.
                    var item = entity.ReplacementHistory.Where(w => w.ReplacementId == id).SingleOrDefault();
                    if (item != null)
                    {
                        entity.ReplacementHistory.Remove(item);

                        entity.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception e)
                {
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// 에너지 분석에 대한 모델입니다.
    /// </summary>
    public class GenerationAnalysisViewModel
    {
        /// <summary>
        /// The constructor arguments are kept here because DataBinding and DemoBinding take no
        /// parameters and read only these fields.
        /// </summary>
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime;
        private DateTime _toTime;

        /// <summary>
        /// Aggregated generation for the whole requested period, exposed as EnergyYield; in demo
        /// mode it is a default-constructed EnergyGeneration.
        /// </summary>
        private EnergyGeneration _energyGeneration;
        /// <summary>
        /// The comparison and rate fields start as null and stay null in every case the binding
        /// methods never assign, such as the per-source rates in the custom range and both
        /// comparisons in demo mode.
        /// </summary>
        private double? _firstComparison;
        private double? _secondComparison;
        private double? _solarRate;
        private double? _geothermalRate;
        private double? _fuelCellRate;
        private double? _fuelCellHeatRate;

        /// <summary>
        /// 조회 건물 정보를 가져옵니다.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        /// <summary>
        /// 조회된 에너지 총합 정보를 가져옵니다.
        /// </summary>
        public EnergyGeneration EnergyYield => _energyGeneration;

        /// <summary>
        /// 첫번째 비교 대상의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 평균을 비교합니다.<br />
        /// 조회 기간이 날짜별인 경우 전날 대비 금일의 생산 에너지를 비교합니다.<br />
        /// 조회 기간이 월별인 경우 전월 대비 금월의 생산 에너지를 비교합니다.<br />
        /// 조회 기간이 년도별인 경우 전년 대비 본년의 생산 에너지를 비교합니다.
        /// </summary>
        public double? FirstComparison => _firstComparison;

        /// <summary>
        /// 두번째 비교 대상의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 생산 에너지의 증감을 비교합니다.<br />
        /// 조회 기간이 날짜별인 경우 작년 같은 날 대비 생산 에너지를 비교합니다.<br />
        /// 조회 기간이 월별인 경우 작년 같은 달 대비 생산 에너지를 비교합니다.<br />
        /// 조회 기간이 년도별인 경우 null 입니다.
        /// </summary>
        public double? SecondComparison => _secondComparison;

        /// <summary>
        /// 조회 기간 대비 태양광 발전 에너지의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 태양광 발전 에너지의 증감이 없기 때문에 null 입니다.<br />
        /// 조회 기간이 날짜별인 경우 하루 전 태양광 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 월별인 경우 지난 달 태양광 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 년도별인 경우 작년 태양광 발전 에너지 대비 증감율을 표시합니다.
        /// </summary>
        public double? SolarRate => _solarRate;

        /// <summary>
        /// 조회 기간 대비 지열 발전 에너지의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 지열 발전 에너지의 증감이 없기 때문에 null 입니다.<br />
        /// 조회 기간이 날짜별인 경우 하루 전 지열 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 월별인 경우 지난 달 지열 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 년도별인 경우 작년 지열 발전 에너지 대비 증감율을 표시합니다.
        /// </summary>
        public double? GeothermalRate => _geothermalRate;

        /// <summary>
        /// 조회 기간 대비 연료전지 발전 에너지의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 연료전지 발전 에너지의 증감이 없기 때문에 null 입니다.<br />
        /// 조회 기간이 날짜별인 경우 하루 전 연료전지 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 월별인 경우 지난 달 연료전지 발전 에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 년도별인 경우 작년 연료전지 발전 에너지 대비 증감율을 표시합니다.
        /// </summary>
        public double? FuelCellRate => _fuelCellRate;

        /// <summary>
        /// 조회 기간 대비 연료전지 발전 열에너지의 증감율을 가져옵니다.<br />
        /// 조회 기간이 시간별인 경우 각 시간대별 연료전지 발전 열에너지의 증감이 없기 때문에 null 입니다.<br />
        /// 조회 기간이 날짜별인 경우 하루 전 연료전지 발전 열에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 월별인 경우 지난 달 연료전지 발전 열에너지 대비 증감율을 표시합니다.<br />
        /// 조회 기간이 년도별인 경우 작년 연료전지 발전 열에너지 대비 증감율을 표시합니다.
        /// </summary>
        public double? FuelCellHeatRate => _fuelCellHeatRate;

        /// <summary>
        /// 태양광 발전에 대한 에너지 정보를 가져옵니다.
        /// </summary>
        public List<DataValue> SolarPoints { get; }

        /// <summary>
        /// 지열 발전에 대한 에너지 정보를 가져옵니다.
        /// </summary>
        public List<DataValue> GeothermalPoints { get; }

        /// <summary>
        /// 연료전지 발전에 대한 에너지 정보를 가져옵니다.
        /// </summary>
        public List<DataValue> FuelCellPoints { get; }

        /// <summary>
        /// 연료전지 발전 열에너지에 대한 에너지 정보를 가져옵니다.
        /// </summary>
        public List<DataValue> FuelCellHeatPoints { get; }

        /// <summary>
        /// 생산된 에너지에 대한 정보를 가져옵니다.
        /// </summary>
        public List<DataValue> EnergyYieldPoints { get; }

        /// <summary>
        /// 이전 에너지 대비 정보를 가져옵니다.<br />
        /// 날짜별인 경우 하루 전이 비교 대상, 월별인 경우 한달 전이 비교 대상, 년도별인 경우 전년이 비교 대상입니다.
        /// </summary>
        public List<DataValue> PreviousPoints { get; }

        /// <summary>
        /// 과거 에너지 대비 정보를 가져옵니다.<br />
        /// 날짜별인 경우 작년이 비교 대상, 월별인 경우 작년이 비교 대상입니다.
        /// </summary>
        public List<DataValue> PastPoints { get; }

        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="buildingId">건물의 구분아이디</param>
        /// <param name="period">조회 기간</param>
        /// <param name="fromTime">조회 시작 시간</param>
        /// <param name="toTime">조회 끝 시간</param>
        public GenerationAnalysisViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            // All seven series exist before binding so that either path can append to them; a
            // series a period does not use, such as PastPoints for yearly, stays empty rather than
            // null.
            SolarPoints = new List<DataValue>();
            GeothermalPoints = new List<DataValue>();
            FuelCellPoints = new List<DataValue>();
            FuelCellHeatPoints = new List<DataValue>();
            EnergyYieldPoints = new List<DataValue>();
            PreviousPoints = new List<DataValue>();
            PastPoints = new List<DataValue>();

            // These must be stored before the binding call below, which reads nothing else.
            _buildingId = buildingId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;
            // The Demonstration setting is read once here, so changing it later does not affect a
            // model that is already built.
            if (Program.SettingsManager.Settings.Demonstration == false)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }
        }

        /// <summary>
        /// 데이터 바인딩
        /// </summary>
        private void DataBinding()
        {
            // 일간, 월간, 년간의 경우 계산할 데이터 일 수가 다르기 때문에...

            DateTime fromTime;
            // In the daily and monthly branches fromTime holds the previous comparison date and
            // toTime the same date one year earlier; they are not a range.
            DateTime toTime;

            // 일간 (00 ~ 24시)
            if (_period == SearchPeriod.Daily)
            {
                // A day is compared with the day before and with the same date a year earlier, for
                // example 2024-03-15 against 2024-03-14 and 2023-03-15; AddYears turns 2024-02-29
                // into 2023-02-28.
                fromTime = _fromTime.AddDays(-1);
                toTime = _fromTime.AddYears(-1);

                _energyGeneration = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day);

                EnergyGeneration previousGeneration = new EnergyGeneration(_buildingId, fromTime.Year, fromTime.Month, fromTime.Day);
                EnergyGeneration pastGeneration = new EnergyGeneration(_buildingId, toTime.Year, toTime.Month, toTime.Day);

                // Both overall comparisons use totals: the first against the previous day, the
                // second against the same day last year; the four per-source rates below use only
                // the previous day.
                _firstComparison = Helper.GetRelativeRatio(_energyGeneration.Total, previousGeneration.Total);
                _secondComparison = Helper.GetRelativeRatio(_energyGeneration.Total, pastGeneration.Total);

                _solarRate = Helper.GetRelativeRatio(_energyGeneration.Solar, previousGeneration.Solar);
                _geothermalRate = Helper.GetRelativeRatio(_energyGeneration.GeothermalToKwh, previousGeneration.GeothermalToKwh);
                _fuelCellRate = Helper.GetRelativeRatio(_energyGeneration.FuelCell, previousGeneration.FuelCell);
                _fuelCellHeatRate = Helper.GetRelativeRatio(_energyGeneration.FuelCellHeatToKwh, previousGeneration.FuelCellHeatToKwh);

                // One loader serves all three days, and each Load result must hold at least 96
                // entries, because the loop below reads indexes 0 to 95 directly.
                var loader = new DailyEnergyTrendLoader(_buildingId, true);
                var todayDatas = loader.Load(_fromTime);
                var previousDatas = loader.Load(fromTime);
                var pastDatas = loader.Load(toTime);

                // All seven series get the same 96 labels, produced by DailyTrendTime for each
                // index and formatted by TimeToString, so their points line up one to one.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var todayData = todayDatas[i];
                    var previousData = previousDatas[i];
                    var pastData = pastDatas[i];

                    string timeString = Helper.TimeToString(time);

                    // The null-conditional access leaves Value null, not zero, when the loader has
                    // no entry for a slot.
                    SolarPoints.Add(new DataValue { Name = timeString, Value = todayData?.Solar });
                    GeothermalPoints.Add(new DataValue { Name = timeString, Value = todayData?.GeothermalToKwh });
                    FuelCellPoints.Add(new DataValue { Name = timeString, Value = todayData?.FuelCell });
                    FuelCellHeatPoints.Add(new DataValue { Name = timeString, Value = todayData?.FuelCellHeatToKwh });
                    EnergyYieldPoints.Add(new DataValue { Name = timeString, Value = todayData?.GenerationTotal });
                    // The previous and past series carry only generation totals, not per-source
                    // values.
                    PreviousPoints.Add(new DataValue { Name = timeString, Value = previousData?.GenerationTotal });
                    PastPoints.Add(new DataValue { Name = timeString, Value = pastData?.GenerationTotal });
                }
            }
            // 월간 (해당월 일자)
            else if (_period == SearchPeriod.Monthly)
            {
                // A month is compared with the month before and with the same month a year
                // earlier, for example March 2024 against February 2024 and March 2023; AddMonths
                // clamps the day, so 2024-03-31 gives 2024-02-29.
                fromTime = _fromTime.AddMonths(-1);
                toTime = _fromTime.AddYears(-1);

                _energyGeneration = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month);

                EnergyGeneration previousGeneration = new EnergyGeneration(_buildingId, fromTime.Year, fromTime.Month);
                EnergyGeneration pastGeneration = new EnergyGeneration(_buildingId, toTime.Year, toTime.Month);

                _firstComparison = Helper.GetRelativeRatio(_energyGeneration.Total, previousGeneration.Total);
                _secondComparison = Helper.GetRelativeRatio(_energyGeneration.Total, pastGeneration.Total);

                _solarRate = Helper.GetRelativeRatio(_energyGeneration.Solar, previousGeneration.Solar);
                _geothermalRate = Helper.GetRelativeRatio(_energyGeneration.GeothermalToKwh, previousGeneration.GeothermalToKwh);
                _fuelCellRate = Helper.GetRelativeRatio(_energyGeneration.FuelCell, previousGeneration.FuelCell);
                _fuelCellHeatRate = Helper.GetRelativeRatio(_energyGeneration.FuelCellHeatToKwh, previousGeneration.FuelCellHeatToKwh);

                // The point count comes from the selected month alone, for example 31 for March or
                // 29 for February 2024, and the previous and past series get the same count.
                var daysInMonth = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);
                for (int i = 0; i < daysInMonth; i++)
                {
                    // Three EnergyGeneration objects are built per day, one for each of the three
                    // dates the chart compares.
                    var todayGeneration = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day);
                    var previousGeneration2 = fromTime.AddDays(i).Month == fromTime.Month ? new EnergyGeneration(_buildingId, fromTime.Year, fromTime.Month, fromTime.AddDays(i).Day) : null;
                    var pastGeneration2 = toTime.AddDays(i).Month == toTime.Month ? new EnergyGeneration(_buildingId, toTime.Year, toTime.Month, toTime.AddDays(i).Day) : null;

                    // The label is the day number of _fromTime.AddDays(i), formatted by
                    // DayToString.
                    string dateString = Helper.DayToString(_fromTime.AddDays(i).Day);

                    SolarPoints.Add(new DataValue { Name = dateString, Value = todayGeneration?.Solar });
                    GeothermalPoints.Add(new DataValue { Name = dateString, Value = todayGeneration?.GeothermalToKwh });
                    FuelCellPoints.Add(new DataValue { Name = dateString, Value = todayGeneration?.FuelCell });
                    FuelCellHeatPoints.Add(new DataValue { Name = dateString, Value = todayGeneration?.FuelCellHeatToKwh });
                    // Monthly points use Total from EnergyGeneration, while daily points use
                    // GenerationTotal from the trend loader.
                    EnergyYieldPoints.Add(new DataValue { Name = dateString, Value = todayGeneration?.Total });
                    PreviousPoints.Add(new DataValue { Name = dateString, Value = previousGeneration2?.Total });
                    PastPoints.Add(new DataValue { Name = dateString, Value = pastGeneration2?.Total });
                }
            }
            // 년간 (12개월)
            else if (_period == SearchPeriod.Yearly)
            {
                // A year is compared only with the year before, so secondComparison is set to null
                // and PastPoints is left empty.
                fromTime = _fromTime.AddYears(-1);

                _energyGeneration = new EnergyGeneration(_buildingId, _fromTime.Year);

                EnergyGeneration previousGeneration = new EnergyGeneration(_buildingId, fromTime.Year);

                _firstComparison = Helper.GetRelativeRatio(_energyGeneration.Total, previousGeneration.Total);
                _secondComparison = null;

                _solarRate = Helper.GetRelativeRatio(_energyGeneration.Solar, previousGeneration.Solar);
                _geothermalRate = Helper.GetRelativeRatio(_energyGeneration.GeothermalToKwh, previousGeneration.GeothermalToKwh);
                _fuelCellRate = Helper.GetRelativeRatio(_energyGeneration.FuelCell, previousGeneration.FuelCell);
                _fuelCellHeatRate = Helper.GetRelativeRatio(_energyGeneration.FuelCellHeatToKwh, previousGeneration.FuelCellHeatToKwh);

                // Month i is taken from _fromTime.AddMonths(i).Month, so with _fromTime in January
                // the loop gives January to December of that year, with the matching months of the
                // previous year in PreviousPoints.
                for (int i = 0; i < 12; i++)
                {
                    var month0 = new EnergyGeneration(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month);
                    var month1 = new EnergyGeneration(_buildingId, fromTime.Year, fromTime.AddMonths(i).Month);

                    // This label is formatted from a full DateTime, while the demo yearly branch
                    // passes a month number.
                    string dateString = Helper.MonthToShortString(_fromTime.AddMonths(i));

                    SolarPoints.Add(new DataValue { Name = dateString, Value = month0?.Solar });
                    GeothermalPoints.Add(new DataValue { Name = dateString, Value = month0?.GeothermalToKwh });
                    FuelCellPoints.Add(new DataValue { Name = dateString, Value = month0?.FuelCell });
                    FuelCellHeatPoints.Add(new DataValue { Name = dateString, Value = month0?.FuelCellHeatToKwh });
                    EnergyYieldPoints.Add(new DataValue { Name = dateString, Value = month0?.Total });
                    PreviousPoints.Add(new DataValue { Name = dateString, Value = month1?.Total });
                }
            }
            // 전체 (시간별)
            else
            {
                // Any other period is treated as a custom range: one total for the whole range
                // plus one point per hour.
                _energyGeneration = new EnergyGeneration(_buildingId, _fromTime, _toTime);

                // TotalHours can be fractional, and the loop runs while i < span, so a partial
                // last hour still gets a point; 2.5 hours gives points for i = 0, 1 and 2. If
                // _toTime is not after _fromTime, no points are added.
                var span = _toTime.Subtract(_fromTime).TotalHours;
                for (int i = 0; i < span; i++)
                {
                    var from = _fromTime.AddHours(i);
                    var g = new EnergyGeneration(_buildingId, from);

                    // Each point is labelled with the end of its hour, so the hour starting at
                    // 09:00 is labelled 10:00 as formatted by DateTimeToString.
                    var toTimeString = Helper.DateTimeToString(from.AddHours(1), true);

                    SolarPoints.Add(new DataValue { Name = toTimeString, Value = g?.Solar });
                    GeothermalPoints.Add(new DataValue { Name = toTimeString, Value = g?.GeothermalToKwh });
                    FuelCellPoints.Add(new DataValue { Name = toTimeString, Value = g?.FuelCell });
                    FuelCellHeatPoints.Add(new DataValue { Name = toTimeString, Value = g?.FuelCellHeatToKwh });
                    EnergyYieldPoints.Add(new DataValue { Name = toTimeString, Value = g?.Total });
                }

                // In this branch the first comparison is the mean of the hourly totals, not a
                // ratio; Average over nullable values skips nulls and returns null when none
                // remain, so totals 2, null and 4 give 3.
                _firstComparison = EnergyYieldPoints.Average(a => a.Value);
                // The second comparison is whatever EnumerableExt.Differnce derives from the same
                // hourly totals; the per-source rates are never assigned here and stay null.
                _secondComparison = EnumerableExt.Differnce(EnergyYieldPoints, a => a.Value);
            }
        }

        /// <summary>
        /// 데모 바인딩
        /// </summary>
        private void DemoBinding()
        {
            // Demo mode shows fixed per-source rates on every run, while the first and second
            // comparisons are never set and stay null.
            _energyGeneration = new EnergyGeneration();

            _solarRate = 19.9;
            _geothermalRate = -5.6;
            _fuelCellRate = 3.1;
            _fuelCellHeatRate = 1.8;

            // Each period branch below draws all its series from one of these generators.
            var solarRan = new Random();
            var geothermalRan = new Random();
            var fuelCellRan = new Random();
            var fuelCellHeatRan = new Random();

            var fromTime = _fromTime;

            switch (_period)
            {
                case SearchPeriod.Daily:
                    {
                        // The demo uses the same 96 slot labels as the real daily binding, so demo
                        // and real charts have the same shape.
                        for (var i = 0; i < Helper.DailyTrendPointCount; i++)
                        {
                            var trendTime = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));

                            // NextDouble returns values from zero up to but not including one, so
                            // each series stays below its multiplier, for example solar below 17
                            // and past totals below 23; totals are not sums of the sources.
                            SolarPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 17 });
                            GeothermalPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 18 });
                            FuelCellPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 19 });
                            FuelCellHeatPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 20 });
                            EnergyYieldPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 21 });
                            PreviousPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 22 });
                            PastPoints.Add(new DataValue { Name = trendTime, Value = solarRan.NextDouble() * 23 });
                        }
                        break;
                    }
                case SearchPeriod.Monthly:
                    {
                        // Days are counted from _fromTime's month, for example 28 points labelled
                        // 1 to 28 for February 2023.
                        int days = DateTime.DaysInMonth(fromTime.Year, fromTime.Month);
                        for (var i = 1; i <= days; i++)
                        {
                            string dateString = Helper.DayToString(i);

                            SolarPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 24 });
                            GeothermalPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 25 });
                            FuelCellPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 26 });
                            FuelCellHeatPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 27 });
                            EnergyYieldPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 28 });
                            PreviousPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 28 });
                            PastPoints.Add(new DataValue { Name = dateString, Value = geothermalRan.NextDouble() * 30 });
                        }
                        break;
                    }
                case SearchPeriod.Yearly:
                    {
                        for (var i = 1; i <= 12; i++)
                        {
                            // Months are labelled through the int overload of MonthToShortString;
                            // PastPoints stays empty, as it does in the real yearly binding.
                            string monthString = Helper.MonthToShortString(i);

                            SolarPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 31 });
                            GeothermalPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 32 });
                            FuelCellPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 33 });
                            FuelCellHeatPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 34 });
                            EnergyYieldPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 35 });
                            PreviousPoints.Add(new DataValue { Name = monthString, Value = fuelCellRan.NextDouble() * 36 });
                        }
                        break;
                    }
                default:
                    {
                        // Each pass adds a full set of 24 points, and passes repeat while the
                        // day-stepped time is before _toTime, so a 36-hour range runs twice and
                        // gives 48 points with labels 1 to 24 repeated.
                        while (fromTime < _toTime)
                        {
                            for (int i = 0; i < 24; i++)
                            {
                                // Adding one makes the labels run from 1 to 24 instead of 0 to 23.
                                string hourString = Helper.HourToString(i + 1);

                                SolarPoints.Add(new DataValue { Name = hourString, Value = fuelCellHeatRan.NextDouble() * 37 });
                                GeothermalPoints.Add(new DataValue { Name = hourString, Value = fuelCellHeatRan.NextDouble() * 38 });
                                FuelCellPoints.Add(new DataValue { Name = hourString, Value = fuelCellHeatRan.NextDouble() * 39 });
                                FuelCellHeatPoints.Add(new DataValue { Name = hourString, Value = fuelCellHeatRan.NextDouble() * 40 });
                                EnergyYieldPoints.Add(new DataValue { Name = hourString, Value = fuelCellHeatRan.NextDouble() * 41 });
                            }

                            // Stepping by whole days ends the loop; PreviousPoints and PastPoints
                            // are never filled in this branch.
                            fromTime = fromTime.AddDays(1);
                        }
                        break;
                    }
            }
        }
    }
}
