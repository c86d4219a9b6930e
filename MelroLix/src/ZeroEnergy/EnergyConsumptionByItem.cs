/*
 * Builds, for one building and one purpose, a list of named meters with their consumption for a
 * period, and sums them in Total. Each time-based constructor turns its period into delegates that
 * read power, gas or district-heat figures through Core. It hands them to three helpers that
 * append to the shared _Consumers list in a fixed order: meters tagged with the purpose, combined
 * cooling-and-heating meters, then district cooling and district heating calorimeters. Gas and
 * calorimeter readings pass through Core's conversion to power before being stored. Combined
 * meters count toward cooling or heating depending on whether the month is in the building's
 * cooling season.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy
{
    public class EnergyConsumptionByItem
    {
        /// <summary>
        /// Same list as _Consumers, in the order the constructor added entries.
        /// </summary>
        public List<Consumer> Consumers => _Consumers;

        /// <summary>
        /// Null when no consumer has a value, including when the list is empty; otherwise the sum
        /// with missing values taken as 0. For example, values null, 2.5 and 1 give 3.5.
        /// </summary>
        public double? Total
        {
            get
            {
                double? total = 0;

                // Checked before summing so that a list with no readings yields null rather than
                // 0.
                if (_Consumers.Any(a => a.Consumption.HasValue.Equals(true)))
                {
                    _Consumers.ForEach(f => total += f.Consumption ?? 0);

                    return total;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Backing list filled by every constructor and helper; the code here only appends to it
        /// and never removes entries.
        /// </summary>
        public List<Consumer> _Consumers { get; } = new List<Consumer>();


        /// <summary>
        /// Fills three fixed consumers with random values below 100, 99 and 98, without reading any
        /// meter.
        /// </summary>
        public EnergyConsumptionByItem()
        {
            Random r = new Random();

            _Consumers.Add(new Consumer("난방보일러", r.NextDouble() * 100));
            _Consumers.Add(new Consumer("EHP 실외기", r.NextDouble() * 99));
            _Consumers.Add(new Consumer("전기온수기", r.NextDouble() * 98));
        }

        public EnergyConsumptionByItem(Guid buildingId, DateTime time, EnergyUse purpose)
        {
            // The season is decided from the month of this one timestamp.
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, time.Month);
            bool coolingAsked = purpose == EnergyUse.Cooling;
            bool heatingAsked = purpose == EnergyUse.Heating;
            // item is true only when the asked purpose matches the season: cooling in a
            // cooling-season month, or heating in any other month. For Lighting both asked flags
            // are false, so the later helpers return at once because include is false.
            bool item = coolingAsked && isCoolingSeason || heatingAsked && !isCoolingSeason;
            // Runs for every purpose, including Cooling and Heating, before the combined and
            // district meters are added.
            AddDirectMeters(buildingId, purpose, id => Core.PowerConsumption(time, id), id => Core.GasConsumption(time, id));

            // Combined meters are listed only for a cooling or heating request; off-season they
            // still appear, but with a null value.
            AddCoolingHeatingMeters(buildingId, coolingAsked | heatingAsked, item, id => Core.PowerConsumption(time, id), id => Core.GasConsumption(time, id));

            // District cooling calorimeters appear only for a cooling request and carry a reading
            // only when item is true.
            AddDistrictMeters(buildingId, coolingAsked, item, Core.GetCalorimetersForDistrictCooling, id => Core.DistrictHeatingOrCoolingConsumption(time, id));

            // District heating calorimeters appear only for a heating request, on the same item
            // rule.
            AddDistrictMeters(buildingId, heatingAsked, item, Core.GetCalorimetersForDistrictHeating, id => Core.DistrictHeatingOrCoolingConsumption(time, id));
        }

        /// <summary>
        /// For a range, the season comes from fromTime's month alone and applies to the whole
        /// range. A range starting in a cooling-season month credits combined meters entirely to
        /// cooling.
        /// </summary>
        public EnergyConsumptionByItem(Guid buildingId, DateTime fromTime, DateTime toTime, EnergyUse purpose)
        {
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, fromTime.Month);
            bool coolingAsked = purpose == EnergyUse.Cooling;
            bool heatingAsked = purpose == EnergyUse.Heating;
            bool item = coolingAsked && isCoolingSeason || heatingAsked && !isCoolingSeason;
            AddDirectMeters(buildingId, purpose, id => Core.PowerConsumption(fromTime, toTime, id), id => Core.GasConsumption(fromTime, toTime, id));

            AddCoolingHeatingMeters(buildingId, coolingAsked | heatingAsked, item, id => Core.PowerConsumption(fromTime, toTime, id), id => Core.GasConsumption(fromTime, toTime, id));

            AddDistrictMeters(buildingId, coolingAsked, item, Core.GetCalorimetersForDistrictCooling, id => Core.DistrictHeatingOrCoolingConsumption(fromTime, toTime, id));

            AddDistrictMeters(buildingId, heatingAsked, item, Core.GetCalorimetersForDistrictHeating, id => Core.DistrictHeatingOrCoolingConsumption(fromTime, toTime, id));
        }

        /// <summary>
        /// Same steps as the DateTime version, with the month passed directly; the day does not
        /// affect the season.
        /// </summary>
        public EnergyConsumptionByItem(Guid buildingId, int year, int month, int day, EnergyUse purpose)
        {
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, month);
            bool coolingAsked = purpose == EnergyUse.Cooling;
            bool heatingAsked = purpose == EnergyUse.Heating;
            bool item = coolingAsked && isCoolingSeason || heatingAsked && !isCoolingSeason;
            AddDirectMeters(buildingId, purpose, id => Core.PowerConsumption(year, month, day, id), id => Core.GasConsumption(year, month, day, id));

            AddCoolingHeatingMeters(buildingId, coolingAsked | heatingAsked, item, id => Core.PowerConsumption(year, month, day, id), id => Core.GasConsumption(year, month, day, id));

            AddDistrictMeters(buildingId, coolingAsked, item, Core.GetCalorimetersForDistrictCooling, id => Core.DistrictHeatingOrCoolingConsumption(year, month, day, id));

            AddDistrictMeters(buildingId, heatingAsked, item, Core.GetCalorimetersForDistrictHeating, id => Core.DistrictHeatingOrCoolingConsumption(year, month, day, id));
        }

        /// <summary>
        /// Same steps for a whole month; the month alone decides the season.
        /// </summary>
        public EnergyConsumptionByItem(Guid buildingId, int year, int month, EnergyUse purpose)
        {
            bool isCoolingSeason = Core.IsCoolingSeason(buildingId, month);
            bool coolingAsked = purpose == EnergyUse.Cooling;
            bool heatingAsked = purpose == EnergyUse.Heating;
            bool item = coolingAsked && isCoolingSeason || heatingAsked && !isCoolingSeason;
            AddDirectMeters(buildingId, purpose, id => Core.PowerConsumption(year, month, id), id => Core.GasConsumption(year, month, id));

            AddCoolingHeatingMeters(buildingId, coolingAsked | heatingAsked, item, id => Core.PowerConsumption(year, month, id), id => Core.GasConsumption(year, month, id));

            AddDistrictMeters(buildingId, coolingAsked, item, Core.GetCalorimetersForDistrictCooling, id => Core.DistrictHeatingOrCoolingConsumption(year, month, id));

            AddDistrictMeters(buildingId, heatingAsked, item, Core.GetCalorimetersForDistrictHeating, id => Core.DistrictHeatingOrCoolingConsumption(year, month, id));
        }

        /// <summary>
        /// A year is summed month by month so each month's season can be judged on its own. Meters
        /// tagged with the purpose add all twelve months, and combined meters add only the months
        /// in the matching season. District calorimeters are read with one yearly call and have no
        /// season filter.
        /// </summary>
        public EnergyConsumptionByItem(Guid buildingId, int year, EnergyUse purpose)
        {
            Core.GetPowerMeters(buildingId, purpose, true).ForEach(f =>
            {
                // Starts at null so that a meter with no reading in any month stays null instead
                // of 0.
                double? total = null;
                for (int i = 1; i <= 12; i++)
                {
                    double? value = Core.PowerConsumption(year, i, f.PowerMeterId);
                    total = Add(total, value);
                }
                _Consumers.Add(new Consumer(f.PowerMeterName, total));
            });
            Core.GetGasMeters(buildingId, purpose, true).ForEach(f =>
            {
                double? total = null;
                for (int i = 1; i <= 12; i++)
                {
                    // Each month's gas reading is converted to power before it is added.
                    double? value = Core.GasToPower(Core.GasConsumption(year, i, f.GasMeterId));
                    total = Add(total, value);
                }
                _Consumers.Add(new Consumer(f.GasMeterName, total));
            });
            // Combined meters are added only for a Cooling or Heating request.
            if (purpose == EnergyUse.Cooling || purpose == EnergyUse.Heating)
            {
                Core.GetPowerMeters(buildingId, EnergyUse.CoolingAndHeating, true).ForEach(f =>
                {
                    double? total = null;
                    for (int i = 1; i <= 12; i++)
                    {
                        // Example: if months 6 to 9 are cooling season, a Cooling request sums
                        // those four months and a Heating request sums the other eight.
                        bool isCoolingSeason = Core.IsCoolingSeason(buildingId, i);
                        if (purpose == EnergyUse.Cooling && isCoolingSeason)
                        {
                            double? value = Core.PowerConsumption(year, i, f.PowerMeterId);
                            total = Add(total, value);
                        }
                        else if (purpose == EnergyUse.Heating && !isCoolingSeason)
                        {
                            double? value = Core.PowerConsumption(year, i, f.PowerMeterId);
                            total = Add(total, value);
                        }
                    }
                    // A meter whose matching months all lack readings is still listed, with null.
                    _Consumers.Add(new Consumer(f.PowerMeterName, total));
                });
                Core.GetGasMeters(buildingId, EnergyUse.CoolingAndHeating, true).ForEach(f =>
                {
                    double? total = null;
                    for (int i = 1; i <= 12; i++)
                    {
                        bool isCoolingSeason = Core.IsCoolingSeason(buildingId, i);
                        if (purpose == EnergyUse.Cooling && isCoolingSeason)
                        {
                            double? value = Core.GasToPower(Core.GasConsumption(year, i, f.GasMeterId));
                            total = Add(total, value);
                        }
                        else if (purpose == EnergyUse.Heating && !isCoolingSeason)
                        {
                            double? value = Core.GasToPower(Core.GasConsumption(year, i, f.GasMeterId));
                            total = Add(total, value);
                        }
                    }
                    _Consumers.Add(new Consumer(f.GasMeterName, total));
                });
            }
            // A single yearly reading per calorimeter, converted to power, with no season test.
            if (purpose == EnergyUse.Cooling)
            {
                Core.GetCalorimetersForDistrictCooling(buildingId, true).ForEach(f =>
                {
                    double? value = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(year, f.CalorimeterId));
                    _Consumers.Add(new Consumer(f.CalorimeterName, value));
                });
            }
            else if (purpose == EnergyUse.Heating)
            {
                Core.GetCalorimetersForDistrictHeating(buildingId, true).ForEach(f =>
                {
                    double? value = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(year, f.CalorimeterId));
                    _Consumers.Add(new Consumer(f.CalorimeterName, value));
                });
            }
        }

        /// <summary>
        /// Lists every power and gas meter tagged with the purpose itself. Power readings are
        /// stored as read, and gas readings pass through GasToPower.
        /// </summary>
        void AddDirectMeters(Guid buildingId, EnergyUse purpose, Func<Guid, double?> powerConsumption, Func<Guid, double?> gasConsumption)
        {
            Core.GetPowerMeters(buildingId, purpose, true).ForEach(f =>
            {
                double? value = powerConsumption(f.PowerMeterId);
                _Consumers.Add(new Consumer(f.PowerMeterName, value));
            });

            Core.GetGasMeters(buildingId, purpose, true).ForEach(f =>
            {
                double? value = Core.GasToPower(gasConsumption(f.GasMeterId));
                _Consumers.Add(new Consumer(f.GasMeterName, value));
            });
        }

        /// <summary>
        /// include decides whether the combined meters are listed at all; active decides whether
        /// each one is read.
        /// </summary>
        void AddCoolingHeatingMeters(Guid buildingId, bool include, bool active, Func<Guid, double?> powerConsumption, Func<Guid, double?> gasConsumption)
        {
            if (!include)
                return;

            Core.GetPowerMeters(buildingId, EnergyUse.CoolingAndHeating, true).ForEach(f =>
            {
                // When inactive the meter is not read, but its row is still added with null.
                double? value = active ? powerConsumption(f.PowerMeterId) : null;
                _Consumers.Add(new Consumer(f.PowerMeterName, value));
            });

            Core.GetGasMeters(buildingId, EnergyUse.CoolingAndHeating, true).ForEach(f =>
            {
                // An inactive gas meter skips the read and passes null into GasToPower.
                double? value = Core.GasToPower(active ? gasConsumption(f.GasMeterId) : null);
                _Consumers.Add(new Consumer(f.GasMeterName, value));
            });
        }

        /// <summary>
        /// getMeters selects the district cooling or district heating calorimeter set, so one body
        /// serves both.
        /// </summary>
        void AddDistrictMeters(Guid buildingId, bool include, bool active, Func<Guid, bool, List<Calorimeter>> getMeters, Func<Guid, double?> calorieConsumption)
        {
            if (!include)
                return;

            getMeters(buildingId, true).ForEach(f =>
            {
                // An inactive calorimeter skips the read and passes null into CalorieToPower.
                double? value = Core.CalorieToPower(active ? calorieConsumption(f.CalorimeterId) : null);
                _Consumers.Add(new Consumer(f.CalorimeterName, value));
            });
        }

        /// <summary>
        /// Adds two nullable values, taking a missing one as 0 but returning null when both are
        /// missing. Add(null, 4) is 4, Add(2, 3) is 5, and Add(null, null) is null.
        /// </summary>
        private double? Add(double? source, double? value) => source != null || value != null ? (source ?? 0) + (value ?? 0) : (double?)null;
    }
    /// <summary>
    /// Name and value pair that cannot be changed after construction. Consumption is null when the
    /// meter had no reading, or when it was skipped as outside the active season.
    /// </summary>
    public class Consumer
    {
        public string Name { get; }
        public double? Consumption { get; }
        public Consumer(string name, double? consumption)
        {
            this.Name = name;
            this.Consumption = consumption;
        }
    }
}
