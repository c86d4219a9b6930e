/*
 * Backs the trend, cost, log, fuel cell and cooling setting screens by turning meter records and
 * database rows into tables, lists and figures the forms can bind to. Each view model does all its
 * work in its constructor or in one method call, and checks the global demonstration flag to
 * choose between reading real records and filling random values. MultiTrendViewModel builds a
 * 15-minute time grid first and then drops readings into it by formatted time key.
 * CoolingSettingViewModel opens a fresh database context for every operation and reports caught
 * exceptions through ViewModelExceptionHelper before turning them into an ActionResult.
 */
using MelroLix.Extensions;
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 멀티 트랜드 화면을 위한 View Model
    /// </summary>
    public class MultiTrendViewModel
    {
        /// <summary>
        /// 계측점 정보를 관리한다.
        /// </summary>
        public class MeterPoint
        {
            /// <summary>
            /// Set once by the constructor and exposed only through getters, so a point cannot
            /// change after it is added to a search list.
            /// </summary>
            private string _Name;
            private Guid _MeterId;
            private DataValueType _ValueType;

            /// <summary>
            /// 계측점 이름
            /// </summary>
            public string Name
            {
                get { return _Name; }
            }

            /// <summary>
            /// 계측기 ID
            /// </summary>
            public Guid MeterId
            {
                get { return _MeterId; }
            }

            /// <summary>
            /// 데이터 유형
            /// </summary>
            public DataValueType ValueType
            {
                get { return _ValueType; }
            }

            /// <summary>
            /// 데이터 컬럼 정보
            /// </summary>
            /// <param name="name"></param>
            /// <param name="meterId"></param>
            /// <param name="valueType"></param>
            public MeterPoint(string name, Guid meterId, DataValueType valueType)
            {
                _Name = name;
                _MeterId = meterId;
                _ValueType = valueType;
            }
        }

        public MultiTrendViewModel()
        {

        }
        
        /// <summary>
        /// 시작일 부터 종료일까지 15분 간격으로 멀티트랜드 데이터를 조회한다.
        /// </summary>
        /// <param name="fromTime">시작일</param>
        /// <param name="toTime">종료일</param>
        /// <param name="points">계측점</param>
        /// <returns></returns>
        public DataTable Search(DateTime fromTime, DateTime toTime, List<MeterPoint> points)
        {
            // The first three columns are text and hold the same instant three ways; every meter
            // column follows them, which is why the binding methods write to index i + 3.
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("날짜와시간"));
            table.Columns.Add(new DataColumn("날짜"));
            table.Columns.Add(new DataColumn("시간"));
            // Keying on the full date-and-time text lets the binding methods find a row with
            // Rows.Find by formatting a record time the same way, instead of scanning the rows.
            table.PrimaryKey = new DataColumn[] { table.Columns[0] };

            // Column names join the point name and its value type description; when two points
            // would produce the same column name, the later one gets a numbered suffix.
            points.ForEach(point =>
            {
                string columnName = point.Name + " " + point.ValueType.ToDescription();
                string uniqueName = columnName;
                for (int n = 2; table.Columns.Contains(uniqueName); n++) uniqueName = columnName + " (" + n + ")";
                table.Columns.Add(new DataColumn(uniqueName, typeof(double)));
            });

            // Both ends are inclusive: from 09:00 to 10:00 gives five rows, 09:00, 09:15, 09:30,
            // 09:45 and 10:00. Rows step from fromTime, so a start of 09:05 gives rows at 09:05,
            // 09:20 and so on.
            for (DateTime dt = fromTime; dt <= toTime; dt = dt.AddMinutes(15))
            {
                DataRow row = table.NewRow();
                row["날짜와시간"] = string.Format("{0:yyyy-MM-dd HH:mm}", dt);
                row["날짜"] = string.Format("{0:yyyy-MM-dd}", dt);
                row["시간"] = string.Format("{0:HH:mm}", dt);

                // Every meter cell starts as DBNull, so a time with no record, or a point whose
                // kind and value type match no branch below, stays empty instead of showing zero.
                for (int c = 3; c < table.Columns.Count; c++) row[c] = DBNull.Value;

                table.Rows.Add(row);
            }

            // The grid is complete before either binding runs; both only fill existing rows and
            // never add or remove one.
            if (Program.SettingsManager.Settings.Demonstration)
            {
                DemoBinding(fromTime, toTime, table);
            }
            else
            {
                DataBinding(fromTime, toTime, table, points);
            }
            return table;
        }

        /// <summary>
        /// Points are walked by index rather than by name because the cell to fill is the point's
        /// position plus the three leading text columns; for the second point (i = 1) the value
        /// goes to column 4.
        /// </summary>
        private void DataBinding(DateTime fromTime, DateTime toTime, DataTable table, List<MeterPoint> points)
        {
            for (int i = 0; i < points.Count; i++)
            {
                var point = points[i];
                // The meter kind picks which record source is read, and the point's value type
                // then picks the field. A pairing that is not handled, for example a Power meter
                // asked for anything but Watt, reads nothing and leaves the column at DBNull.
                var kind = Core.GetMeterKind(point.MeterId);
                switch (kind)
                {
                    case MeterKind.Power:
                        if (point.ValueType == DataValueType.WattHour)
                        {
                            Core.GetPowerRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                // A record whose time, formatted to the minute, is not one of the
                                // grid rows is dropped. A reading at 09:07 on a grid that starts
                                // at 09:00 is never shown, and seconds are cut off by the format.
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.WattHour;
                            });
                        }
                        break;

                    case MeterKind.Gas:
                        if (point.ValueType == DataValueType.CubieMeter)
                        {
                            Core.GetGasRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.CubicMeter;
                            });
                        }
                        break;

                    case MeterKind.Calorie:
                        if (point.ValueType == DataValueType.Kilocalorie)
                        {
                            Core.GetCalorieRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.Kilocalorie;
                            });
                        }
                        break;

                    case MeterKind.Solar:
                        if (point.ValueType == DataValueType.KilowattHour)
                        {
                            Core.GetSolarRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.KilowattHour;
                            });
                        }
                        break;

                    case MeterKind.Geothermal:
                        if (point.ValueType == DataValueType.Kilocalorie)
                        {
                            Core.GetGeothermalRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.Kilocalorie;
                            });
                        }
                        break;

                    case MeterKind.FuelCell:
                        // Fuel cell records carry both electricity and heat, so the value type is
                        // checked inside the loop per record rather than once before the query.
                        Core.GetFuelCellRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                        {
                            DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                            if (target != null)
                            {
                                if (point.ValueType == DataValueType.KilowattHour) target[i + 3] = f.KilowattHour;
                                else if (point.ValueType == DataValueType.Kilocalorie) target[i + 3] = f.Kilocalorie;
                            }
                        });
                        break;

                    case MeterKind.AirQuality:
                        // Air quality records hold several measurements, so one query serves every
                        // air quality value type and the switch copies only the field the point
                        // asks for; any other value type leaves the column empty.
                        Core.GetAirQualityRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                        {
                            DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                            // Returning here only skips this record inside the ForEach lambda; the
                            // remaining records are still processed.
                            if (target == null) return;
                            switch (point.ValueType)
                            {
                                case DataValueType.Temperature:
                                    target[i + 3] = f.Temperature;
                                    break;

                                case DataValueType.RelativeHumidity:
                                    target[i + 3] = f.RelativeHumidity;
                                    break;

                                case DataValueType.CarbonDioxide:
                                    target[i + 3] = f.CarbonDioxide;
                                    break;

                                case DataValueType.CarbonMonoxide:
                                    target[i + 3] = f.CarbonMonoxide;
                                    break;

                                case DataValueType.ParticulateMatterTen:
                                    target[i + 3] = f.ParticulateMatterTen;
                                    break;

                                case DataValueType.ParticulateMatterTwoPointFive:
                                    target[i + 3] = f.ParticulateMatterTwoPointFive;
                                    break;

                                case DataValueType.ParticulateMatterOne:
                                    target[i + 3] = f.ParticulateMatterOne;
                                    break;

                                case DataValueType.Formaldehyde:
                                    target[i + 3] = f.Formaldehyde;
                                    break;

                                case DataValueType.TotalVolatileOrganicCompounds:
                                    target[i + 3] = f.TotalVolatileOrganicCompounds;
                                    break;
                            }
                        });
                        break;

                    case MeterKind.Water:
                        if (point.ValueType == DataValueType.TotalFlow)
                        {
                            Core.GetWaterRecords(fromTime, toTime, point.MeterId).ForEach(f =>
                            {
                                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime));
                                if (target != null) target[i + 3] = f.TotalFlow;
                            });
                        }
                        break;
                }
            }
        }

        private void DemoBinding(DateTime fromTime, DateTime toTime, DataTable table)
        {
            // Demo mode ignores the points list and the meters entirely: every meter column of
            // every grid row gets a fresh random value in the range 0 to just under 100.
            Random r = new Random();
            for (DateTime dt = fromTime; dt <= toTime; dt = dt.AddMinutes(15))
            {
                // The lookup repeats the grid's own 15-minute step from fromTime, so every row
                // built in Search is found here.
                DataRow target = table.Rows.Find(string.Format("{0:yyyy-MM-dd HH:mm}", dt));
                if (target != null)
                {
                    // k is the number of meter columns, the column count minus the three text
                    // columns; with two points there are five columns, so k is 2 and columns 3 and
                    // 4 are filled.
                    for (int i = 0, k = table.Columns.Count - 3; i < k; i++)
                    {
                        target[i + 3] = r.NextDouble() * 100;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 전력비 분석 화면을 위한 View Model
    /// </summary>
    public class PowerCostAnalysisViewModel
    {
        /// <summary>
        /// Building and period come from the constructor and are read by whichever binding method
        /// runs; the computed results below are written only once, during construction.
        /// </summary>
        private Guid _BuildingId;
        private DateTime _FromTime;
        private DateTime _ToTime;

        private PowerCost _SelectedPeriodCost;
        private string _RatePlanName;

        /// <summary>
        /// Nullable so the screen can tell a missing figure from zero; the binding methods fill
        /// them from PowerCost totals and Helper.GetRelativeRatio.
        /// </summary>
        private double? _SamePeriodLastYearCost;
        private double? _AverageAnnualCost;
        private double? _RateToLastYear;

        /// <summary>
        /// 건물 목록
        /// </summary>
        public static List<Building> Buildings
        {
            // Not cached: each read calls Core.GetBuildings again and returns a new list.
            get { return Core.GetBuildings(true); }
        }

        /// <summary>
        /// 선택한 기간 전력비 정보
        /// </summary>
        public PowerCost SelectedPeriodCost
        {
            get { return _SelectedPeriodCost; }
        }

        /// <summary>
        /// 현재 요금제 명칭
        /// </summary>
        public string RatePlanName
        {
            get { return _RatePlanName; }
        }

        /// <summary>
        /// 전년도 동기간 전력비
        /// </summary>
        public double? SamePeriodLastYearCost
        {
            get { return _SamePeriodLastYearCost; }
        }

        /// <summary>
        /// 연평균 전력비
        /// </summary>
        public double? AverageAnnualCost
        {
            get { return _AverageAnnualCost; }
        }

        /// <summary>
        /// 전년도 동기간비
        /// </summary>
        public double? RateToLastYear
        {
            get { return _RateToLastYear; }
        }

        /// <summary>
        /// 최근 1년간 월 전력비
        /// </summary>
        public List<DataValue> MonthlyCostPoints { get; private set; }

        /// <summary>
        /// 최근 1년간 월 전력 사용량
        /// </summary>
        public List<DataValue> MonthlyConsumptionPoints { get; private set; }

        public PowerCostAnalysisViewModel(Guid buildingId, DateTime fromTime, DateTime toTime)
        {
            this.MonthlyCostPoints = new List<DataValue>();
            this.MonthlyConsumptionPoints = new List<DataValue>();

            // The building is used without a null check, so buildingId must name an existing
            // building or reading its rate plan name throws.
            Building building = Core.GetBuilding(buildingId, true);
            this._BuildingId = buildingId;
            this._FromTime = fromTime;
            this._ToTime = toTime;
            this._RatePlanName = building.PowerRatePlanName;

            if (Program.SettingsManager.Settings.Demonstration)
            {
                DemoBinding();
            }
            else
            {
                DataBinding();
            }
        }

        private void DataBinding()
        {
            _SelectedPeriodCost = new PowerCost(_BuildingId, _FromTime, _ToTime);
            // The comparison period is the same window moved back one year, using AddYears, so a
            // window ending on 29 February is compared with one ending on 28 February.
            PowerCost lastYearCost = new PowerCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1));
            _SamePeriodLastYearCost = lastYearCost.TotalCost;
            _RateToLastYear = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, lastYearCost.TotalCost);

            // Builds twelve one-month windows, oldest first and ending with the month that starts
            // at fromTime. If fromTime falls on day 15, the windows run from day 15 to day 15 of
            // the next month. The twelfth window starts at fromTime and is one month long,
            // whatever toTime is.
            for (int i = 11; i >= 0; i--)
            {
                DateTime start = _FromTime.AddMonths(-i);
                DateTime end = start.AddMonths(1);
                PowerCost powerCost = new PowerCost(_BuildingId, start, end);
                // The label is the full month name in the current culture, with no year, so the
                // twelve labels stay distinct only because the loop covers exactly twelve
                // consecutive months.
                MonthlyCostPoints.Add(new DataValue { Name = string.Format("{0:MMMM}", start), Value = powerCost.TotalCost });
                MonthlyConsumptionPoints.Add(new DataValue { Name = string.Format("{0:MMMM}", start), Value = powerCost.TotalConsumption });
            }

            // The annual average is the mean of the twelve monthly totals just added, so it
            // depends on the loop above having run first.
            _AverageAnnualCost = MonthlyCostPoints.Average(a => a.Value);
        }

        private void DemoBinding()
        {
            Random r1 = new Random();

            // The selected period and last-year figures still come from PowerCost here, built with
            // the extra true argument; only the twelve monthly points below are random.
            _SelectedPeriodCost = new PowerCost(_BuildingId, _FromTime, _ToTime, true);
            PowerCost lastYearCost = new PowerCost(_BuildingId, _FromTime.AddYears(-1), _ToTime.AddYears(-1), true);
            _SamePeriodLastYearCost = lastYearCost.TotalCost;
            _RateToLastYear = Helper.GetRelativeRatio(_SelectedPeriodCost.TotalCost, lastYearCost.TotalCost);

            for (int i = 11; i >= 0; i--)
            {
                DateTime start = _FromTime.AddMonths(-i);
                // Random monthly costs lie between 0 and just under 1000, and consumption between
                // 0 and just under 184. The two are drawn independently, so in demo mode cost and
                // consumption do not track each other.
                MonthlyCostPoints.Add(new DataValue { Name = string.Format("{0:MMMM}", start), Value = r1.NextDouble() * 1000 });
                MonthlyConsumptionPoints.Add(new DataValue { Name = string.Format("{0:MMMM}", start), Value = r1.NextDouble() * 184 });
            }

            _AverageAnnualCost = MonthlyCostPoints.Average(a => a.Value);
        }

        /// <summary>
        /// 입력한 건물에 설정한 검침일을 반환한다.
        /// </summary>
        /// <param name="buildingId">건물 ID</param>
        /// <returns></returns>
        public static int GetBillingDay(Guid buildingId)
        {
            // Falls back to day 1 both when the building is not found and when its
            // ElectricityBillDate is not set.
            Building building = Core.GetBuilding(buildingId, true);
            if (building != null)
            {
                return building.ElectricityBillDate ?? 1;
            }
            return 1;
        }
    }

    /// <summary>
    /// 시스템 로그 화면을 위한 View Model
    /// </summary>
    public class SystemLogViewModel
    {
        /// <summary>
        /// 이벤트 로그 목록
        /// </summary>
        public List<EventLog> EventLogs { get; private set; }

        /// <summary>
        /// 조회 조건을 입력받아 로그 목록을 조회한다.
        /// </summary>
        public SystemLogViewModel(SystemLogSearchCondition condition)
        {
            // A null condition leaves the list empty and skips the database entirely.
            EventLogs = new List<EventLog>();
            if (condition != null)
            {
                // The source is converted to int because the filter below compares it with the
                // log's integer Source column.
                int alarmSource = (int)condition.AlarmSource;
                using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
                {
                    // Only the time range, the keyword and the ordering are in this query, which
                    // runs in the database with both ends of the range included. The later source
                    // and level filters run in memory on the loaded list and keep its newest-first
                    // order.
                    EventLogs = db.EventLog.Where(w => w.EventTime >= condition.StartTime).Where(w => w.EventTime <= condition.EndTime).Where(w => w.Message.Contains(condition.Keyword)).OrderByDescending(w => w.EventTime).ToList();

                    // 로그 발생지가 정해지지 않았을 경우 검색조건에서 로그 발생지는 제거
                    if (condition.AlarmSource != AlarmSource.NotUse)
                    {
                        EventLogs = EventLogs.Where(w => w.Source == alarmSource).ToList();
                    }

                    // A cleared flag removes that level, and a set flag keeps it. Levels other
                    // than error, warning and information are never removed, and with all three
                    // flags cleared only those other levels remain.
                    if (!condition.FilterByError)
                    {
                        EventLogs = EventLogs.Where(w => w.EventLevel != (int)AlarmLevel.Error).ToList();
                    }

                    if (!condition.FilterByWarning)
                    {
                        EventLogs = EventLogs.Where(w => w.EventLevel != (int)AlarmLevel.Warning).ToList();
                    }

                    if (!condition.FilterByinformation)
                    {
                        EventLogs = EventLogs.Where(w => w.EventLevel != (int)AlarmLevel.Information).ToList();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 시스템 로그 조회를 위한 조건
    /// </summary>
    public class SystemLogSearchCondition
    {
        /// <summary>
        /// 로깅 시간 시작 부
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 로깅 시간 종료 부
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 오류 로그 포함 여부
        /// </summary>
        public bool FilterByError { get; set; }

        /// <summary>
        /// 경고 로그 포함 여부
        /// </summary>
        public bool FilterByWarning { get; set; }

        /// <summary>
        /// 정보 로그 포함 여부
        /// </summary>
        public bool FilterByinformation { get; set; }

        /// <summary>
        /// 로깅 발생지
        /// </summary>
        public AlarmSource AlarmSource { get; set; }

        /// <summary>
        /// 로깅 메시지와 매칭 시키려는 키워드. *은 사용할 필요가 없다.
        /// </summary>
        public string Keyword { get; set; }
    }

    internal static class ViewModelExceptionHelper
    {
        /// <summary>
        /// Turns an exception into one error alarm under the database error source. With operation
        /// "냉난방 설정 삭제" and an InvalidOperationException "x", the text is "냉난방 설정 삭제 실패 -
        /// InvalidOperationException: x". A blank operation drops the prefix.
        /// </summary>
        public static void Report(Exception exception, string operation)
        {
            // A null exception is ignored, so callers can pass whatever they caught without
            // checking it.
            if (exception == null)
            {
                return;
            }

            string message = string.IsNullOrWhiteSpace(operation)
                ? exception.GetType().Name + ": " + exception.Message
                : operation + " 실패 - " + exception.GetType().Name + ": " + exception.Message;

            try
            {
                // Nothing is sent when no AlarmManager exists. Because callers call this from
                // their own catch blocks, the empty catch below keeps a failing report from
                // replacing the original error.
                Program.AlarmManager?.Report(typeof(ViewModelExceptionHelper), AlarmSource.DatabaseError, AlarmLevel.Error, message);
            }
            catch
            {
                // 실패 메시지 저장 도중 한 번 더 예외가 발생하지 않도록 방지
            }
        }
    }

    /// <summary>
    /// 연료전지열량계 트랜드 화면을 위한 View Model
    /// </summary>
    public class FuelCellCalorieTrendViewModel
    {
        private DateTime _fromTime;
        private DateTime _toTime;
        private Guid _fuelCellId;

        /// <summary>
        /// 가장 첫번째 데이터 값
        /// </summary>
        public double? FirstValue
        {
            // Null when the list is missing or empty; otherwise the value of the earliest point,
            // since both bindings add points in time order.
            get { return PointValues?.FirstOrDefault() == null ? null : (double?)PointValues.FirstOrDefault().Value; }
        }

        /// <summary>
        /// 가장 마지막 데이터 값
        /// </summary>
        public double? LastValue
        {
            get { return PointValues?.LastOrDefault() == null ? null : (double?)PointValues.LastOrDefault().Value; }
        }

        /// <summary>
        /// 평균값
        /// </summary>
        public double? Average
        {
            get { return PointValues != null ? PointValues.Average(a => a.Value) : null; }
        }

        /// <summary>
        /// 첫번째 값과 마지막 값의 차이
        /// </summary>
        public double? Difference
        {
            get { return PointValues != null ? PointValues.Differnce(d => d.Value) : null; }
        }

        /// <summary>
        /// 데이터 건수
        /// </summary>
        public double? Count
        {
            // Returned as a nullable double rather than an int, so it can be shown alongside the
            // other summary figures; null only when PointValues is null.
            get { return PointValues?.Count; }
        }

        /// <summary>
        /// 트랜드 챠트에 표시할 데이터
        /// </summary>
        public List<DataValue> PointValues { get; private set; }

        public FuelCellCalorieTrendViewModel(Guid buildingId, DateTime fromTime, DateTime toTime, Guid fuelCellId)
        {
            // The list is created before either binding runs because both bindings append to it;
            // the summary properties above are computed from it on every read.
            this.PointValues = new List<DataValue>();
            this._fromTime = fromTime;
            this._toTime = toTime;
            this._fuelCellId = fuelCellId;

            if (Program.SettingsManager.Settings.Demonstration)
            {
                DemoBinding();
            }
            else
            {
                DataBinding();
            }
        }

        private void DataBinding()
        {
            // Unlike the multi-trend grid, one point is added per returned record, with no
            // 15-minute snapping, so gaps in the records become gaps in the chart.
            List<FuelCellRecord> records = Core.GetFuelCellRecords(_fromTime, _toTime, _fuelCellId);
            // The correction logs come back as a map keyed by record time, so each record finds
            // its log with one lookup instead of a search.
            var correctionLogs = MeterValueCorrectionRepository.GetLogMap(
                "FuelCellCalorie", _fuelCellId, _fromTime, _toTime);

            records.ForEach(f =>
            {
                MeterValueCorrectionLog log;
                // When no log exists for this time, TryGetValue sets log to null, and the point is
                // then marked as not corrected with no received value or reason.
                correctionLogs.TryGetValue(f.RecordTime, out log);

                // Value is always the stored kilocalorie reading. For a corrected record,
                // ReceivedValue keeps what the meter originally sent and CorrectionReason keeps
                // why it was changed.
                PointValues.Add(new DataValue
                {
                    Name = string.Format("{0:yyyy-MM-dd HH:mm}", f.RecordTime),
                    Value = f.Kilocalorie,
                    ReceivedValue = log == null ? (double?)null : log.ReceivedValue,
                    Corrected = log != null,
                    CorrectionReason = log == null ? null : log.Reason
                });
            });
        }

        private void DemoBinding()
        {
            Random r = new Random();
            // One random point in the range 0 to just under 100 is added for every 15-minute step
            // from fromTime to toTime, both ends included; the fuel cell is not read.
            for (DateTime dt = _fromTime; dt <= _toTime; dt = dt.AddMinutes(15))
            {
                PointValues.Add(new DataValue { Name = string.Format("{0:yyyy-MM-dd HH:mm}", dt), Value = r.NextDouble() * 100 });
            }
        }

        /// <summary>
        /// 건물 목록
        /// </summary>
        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        /// <summary>
        /// 연료전지 목록
        /// </summary>
        public static List<FuelCell> GetFuelCells(Guid buildingId)
        {
            return Core.GetFuelCells(buildingId, true);
        }
    }

    public class CoolingSettingViewModel
    {
        public List<CoolingSetting> CoolingSettings { get; private set; }

        /// <summary>
        /// Loads every cooling setting for all buildings, oldest first, into a list that is read
        /// once; later Add, Edit or Remove calls do not refresh it.
        /// </summary>
        public CoolingSettingViewModel()
        {
            this.CoolingSettings = new List<CoolingSetting>();
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                this.CoolingSettings = db.CoolingSetting.OrderBy(o => o.CreateTime).ToList();
            }
        }

        /// <summary>
        /// 입력한 냉난방 설정 정보를 데이터베이스에 저장한다.
        /// </summary>
        /// <param name="coolingSetting">냉난방 설정 정보</param>
        /// <returns></returns>
        public ActionResult Add(CoolingSetting coolingSetting)
        {
            ActionResult result = new ActionResult();
            // At most one setting may exist per building. The check runs in its own context before
            // this one opens, so it reads the database state at the moment of the call.
            if (!Exist(coolingSetting.BuildingId))
            {
                using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // The object passed in is not added itself; the entity comes from
                        // coolingSetting.NewCoolingSetting().
                        db.CoolingSetting.Add(coolingSetting.NewCoolingSetting());
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "냉난방 설정 등록");
                        result.State = ActionState.Other;
                        // On failure the exception is already reported, and the caller gets its
                        // message in the result. On success the result is returned as it was
                        // created.
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                // The state is DuplicatedName, but the clash is on the building, and the message
                // names the building.
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + coolingSetting.BuildingName + "'";
            }
            return result;
        }

        /// <summary>
        /// 입력한 냉난방 설정 정보로 데이터베이스를 수정한다.
        /// </summary>
        /// <param name="coolingSetting">냉난방 설정 정보</param>
        /// <returns></returns>
        public ActionResult Edit(CoolingSetting coolingSetting)
        {
            ActionResult result = new ActionResult();
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row has the id; that lands in the
                    // catch and is returned as ActionState.Other.
                    var entity = db.CoolingSetting.Where(w => w.CoolingSettingId == coolingSetting.CoolingSettingId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The new building may be the setting's current building, but not one
                        // already used by a different setting; the entity's own row is left out of
                        // the check so saving a setting unchanged is allowed.
                        if (!db.CoolingSetting.Where(w => w.CoolingSettingId != entity.CoolingSettingId).Where(w => w.BuildingId == coolingSetting.BuildingId).Any())
                        {
                            // Only the building and the twelve monthly values are copied onto the
                            // tracked entity; every other column keeps its stored value.
                            entity.BuildingId = coolingSetting.BuildingId;
                            entity.January = coolingSetting.January;
                            entity.February = coolingSetting.February;
                            entity.March = coolingSetting.March;
                            entity.April = coolingSetting.April;
                            entity.May = coolingSetting.May;
                            entity.June = coolingSetting.June;
                            entity.July = coolingSetting.July;
                            entity.August = coolingSetting.August;
                            entity.September = coolingSetting.September;
                            entity.October = coolingSetting.October;
                            entity.November = coolingSetting.November;
                            entity.December = coolingSetting.December;
                            db.SaveChanges();
                        }
                        else
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + coolingSetting.BuildingName + "'";
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "냉난방 설정 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 냉난방 설정을 삭제한다.
        /// </summary>
        /// <param name="coolingSetting">냉난방 설정 정보</param>
        /// <returns></returns>
        public ActionResult Remove(CoolingSetting coolingSetting)
        {
            // Only the id of the given setting is used; the delete loads the stored row again by
            // that id.
            return Remove(coolingSetting.CoolingSettingId);
        }

        /// <summary>
        /// 입력한 냉난방 설정 ID를 이용하여 해당 냉난방 설정을 삭제한다.
        /// </summary>
        /// <param name="id">냉난방 설정 ID</param>
        /// <returns></returns>
        public ActionResult Remove(int id)
        {
            ActionResult result = new ActionResult();
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // A missing id gives EntityNotFound instead of an exception, so removing the
                    // same setting twice returns that state the second time.
                    var entity = db.CoolingSetting.Where(w => w.CoolingSettingId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        db.CoolingSetting.Remove(entity);
                        db.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "냉난방 설정 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Reports true only when the query succeeds and finds a setting for the building; if the
        /// query throws, the exception is reported and the method returns false.
        /// </summary>
        private bool Exist(Guid buildingId)
        {
            using (BemsEntities db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    if (db.CoolingSetting.Where(a => a.BuildingId == buildingId).Any())
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "냉난방 설정 중복 확인");
                }
            }
            return false;
        }
    }
}
