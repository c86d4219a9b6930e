/*
 * Builds one efficiency reading for an analyzer. Each constructor loads the analyzer and its
 * linked power, gas and calorimeter meters through Core, keeps only meters that are found and
 * enabled, and fills the input and output lists. Input meters turn a consumption into calories by
 * multiplying it by the factor passed in for their energy kind. Output meters carry calories as
 * read. Totals and efficiency are not stored but recomputed from the lists on every property read,
 * so later changes to the lists change them. The constructors differ only in the period they pass
 * to Core, or in drawing random values instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix.ZeroEnergy
{
    /// <summary>
    /// Holds the meters of one analyzer for one period; after construction only the lists can
    /// change, and every derived figure follows them.
    /// </summary>
    public class EfficiencyAnalysis
    {
        public string AnalyzerName { get; }
        public int LowerLimit { get; }
        /// <summary>
        /// Output calories as a percentage of input calories, or null when there is no positive
        /// input total. A null output total counts as zero, so 200 input with no output readings
        /// gives 0, while 200 input and 150 output gives 75.
        /// </summary>
        public double? Efficiency
        {
            get
            {
                // Requiring a positive total avoids dividing by zero when every input reading was
                // zero or was cut to zero by the constructors.
                if (TotalInputCalories != null && TotalInputCalories > 0)
                    return (TotalOutputCalories ?? 0) / TotalInputCalories * 100;

                return null;
            }
        }

        /// <summary>
        /// Sums the calories of all input meters. It is null when the list is empty or no meter has
        /// a value. Once one meter has a value, meters without one add nothing, so readings of 40,
        /// null and 10 give 50.
        /// </summary>
        public double? TotalInputCalories
        {
            get
            {
                double? total = 0;
                if (InputItems.Any(a => a.Calories.HasValue.Equals(true)))
                {
                    // Reads InputItems, which builds a freshly sorted copy, so each read of this
                    // property sorts again; the sum itself does not depend on that order.
                    InputItems.ForEach(f => total += f.Calories ?? 0);
                    return total;
                }

                return null;
            }
        }

        /// <summary>
        /// Same rule as the input total, over the calorimeter readings: null when none has a value,
        /// otherwise the sum with missing readings counted as zero.
        /// </summary>
        public double? TotalOutputCalories
        {
            get
            {
                double? total = 0;
                if (OutputItems.Any(a => a.Calories.HasValue.Equals(true)))
                {
                    OutputItems.ForEach(f => total += f.Calories ?? 0);
                    return total;
                }

                return null;
            }
        }

        /// <summary>
        /// The stored lists, filled by the constructors in meter order. They are exposed, so
        /// callers can add or remove meters, and the totals read them only through the sorted views
        /// below.
        /// </summary>
        public List<InputEnergyMeter> _InputItems { get; } = new List<InputEnergyMeter>();
        public List<OutputEnergyMeter> _OutputItems { get; } = new List<OutputEnergyMeter>();

        /// <summary>
        /// Each read returns a new list, largest calories first; a meter with no calories sorts
        /// after every meter with a value. Changing the returned list leaves the stored one
        /// untouched.
        /// </summary>
        public List<InputEnergyMeter> InputItems => _InputItems.OrderByDescending(o => o.Calories).ToList();
        public List<OutputEnergyMeter> OutputItems => _OutputItems.OrderByDescending(o => o.Calories).ToList();

        /// <summary>
        /// Fills the lists with random values instead of meter readings, so the analysis can be
        /// shown without data. Meter lookup and the enabled check still go through Core, so the
        /// same meters appear as in a real reading.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            // The analyzer lookup is used without a null check, so it must resolve for the id. Its
            // name and lower limit are copied once and do not follow later changes.
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            Random random1 = new Random();
            Random random2 = new Random();
            efficiencyByPower.ForEach(item =>
            {
                // Meters that are missing or disabled are skipped rather than added with a null
                // reading, so they count toward neither total.
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    // NextDouble is in [0, 1) and Next(11, 88) gives 11 to 87, so a consumption
                    // lies from 0 up to below 87; for example 0.5 times 40 gives 20. It is then
                    // multiplied by the factor for its energy kind.
                    var consumption = random1.NextDouble() * random2.Next(11, 88);
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    var consumption = random1.NextDouble() * random2.Next(11, 88);
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    // Random heat output from 0 up to below 888888, since Next(111111, 888888)
                    // gives at most 888887. It is stored as calories directly, with no factor.
                    var calories = random1.NextDouble() * random2.Next(111111, 888888);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calories));
                }
            });
        }

        /// <summary>
        /// Reads each meter for the point in time passed in; what span around it is read is decided
        /// by Core.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, DateTime time, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            efficiencyByPower.ForEach(item =>
            {
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    double? consumption = Core.PowerConsumption(time, power.PowerMeterId);
                    // Values below 1 are set to 0, so 0.4 becomes 0 while 1.0 stays. A null
                    // reading stays null because comparing null with 1 is false, and that meter
                    // then adds nothing to the input total. Every period constructor repeats this
                    // rule.
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    double? consumption = Core.GasConsumption(time, gas.GasMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    // Calorimeter readings get no lower cut and no factor; they are stored as Core
                    // returns them, null included.
                    double? calory = Core.Calories(time, calorimeter.CalorimeterId);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calory));
                }
            });
        }

        /// <summary>
        /// Same steps as the time-based constructor, with a day given as year, month and day and
        /// passed to each Core reading.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, int year, int month, int day, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            efficiencyByPower.ForEach(item =>
            {
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    double? consumption = Core.PowerConsumption(year, month, day, power.PowerMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    double? consumption = Core.GasConsumption(year, month, day, gas.GasMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    double? calory = Core.Calories(year, month, day, calorimeter.CalorimeterId);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calory));
                }
            });
        }

        /// <summary>
        /// Same steps for a month given by year and month.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, int year, int month, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            efficiencyByPower.ForEach(item =>
            {
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    double? consumption = Core.PowerConsumption(year, month, power.PowerMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    double? consumption = Core.GasConsumption(year, month, gas.GasMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    double? calory = Core.Calories(year, month, calorimeter.CalorimeterId);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calory));
                }
            });
        }

        /// <summary>
        /// Same steps for a whole year.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, int year, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            efficiencyByPower.ForEach(item =>
            {
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    double? consumption = Core.PowerConsumption(year, power.PowerMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    double? consumption = Core.GasConsumption(year, gas.GasMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    double? calory = Core.Calories(year, calorimeter.CalorimeterId);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calory));
                }
            });
        }

        /// <summary>
        /// Same steps for the span between the two times, both passed on to Core unchanged; whether
        /// the ends are included is up to Core.
        /// </summary>
        public EfficiencyAnalysis(Guid efficiencyAnalyzerId, DateTime fromTime, DateTime toTime, double powerTcvToCalorie, double gasTcvToCalorie)
        {
            var efficiencyAnalyzer = Core.GetEfficiencyAnalyzer(efficiencyAnalyzerId);
            var efficiencyByPower = Core.GetEfficiencyByPower(efficiencyAnalyzerId);
            var efficiencyByGas = Core.GetEfficiencyByGas(efficiencyAnalyzerId);
            var efficiencyByCalorie = Core.GetEfficiencyByCalorie(efficiencyAnalyzerId);

            AnalyzerName = efficiencyAnalyzer.EfficiencyAnalyzerName;
            LowerLimit = efficiencyAnalyzer.LowerLimit;

            efficiencyByPower.ForEach(item =>
            {
                var power = Core.GetPowerMeter(item.PowerMeterId, true);
                if (power != null && power.Enabled)
                {
                    double? consumption = Core.PowerConsumption(fromTime, toTime, power.PowerMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Power, power.PowerMeterName, consumption, powerTcvToCalorie));
                }
            });
            efficiencyByGas.ForEach(item =>
            {
                var gas = Core.GetGasMeter(item.GasMeterId, true);
                if (gas != null && gas.Enabled)
                {
                    double? consumption = Core.GasConsumption(fromTime, toTime, gas.GasMeterId);
                    if (consumption < 1) consumption = 0;
                    _InputItems.Add(new InputEnergyMeter(Energy.Gas, gas.GasMeterName, consumption, gasTcvToCalorie));
                }
            });
            efficiencyByCalorie.ForEach(item =>
            {
                var calorimeter = Core.GetCalorimeter(item.CalorimeterId, true);
                if (calorimeter != null && calorimeter.Enabled)
                {
                    double? calory = Core.Calories(fromTime, toTime, calorimeter.CalorimeterId);
                    _OutputItems.Add(new OutputEnergyMeter(calorimeter.CalorimeterName, calory));
                }
            });
        }
    }

    /// <summary>
    /// One electricity or gas meter reading, kept as raw consumption together with the factor that
    /// turns it into calories.
    /// </summary>
    public class InputEnergyMeter
    {
        public Energy Energy { get; }
        public string Name { get; }
        public double? Consumption { get; }
        /// <summary>
        /// Computed on each read as consumption times the factor, so 20 at a factor of 2.5 gives
        /// 50. Null consumption gives null rather than 0, which lets the analysis totals tell a
        /// missing reading from a zero one.
        /// </summary>
        public double? Calories
        {
            get
            {
                if (!Consumption.HasValue) return null;

                return Consumption.Value * TcvToCalorie;
            }
        }

        public double TcvToCalorie { get; }

        public InputEnergyMeter(Energy energy, string name, double? consumption, double tcvToCalorie)
        {
            Energy = energy;
            Name = name;
            Consumption = consumption;
            TcvToCalorie = tcvToCalorie;
        }
    }

    /// <summary>
    /// One calorimeter reading, already in calories, with null for a missing value.
    /// </summary>
    public class OutputEnergyMeter
    {
        public string Name { get; }
        public double? Calories { get; }

        public OutputEnergyMeter(string name, double? calories)
        {
            Name = name;
            Calories = calories;
        }
    }
}
