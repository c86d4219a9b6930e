/*
 * Builds chart series that pair a building's energy use with readings from one air-quality meter
 * over a chosen period. The constructor creates ten empty lists and stores the meter and period.
 * It then fills the lists from Core data or, when the Demonstration setting is on, with random
 * numbers. Both paths append one DataValue per time slot to every list under the same key, so the
 * lists stay equal in length and aligned by index. Daily gives 96 quarter-hours, Monthly one entry
 * per day, Yearly 12 months, and a custom range hourly slots.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;

namespace MelroLix.ViewModels
{
    public class AirQualityAnalysisViewModel
    {
        /// <summary>
        /// These are copied from the constructor arguments and read by both binding methods.
        /// _fromTime sets where every series starts, and _toTime matters only for the custom range.
        /// </summary>
        private Guid _meterId;
        private SearchPeriod _period;
        private DateTime _fromTime;
        private DateTime _toTime;

        /// <summary>
        /// This is the whole-period energy object; it is null until a binding runs, and it stays
        /// null in DataBinding when the meter is not found.
        /// </summary>
        private EnergyConsumption _EnergyConsumption;

        public EnergyConsumption EnergyConsumption
        {
            get { return _EnergyConsumption; }
        }

        /// <summary>
        /// This is the whole-period air-quality object; DataBinding also uses it to average each
        /// slot, and like the energy object it stays null when the meter is not found.
        /// </summary>
        private AirQualityAnalysis _AirQualityAnalysis;

        public AirQualityAnalysis AnalysisValue
        {
            get { return _AirQualityAnalysis; }
        }

        /// <summary>
        /// Each list holds one DataValue per slot in time order. In DataBinding a slot with no data
        /// gets a null Value rather than zero.
        /// </summary>
        public List<DataValue> EnergyConsumptionPoints { get; private set; }
        public List<DataValue> TemperaturePoints { get; private set; }
        public List<DataValue> RelativeHumidityPoints { get; private set; }
        public List<DataValue> CarbonDioxidePoints { get; private set; }
        public List<DataValue> CarbonMonoxidePoints { get; private set; }
        public List<DataValue> ParticulateMatterTenPoints { get; private set; }
        public List<DataValue> ParticulateMatterTwoPointFivePoints { get; private set; }
        public List<DataValue> ParticulateMatterOnePoints { get; private set; }
        public List<DataValue> FormaldehydePoints { get; private set; }
        public List<DataValue> TotalVolatileOrganicCompoundsPoints { get; private set; }

        /// <summary>
        /// Binding runs inside the constructor, so the lists are ready when it returns. The lists
        /// are created first because both binding methods only append to them.
        /// </summary>
        public AirQualityAnalysisViewModel(Guid meterId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            EnergyConsumptionPoints = new List<DataValue>();
            TemperaturePoints = new List<DataValue>();
            RelativeHumidityPoints = new List<DataValue>();
            CarbonDioxidePoints = new List<DataValue>();
            CarbonMonoxidePoints = new List<DataValue>();
            ParticulateMatterTenPoints = new List<DataValue>();
            ParticulateMatterTwoPointFivePoints = new List<DataValue>();
            ParticulateMatterOnePoints = new List<DataValue>();
            FormaldehydePoints = new List<DataValue>();
            TotalVolatileOrganicCompoundsPoints = new List<DataValue>();

            _meterId = meterId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;

            // The Demonstration setting is read once per instance to choose between Core data and
            // random data.
            if (!Program.SettingsManager.Settings.Demonstration)
            {
                DataBinding();
            }
            else
            {
                DemoBinding();
            }
        }

        /// <summary>
        /// These are static pass-throughs to Core that need no view-model instance.
        /// </summary>
        public static List<Building> GetBuildings()
        {
            return Core.GetBuildings(true);
        }

        public static List<AirQualityMeter> GetAirQualityMeters(Guid buildingId)
        {
            return Core.GetAirQualityMeters(buildingId, true);
        }

        /// <summary>
        /// Fills the series with random values shaped like the real ones, without touching Core.
        /// Each NextDouble is scaled by 11 for energy up to 20 for the last series, so energy falls
        /// in [0, 11) and volatile compounds in [0, 20). The method appends, so calling it after
        /// construction adds a second set to every list.
        /// </summary>
        public void DemoBinding()
        {
            _EnergyConsumption = new EnergyConsumption();
            _AirQualityAnalysis = new AirQualityAnalysis();

            // Only one of these generators is used per call, chosen by _period.
            var dailyValue = new Random();
            var monthlyValue = new Random();
            var yearlyValue = new Random();
            var rangeValue = new Random();

            var time = _fromTime;

            if (_period == SearchPeriod.Daily)
            {
                // The 96 slots are 15-minute steps across a day. Helper.DailyTrendTime maps index
                // i to the slot time, the same mapping DataBinding pairs with 15-minute windows.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var key = Helper.TimeToString(Helper.DailyTrendTime(_fromTime, i));

                    EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 11 });
                    TemperaturePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 12 });
                    RelativeHumidityPoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 13 });
                    CarbonDioxidePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 14 });
                    CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 15 });
                    ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 16 });
                    ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 17 });
                    ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 18 });
                    FormaldehydePoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 19 });
                    TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = dailyValue.NextDouble() * 20 });
                }
            }
            else if (_period == SearchPeriod.Monthly)
            {
                // The point count follows the month of _fromTime; for example, a 30-day month
                // gives 30 points keyed by days 1 to 30.
                var daysInMonth = DateTime.DaysInMonth(time.Year, time.Month);

                for (int i = 1; i <= daysInMonth; i++)
                {
                    var key = Helper.DayToString(i);

                    EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 11 });
                    TemperaturePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 12 });
                    RelativeHumidityPoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 13 });
                    CarbonDioxidePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 14 });
                    CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 15 });
                    ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 16 });
                    ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 17 });
                    ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 18 });
                    FormaldehydePoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 19 });
                    TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = monthlyValue.NextDouble() * 20 });
                }
            }
            else if (_period == SearchPeriod.Yearly)
            {
                for (int i = 1; i <= 12; i++)
                {
                    var key = Helper.MonthToShortString(i);

                    EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 11 });
                    TemperaturePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 12 });
                    RelativeHumidityPoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 13 });
                    CarbonDioxidePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 14 });
                    CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 15 });
                    ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 16 });
                    ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 17 });
                    ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 18 });
                    FormaldehydePoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 19 });
                    TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = yearlyValue.NextDouble() * 20 });
                }
            }
            else
            {
                // The custom range adds one block of 24 hourly points per day while time is before
                // _toTime. Midnight to midnight three days later gives 72 points, and 00:00 to
                // 01:00 the next day gives 48. A zero or negative range gives none. Keys carry
                // only the hour, so they repeat for every day.
                while (time < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        var key = Helper.HourToString(i);

                        EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 11 });
                        TemperaturePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 12 });
                        RelativeHumidityPoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 13 });
                        CarbonDioxidePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 14 });
                        CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 15 });
                        ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 16 });
                        ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 17 });
                        ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 18 });
                        FormaldehydePoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 19 });
                        TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = rangeValue.NextDouble() * 20 });
                    }

                    time = time.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Loads real data for the meter's building. If the meter is not found, nothing is bound:
        /// every list stays empty and both period objects stay null. isGeneration is passed to
        /// every EnergyConsumption and to the trend loader, so one setting governs all energy
        /// figures.
        /// </summary>
        public void DataBinding()
        {
            var isGeneration = Program.SettingsManager.Settings.DisplayGenerationInConsumption;

            var meter = Core.GetAirQualityMeter(_meterId, true);

            if (meter != null)
            {
                if (_period == SearchPeriod.Daily)
                {
                    // Daily period objects cover the calendar day of _fromTime, whatever its time
                    // of day.
                    _EnergyConsumption = new EnergyConsumption(meter.BuildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day, isGeneration);
                    _AirQualityAnalysis = new AirQualityAnalysis(_meterId, _fromTime.Year, _fromTime.Month, _fromTime.Day);

                    // Energy for all 96 slots comes from one Load call rather than 96 queries.
                    // collection[i] is read for i up to 95, so Load must return at least 96
                    // entries, with entry i belonging to slot i.
                    DailyEnergyTrendLoader load = new DailyEnergyTrendLoader(meter.BuildingId, isGeneration);
                    var collection = load.Load(_fromTime);

                    for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                    {
                        var slotStart = Helper.DailyTrendTime(_fromTime, i);
                        var slotEnd = slotStart.AddMinutes(Helper.DailyTrendIntervalMinutes);

                        var key = Helper.TimeToString(slotStart);

                        var consumption = collection[i];
                        // Air quality is averaged by GetAverage over the 15-minute window from
                        // slotStart to slotEnd. A null result makes every air-quality series null
                        // for that slot through the ?. operator.
                        var airQuality = _AirQualityAnalysis.GetAverage(slotStart, slotEnd);

                        EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = consumption?.Total });
                        TemperaturePoints.Add(new DataValue { Name = key, Value = airQuality?.Temperature });
                        RelativeHumidityPoints.Add(new DataValue { Name = key, Value = airQuality?.RelativeHumidity });
                        CarbonDioxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonDioxide });
                        CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonMonoxide });
                        ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTen });
                        ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTwoPointFive });
                        ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterOne });
                        FormaldehydePoints.Add(new DataValue { Name = key, Value = airQuality?.Formaldehyde });
                        TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = airQuality?.TotalVolatileOrganicCompounds });
                    }
                }
                else if (_period == SearchPeriod.Monthly)
                {
                    _EnergyConsumption = new EnergyConsumption(meter.BuildingId, _fromTime.Year, _fromTime.Month, isGeneration);
                    _AirQualityAnalysis = new AirQualityAnalysis(_meterId, _fromTime.Year, _fromTime.Month);

                    // Monthly binding makes one EnergyConsumption query per day. With _fromTime on
                    // day 1, AddDays(i).Day runs 1 to days, while the year and month passed stay
                    // those of _fromTime.
                    var days = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);

                    for (int i = 0; i < days; i++)
                    {
                        var key = Helper.DayToString(_fromTime.AddDays(i).Day);

                        var consumption = new EnergyConsumption(meter.BuildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day, isGeneration);
                        // Each day's air quality is averaged from that day's start to the next
                        // day's start, both offset by _fromTime's time of day.
                        var airQuality = _AirQualityAnalysis.GetAverage(_fromTime.AddDays(i), _fromTime.AddDays(i + 1));

                        EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = consumption?.Total });
                        TemperaturePoints.Add(new DataValue { Name = key, Value = airQuality?.Temperature });
                        RelativeHumidityPoints.Add(new DataValue { Name = key, Value = airQuality?.RelativeHumidity });
                        CarbonDioxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonDioxide });
                        CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonMonoxide });
                        ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTen });
                        ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTwoPointFive });
                        ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterOne });
                        FormaldehydePoints.Add(new DataValue { Name = key, Value = airQuality?.Formaldehyde });
                        TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = airQuality?.TotalVolatileOrganicCompounds });
                    }
                }
                else if (_period == SearchPeriod.Yearly)
                {
                    // Yearly binding makes one EnergyConsumption query per month, always in
                    // _fromTime.Year. With _fromTime on January 1, AddMonths(i).Month gives 1 to
                    // 12, and each average spans one calendar month.
                    _EnergyConsumption = new EnergyConsumption(meter.BuildingId, _fromTime.Year, isGeneration);
                    _AirQualityAnalysis = new AirQualityAnalysis(_meterId, _fromTime.Year);

                    for (int i = 0; i < 12; i++)
                    {
                        var key = Helper.MonthToShortString(i + 1);

                        var consumption = new EnergyConsumption(meter.BuildingId, _fromTime.Year, _fromTime.AddMonths(i).Month, isGeneration);
                        var airQuality = _AirQualityAnalysis.GetAverage(_fromTime.AddMonths(i), _fromTime.AddMonths(i + 1));

                        EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = consumption?.Total });
                        TemperaturePoints.Add(new DataValue { Name = key, Value = airQuality?.Temperature });
                        RelativeHumidityPoints.Add(new DataValue { Name = key, Value = airQuality?.RelativeHumidity });
                        CarbonDioxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonDioxide });
                        CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonMonoxide });
                        ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTen });
                        ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTwoPointFive });
                        ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterOne });
                        FormaldehydePoints.Add(new DataValue { Name = key, Value = airQuality?.Formaldehyde });
                        TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = airQuality?.TotalVolatileOrganicCompounds });
                    }
                }
                else
                {
                    _EnergyConsumption = new EnergyConsumption(meter.BuildingId, _fromTime, _toTime, isGeneration);
                    _AirQualityAnalysis = new AirQualityAnalysis(_meterId, _fromTime, _toTime);

                    // TotalHours is fractional, and the i < hours test rounds up. A 2.5-hour range
                    // gives i = 0, 1 and 2, which is three points, and the last window runs half
                    // an hour past _toTime.
                    var hours = _toTime.Subtract(_fromTime).TotalHours;

                    for (int i = 0; i < hours; i++)
                    {
                        var hourStart = _fromTime.AddHours(i);

                        var key = Helper.DateTimeToString(hourStart, true);

                        // Each hour is its own EnergyConsumption query through the DateTime
                        // overload, so a range costs one query per hour. Keys come from
                        // DateTimeToString of the hour's start.
                        var consumption = new EnergyConsumption(meter.BuildingId, hourStart, isGeneration);
                        var airQuality = _AirQualityAnalysis.GetAverage(hourStart, hourStart.AddHours(1));

                        EnergyConsumptionPoints.Add(new DataValue { Name = key, Value = consumption?.Total });
                        TemperaturePoints.Add(new DataValue { Name = key, Value = airQuality?.Temperature });
                        RelativeHumidityPoints.Add(new DataValue { Name = key, Value = airQuality?.RelativeHumidity });
                        CarbonDioxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonDioxide });
                        CarbonMonoxidePoints.Add(new DataValue { Name = key, Value = airQuality?.CarbonMonoxide });
                        ParticulateMatterTenPoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTen });
                        ParticulateMatterTwoPointFivePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterTwoPointFive });
                        ParticulateMatterOnePoints.Add(new DataValue { Name = key, Value = airQuality?.ParticulateMatterOne });
                        FormaldehydePoints.Add(new DataValue { Name = key, Value = airQuality?.Formaldehyde });
                        TotalVolatileOrganicCompoundsPoints.Add(new DataValue { Name = key, Value = airQuality?.TotalVolatileOrganicCompounds });
                    }
                }
            }
        }
    }
}
