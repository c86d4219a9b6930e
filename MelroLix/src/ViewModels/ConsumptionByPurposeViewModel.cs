/*
 * Builds a per-slot breakdown of one building's consumption by end use, over a day, a month, a
 * year or a custom range. The uses are cooling, heating, hot water, ventilation, lighting,
 * electric heat, transit and other. The constructor stores the inputs and fills PurposePoints
 * once. It uses DataBinding to read stored readings, or DemoBinding to make random values when the
 * Demonstration setting is on. Each PurposeValue holds all eight uses for one time slot, and a
 * separate EnergyConsumptionByPurpose holds the whole-period totals.
 */
using System;
using System.Collections.Generic;
using MelroLix.ZeroEnergy;
using Renmevik.Drivers.Bacnet;

namespace MelroLix.ViewModels
{
    public class ConsumptionByPurposeViewModel
    {
        private Guid _buildingId;
        private SearchPeriod _period;
        private DateTime _fromTime, _toTime;
        /// <summary>
        /// Whole-period totals. The constructor used matches the period, and demo mode uses the
        /// parameterless one.
        /// </summary>
        private EnergyConsumptionByPurpose _consumptionByPurpose;

        public EnergyConsumptionByPurpose EnergyConsumptionByPurpose => _consumptionByPurpose;
        /// <summary>
        /// One row per time slot, in time order. A use carries null when the source item for that
        /// slot is null.
        /// </summary>
        public List<PurposeValue> PurposePoints { get; } = new List<PurposeValue>();
        /// <summary>
        /// Calls Core.GetBuildings on every read, because nothing is cached here.
        /// </summary>
        public static List<Building> Buildings => ZeroEnergy.Core.GetBuildings(true);

        /// <summary>
        /// All loading runs synchronously before the constructor returns. toTime is read only for
        /// the custom range.
        /// </summary>
        public ConsumptionByPurposeViewModel(Guid buildingId, SearchPeriod period, DateTime fromTime, DateTime toTime)
        {
            _buildingId = buildingId;
            _period = period;
            _fromTime = fromTime;
            _toTime = toTime;

            if (Program.SettingsManager.Settings.Demonstration == false)
                DataBinding();
            else
                DemoBinding();
        }

        private void DataBinding()
        {
            if (_period == SearchPeriod.Daily) //일별
            {
                _consumptionByPurpose = new EnergyConsumptionByPurpose(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.Day);

                // Generation is passed as false, so this view never asks for it. LoadByPurpose is
                // indexed by slot 0 to 95, and a null entry gives a row of all-null uses.
                var loader = new DailyEnergyTrendLoader(_buildingId, false);
                var baseLoader = loader.LoadByPurpose(_fromTime);

                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var item = baseLoader[i];
                    var title = Helper.TimeToString(time);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = item?.Cooling,
                        Heating = item?.Heating,
                        HotWaterSupply = item?.HotWaterSupply,
                        Ventilation = item?.Ventilation,
                        Lighting = item?.Lighting,
                        ElectricHeat = item?.ElectricHeat,
                        Transit = item?.Transit,
                        Other = item?.Other
                    });
                }
            }
            else if (_period == SearchPeriod.Monthly) //월별
            {
                _consumptionByPurpose = new EnergyConsumptionByPurpose(_buildingId, _fromTime.Year, _fromTime.Month);

                // Each day of the selected month is loaded separately, so a 31-day month builds 31
                // daily objects plus the monthly total.
                var days = DateTime.DaysInMonth(_fromTime.Year, _fromTime.Month);

                for (int i = 0; i < days; i++)
                {
                    var item = new EnergyConsumptionByPurpose(_buildingId, _fromTime.Year, _fromTime.Month, _fromTime.AddDays(i).Day);
                    var title = Helper.DayToString(_fromTime.AddDays(i).Day);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = item?.Cooling,
                        Heating = item?.Heating,
                        HotWaterSupply = item?.HotWaterSupply,
                        Ventilation = item?.Ventilation,
                        Lighting = item?.Lighting,
                        ElectricHeat = item?.ElectricHeat,
                        Transit = item?.Transit,
                        Other = item?.Other
                    });
                }
            }
            else if (_period == SearchPeriod.Yearly) //연별
            {
                _consumptionByPurpose = new EnergyConsumptionByPurpose(_buildingId, _fromTime.Year);

                for (int i = 0; i < 12; i++)
                {
                    // The year stays _fromTime.Year and the month comes from AddMonths(i).
                    // Starting in January gives months 1 to 12.
                    var item = new EnergyConsumptionByPurpose(_buildingId, _fromTime.Year, _fromTime.AddMonths(i).Month);
                    var title = Helper.MonthToShortString(_fromTime.AddMonths(i));

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = item?.Cooling,
                        Heating = item?.Heating,
                        HotWaterSupply = item?.HotWaterSupply,
                        Ventilation = item?.Ventilation,
                        Lighting = item?.Lighting,
                        ElectricHeat = item?.ElectricHeat,
                        Transit = item?.Transit,
                        Other = item?.Other
                    });
                }
            }
            else //사용자 지정 기간
            {
                _consumptionByPurpose = new EnergyConsumptionByPurpose(_buildingId, _fromTime, _toTime);

                // Steps one whole hour at a time while the hour's start is before _toTime. So
                // 00:00 to 06:30 gives seven rows, the last starting at 06:00. An empty or
                // reversed range gives no rows.
                for (DateTime fromTime = _fromTime; fromTime < _toTime; fromTime = fromTime.AddHours(1))
                {
                    var item = new EnergyConsumptionByPurpose(_buildingId, fromTime);
                    // Rows are labelled with the start of their hour, whereas the by-source view
                    // names an hour by its end.
                    var title = Helper.DateTimeToString(fromTime, true);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = item?.Cooling,
                        Heating = item?.Heating,
                        HotWaterSupply = item?.HotWaterSupply,
                        Ventilation = item?.Ventilation,
                        Lighting = item?.Lighting,
                        ElectricHeat = item?.ElectricHeat,
                        Transit = item?.Transit,
                        Other = item?.Other
                    });
                }
            }
        }

        private void DemoBinding()
        {
            // Demo totals come from the parameterless constructor, and only the rows are random.
            _consumptionByPurpose = new EnergyConsumptionByPurpose();
            var random = new Random();
            var random2 = new Random();
            var random3 = new Random();
            var random4 = new Random();
            var target = _fromTime;
            if (_period == SearchPeriod.Daily) //일별
            {
                // Each use is NextDouble() times a fixed ceiling. So cooling lies in [0, 17) and
                // other in [0, 24), with the same ceilings in every period.
                for (int i = 0; i < Helper.DailyTrendPointCount; i++)
                {
                    var time = Helper.DailyTrendTime(_fromTime, i);
                    var title = Helper.TimeToString(time);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = random.NextDouble() * 17,
                        Heating = random.NextDouble() * 18,
                        HotWaterSupply = random.NextDouble() * 19,
                        Ventilation = random.NextDouble() * 20,
                        Lighting = random.NextDouble() * 21,
                        ElectricHeat = random.NextDouble() * 22,
                        Transit = random.NextDouble() * 23,
                        Other = random.NextDouble() * 24
                    });
                }
            }
            else if (_period == SearchPeriod.Monthly) //월별
            {
                var days = DateTime.DaysInMonth(target.Year, target.Month);

                for (int i = 1; i <= days; i++)
                {
                    var title = Helper.DayToString(i);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = random2.NextDouble() * 17,
                        Heating = random2.NextDouble() * 18,
                        HotWaterSupply = random2.NextDouble() * 19,
                        Ventilation = random2.NextDouble() * 20,
                        Lighting = random2.NextDouble() * 21,
                        ElectricHeat = random2.NextDouble() * 22,
                        Transit = random2.NextDouble() * 23,
                        Other = random2.NextDouble() * 24
                    });
                }
            }
            else if (_period == SearchPeriod.Yearly) //연별
            {
                for (int i = 1; i <= 12; i++)
                {
                    var title = Helper.MonthToShortString(i);

                    PurposePoints.Add(new PurposeValue
                    {
                        Name = title,
                        Cooling = random3.NextDouble() * 17,
                        Heating = random3.NextDouble() * 18,
                        HotWaterSupply = random3.NextDouble() * 19,
                        Ventilation = random3.NextDouble() * 20,
                        Lighting = random3.NextDouble() * 21,
                        ElectricHeat = random3.NextDouble() * 22,
                        Transit = random3.NextDouble() * 23,
                        Other = random3.NextDouble() * 24
                    });
                }
            }
            else //사용자 지정 기간
            {
                // Adds 24 hourly rows for every started day, each labelled with its real date and
                // hour. A 36-hour range starting at midnight gives 48 rows, running to the end of
                // the second day.
                while (target < _toTime)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        var title = Helper.DateTimeToString(target.AddHours(i), true);

                        PurposePoints.Add(new PurposeValue
                        {
                            Name = title,
                            Cooling = random4.NextDouble() * 17,
                            Heating = random4.NextDouble() * 18,
                            HotWaterSupply = random4.NextDouble() * 19,
                            Ventilation = random4.NextDouble() * 20,
                            Lighting = random4.NextDouble() * 21,
                            ElectricHeat = random4.NextDouble() * 22,
                            Transit = random4.NextDouble() * 23,
                            Other = random4.NextDouble() * 24
                        });
                    }

                    target = target.AddDays(1);
                }
            }
        }
    }
}
