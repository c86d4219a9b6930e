/*
 * Adds up one meter group's consumption for an hour, day, month, year or span, drawing on power
 * meters, gas meters and calorimeters, with calorimeter readings converted by CalorieToPower. Each
 * data constructor loads the group's three meter lists through Core once and computes Total with
 * the private Get...TotalConsumption helpers. When detail is set, it walks the same lists again to
 * record one Consumer per meter and add each reading to the purpose property chosen by the meter's
 * purpose code or rate plan. All properties are get-only, so every figure is fixed at
 * construction, and a null means no reading was found rather than zero. The parameterless
 * constructor fills everything with random numbers instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ZeroEnergy
{
    /// <summary>에너지 사용 요도별 소비량</summary>
    public class EnergyConsumptionByGroup
    {
        #region copied from output

        /// <summary>냉방</summary>
        public double? Cooling { get; }

        /// <summary>난방</summary>
        public double? Heating { get; }

        /// <summary>급탕</summary>
        public double? HotWaterSupply { get; }

        /// <summary>환기</summary>
        public double? Ventilation { get; }

        /// <summary>조명</summary>
        public double? Lighting { get; }

        /// <summary>전열</summary>
        public double? ElectricHeat { get; }

        /// <summary>동력</summary>
        public double? Transit { get; }

        /// <summary>기타</summary>
        public double? Other { get; }

        /// <summary>전체 사용량</summary>
        public List<Consumer> _Consumers;
        /// <summary>
        /// Sorts a fresh copy on every read, largest Consumption first, so the order in which
        /// meters were added doesn't matter. _Consumers is assigned only by the random constructor
        /// or a data constructor run with detail true. Otherwise it stays null, and this getter
        /// then returns an empty list.
        /// </summary>
        public List<Consumer> Consumers => (_Consumers ?? new List<Consumer>()).OrderByDescending(o => o.Consumption).ToList();

        /// <summary>전체 합계 사용량</summary>
        public double? Total { get; }

        #endregion copied from output

        #region Constructors

        /// <summary>임의의 데이터로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup()
        {
            // One slot per EnergyUse value except one. Indices 0 to 7 are read below, so the enum
            // must have at least nine values or those assignments throw IndexOutOfRangeException.
            int Length = Enum.GetValues(typeof(EnergyUse)).Length - 1;
            double[] Value = new double[Length];
            for (int i = 0; i < Length; i++)
            {
                // Each pass builds a new Random seeded from the system clock. The 10 ms sleep lets
                // the clock move on, so consecutive seeds, and therefore values, usually differ.
                Random rand = new Random();
                // Values fall in the range 0 (inclusive) to 100 (exclusive).
                Value[i] = rand.NextDouble() * 100;
                System.Threading.Thread.Sleep(10);
            }
            // Slots map to the purpose properties in the same order as the switch codes 1 to 128
            // in the data constructors.
            Cooling = Value[0];
            Heating = Value[1];
            HotWaterSupply = Value[2];
            Ventilation = Value[3];
            Lighting = Value[4];
            ElectricHeat = Value[5];
            Transit = Value[6];
            Other = Value[7];

            // A single Random serves every remaining value, so they all come from one seeded
            // sequence and need no sleep between draws.
            Random rand1 = new Random();
            // Sample consumers with fixed names. Each value is scaled by its own factor of 100, 99
            // or 98 and stays below it.
            _Consumers = new List<Consumer>
            {
                new Consumer("난방보일러", rand1.NextDouble() * 100),
                new Consumer("EHP 실외기", rand1.NextDouble() * 99),
                new Consumer("전기온수기", rand1.NextDouble() * 98)
            };

            // Drawn on its own between 0 and 1232, so Total here is not the sum of the purpose
            // values or of the consumers.
            Total = rand1.NextDouble() * 1232;
        }

        /// <summary>입력한 시간의 미터 그룹 용도별 소비량으로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup(DateTime time, Guid meterGroupId, bool detail = true)
        {
            // The three lists are loaded once and reused by both the totals and the detail pass,
            // so both see the same meter set.
            var powerMeters = Core.GetPowerMetersFromMeterGroup(meterGroupId);
            var gasMeters = Core.GetGasMetersFromMeterGroup(meterGroupId);
            var calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
            // Each total is null when no meter of that kind returned a reading. Which power and
            // gas meters count depends on the purpose-0 rule in the helpers.
            double? powerConsumption = GetPowerTotalConsumption(powerMeters, time);
            double? gasConsumption = GetGasTotalConsumption(gasMeters, time);
            // Calorimeter readings are summed in their raw unit first and converted once, whereas
            // the detail pass converts each meter's reading on its own.
            double? districtHeatingConsumption = Core.CalorieToPower(GetDistrictHeatingTotalConsumption(calorimeters, time));

            // Total stays null only when all three kinds lack readings; otherwise a missing kind
            // counts as 0. Example: power 120, gas null and district heating 30 give 150.
            if (powerConsumption != null || gasConsumption != null || districtHeatingConsumption != null)
                Total = (powerConsumption ?? 0) + (gasConsumption ?? 0) + (districtHeatingConsumption ?? 0);

            // Without detail, every purpose property stays null and _Consumers is never created.
            if (detail)
            {
                // Every meter is listed, even one whose reading is null or whose purpose code
                // matches no case. The list can therefore hold more entries than feed the
                // breakdown.
                _Consumers = new List<Consumer>();

                // Meters are added power first, then gas, then calorimeters; the Consumers getter
                // re-sorts them by value.
                foreach (PowerMeter m in powerMeters)
                {
                    string name = Core.GetMeterName(m.PowerMeterId);
                    // Each meter is read again here rather than taken from the total helper,
                    // because the breakdown needs every value separately.
                    double? val = Core.PowerConsumption(time, m.PowerMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    // Purpose codes are single bits: 1 cooling, 2 heating, 4 hot water, 8
                    // ventilation, 16 lighting, 32 electric heat, 64 transit and 128 other. Any
                    // code not listed, including 0, adds nothing to the breakdown.
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            // (Cooling ?? 0) turns the first non-null reading into a running sum,
                            // while a null reading leaves the property untouched so "no data"
                            // stays distinct from zero. The break follows the if on the same line,
                            // so it runs either way.
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        // Code 3 is cooling plus heating. The whole reading goes to one of the
                        // two, depending on whether the requested month counts as cooling season
                        // for the meter's building.
                        case 3:
                            // The season is judged by the month of the requested hour alone.
                            if (Core.IsCoolingSeason(m.BuildingId, time.Month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                // Gas meters use the same purpose mapping as power meters, so a purpose property
                // can add electricity and gas readings together.
                foreach (GasMeter m in gasMeters)
                {
                    string name = Core.GetMeterName(m.GasMeterId);
                    double? val = Core.GasConsumption(time, m.GasMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    // This switch must match the power switch above; a purpose added to only one
                    // of them would be counted for that meter kind only.
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        case 3:
                            if (Core.IsCoolingSeason(m.BuildingId, time.Month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                // Calorimeters carry no purpose code; they are classed by rate plan instead.
                foreach (Calorimeter c in calorimeters)
                {
                    string name = Core.GetMeterName(c.CalorimeterId);
                    // Each reading is converted with CalorieToPower before it is listed or added,
                    // so the Consumer values and the breakdown use the converted unit, as Total
                    // does.
                    double? val = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(time, c.CalorimeterId));
                    _Consumers.Add(new Consumer(name, val));
                    // Rate plans 1 and 3 count as heating. Every other plan, including any unknown
                    // value, counts as cooling.
                    if (c.DistrictHeatingRatePlanId == 1 || c.DistrictHeatingRatePlanId == 3)
                    {
                        if (val != null) Heating = (Heating ?? 0) + (double)val;
                    }
                    else
                    {
                        if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                    }
                }
            }
        }

        /// <summary>입력한 기간의 미터 그룹 소비량으로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup(DateTime fromTime, DateTime toTime, Guid meterGroupId, bool detail = false)
        {
            // The span constructor computes the same totals as the others, but detail defaults to
            // false here.
            var powerMeters = Core.GetPowerMetersFromMeterGroup(meterGroupId);
            var gasMeters = Core.GetGasMetersFromMeterGroup(meterGroupId);
            var calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
            // The span totals follow the same purpose-0 rule as every other period.
            double? powerConsumption = GetPowerTotalConsumption(powerMeters, fromTime, toTime);
            double? gasConsumption = GetGasTotalConsumption(gasMeters, fromTime, toTime);
            double? districtHeatingConsumption = Core.CalorieToPower(GetDistrictHeatingTotalConsumption(calorimeters, fromTime, toTime));

            if (powerConsumption != null || gasConsumption != null || districtHeatingConsumption != null)
                Total = (powerConsumption ?? 0) + (gasConsumption ?? 0) + (districtHeatingConsumption ?? 0);

            // This constructor never fills the purpose properties. Even with detail, they stay
            // null and only the per-meter list is built.
            if (detail)
            {
                _Consumers = new List<Consumer>();

                foreach (PowerMeter m in powerMeters)
                {
                    string name = Core.GetMeterName(m.PowerMeterId);
                    // A meter with no reading in the span is still listed, with a null value.
                    _Consumers.Add(new Consumer(name, Core.PowerConsumption(fromTime, toTime, m.PowerMeterId)));
                }

                foreach (GasMeter m in gasMeters)
                {
                    string name = Core.GetMeterName(m.GasMeterId);
                    _Consumers.Add(new Consumer(name, Core.GasConsumption(fromTime, toTime, m.GasMeterId)));
                }

                foreach (Calorimeter c in calorimeters)
                {
                    string name = Core.GetMeterName(c.CalorimeterId);
                    // Each calorimeter is read in raw units and converted per meter on the next
                    // line.
                    double? val = Core.DistrictHeatingOrCoolingConsumption(fromTime, toTime, c.CalorimeterId);
                    _Consumers.Add(new Consumer(name, Core.CalorieToPower(val)));
                }
            }
        }

        /// <summary>입력한 일의 미터 그룹 용도별 소비량으로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup(int year, int month, int day, Guid meterGroupId, bool detail = true)
        {
            // The day constructor follows the hourly one, with the Core calls taking year, month
            // and day instead of a DateTime.
            var powerMeters = Core.GetPowerMetersFromMeterGroup(meterGroupId);
            var gasMeters = Core.GetGasMetersFromMeterGroup(meterGroupId);
            var calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
            // The totals use the day overloads, so Total and the detail values cover the same
            // calendar day.
            double? powerConsumption = GetPowerTotalConsumption(powerMeters, year, month, day);
            double? gasConsumption = GetGasTotalConsumption(gasMeters, year, month, day);
            double? districtHeatingConsumption = Core.CalorieToPower(GetDistrictHeatingTotalConsumption(calorimeters, year, month, day));

            if (powerConsumption != null || gasConsumption != null || districtHeatingConsumption != null)
                Total = (powerConsumption ?? 0) + (gasConsumption ?? 0) + (districtHeatingConsumption ?? 0);

            if (detail)
            {
                _Consumers = new List<Consumer>();

                foreach (PowerMeter m in powerMeters)
                {
                    string name = Core.GetMeterName(m.PowerMeterId);
                    double? val = Core.PowerConsumption(year, month, day, m.PowerMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    // Same purpose codes and null handling as the hourly switch.
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        case 3:
                            // The season is decided by the month argument; the day plays no part.
                            if (Core.IsCoolingSeason(m.BuildingId, month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                foreach (GasMeter m in gasMeters)
                {
                    string name = Core.GetMeterName(m.GasMeterId);
                    // A null daily gas reading is listed but leaves the purpose properties
                    // unchanged.
                    double? val = Core.GasConsumption(year, month, day, m.GasMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        case 3:
                            if (Core.IsCoolingSeason(m.BuildingId, month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                foreach (Calorimeter c in calorimeters)
                {
                    string name = Core.GetMeterName(c.CalorimeterId);
                    double? val = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(year, month, day, c.CalorimeterId));
                    _Consumers.Add(new Consumer(name, val));
                    // Same rate-plan rule as the hourly calorimeter loop: plans 1 and 3 go to
                    // heating, everything else to cooling.
                    if (c.DistrictHeatingRatePlanId == 1 || c.DistrictHeatingRatePlanId == 3)
                    {
                        if (val != null) Heating = (Heating ?? 0) + (double)val;
                    }
                    else
                    {
                        if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                    }
                }
            }
        }

        /// <summary>입력한 월의 미터 그룹 용도별 소비량으로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup(int year, int month, Guid meterGroupId, bool detail = true)
        {
            // The month constructor has the same shape, with one reading per meter for the whole
            // month.
            var powerMeters = Core.GetPowerMetersFromMeterGroup(meterGroupId);
            var gasMeters = Core.GetGasMetersFromMeterGroup(meterGroupId);
            var calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
            double? powerConsumption = GetPowerTotalConsumption(powerMeters, year, month);
            double? gasConsumption = GetGasTotalConsumption(gasMeters, year, month);
            double? districtHeatingConsumption = Core.CalorieToPower(GetDistrictHeatingTotalConsumption(calorimeters, year, month));

            if (powerConsumption != null || gasConsumption != null || districtHeatingConsumption != null)
                Total = (powerConsumption ?? 0) + (gasConsumption ?? 0) + (districtHeatingConsumption ?? 0);

            if (detail)
            {
                _Consumers = new List<Consumer>();

                foreach (PowerMeter m in powerMeters)
                {
                    string name = Core.GetMeterName(m.PowerMeterId);
                    double? val = Core.PowerConsumption(year, month, m.PowerMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    // Monthly readings go through the same purpose switch as the hourly and daily
                    // ones.
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        case 3:
                            // A code-3 meter's whole monthly reading goes to one side; the month
                            // is never split.
                            if (Core.IsCoolingSeason(m.BuildingId, month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                foreach (GasMeter m in gasMeters)
                {
                    string name = Core.GetMeterName(m.GasMeterId);
                    // Each gas meter is read once for the month and classed like the power meters.
                    double? val = Core.GasConsumption(year, month, m.GasMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                        case 3:
                            if (Core.IsCoolingSeason(m.BuildingId, month))
                            {
                                if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                            }
                            else
                            {
                                if (val != null) Heating = (Heating ?? 0) + (double)val;
                            }
                            break;
                    }
                }

                foreach (Calorimeter c in calorimeters)
                {
                    string name = Core.GetMeterName(c.CalorimeterId);
                    // A calorimeter's monthly reading is converted and then classed by rate plan,
                    // with no season check.
                    double? val = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(year, month, c.CalorimeterId));
                    _Consumers.Add(new Consumer(name, val));
                    if (c.DistrictHeatingRatePlanId == 1 || c.DistrictHeatingRatePlanId == 3)
                    {
                        if (val != null) Heating = (Heating ?? 0) + (double)val;
                    }
                    else
                    {
                        if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                    }
                }
            }
        }

        /// <summary>입력한 연도의 미터 그룹 용도별 소비량으로 인스턴스를 생성합니다.</summary>
        public EnergyConsumptionByGroup(int year, Guid meterGroupId, bool detail = true)
        {
            // The year constructor differs in one way: a code-3 meter is split month by month
            // instead of classed once, because a year spans both seasons.
            var powerMeters = Core.GetPowerMetersFromMeterGroup(meterGroupId);
            var gasMeters = Core.GetGasMetersFromMeterGroup(meterGroupId);
            var calorimeters = Core.GetCalorimetersFromMeterGroup(meterGroupId);
            double? powerConsumption = GetPowerTotalConsumption(powerMeters, year);
            double? gasConsumption = GetGasTotalConsumption(gasMeters, year);
            double? districtHeatingConsumption = Core.CalorieToPower(GetDistrictHeatingTotalConsumption(calorimeters, year));

            if (powerConsumption != null || gasConsumption != null || districtHeatingConsumption != null)
                Total = (powerConsumption ?? 0) + (gasConsumption ?? 0) + (districtHeatingConsumption ?? 0);

            if (detail)
            {
                _Consumers = new List<Consumer>();

                foreach (PowerMeter m in powerMeters)
                {
                    string name = Core.GetMeterName(m.PowerMeterId);
                    // This yearly reading is listed and passed to the switch. The switch has no
                    // case 3, so a code-3 meter's yearly value appears only in the list.
                    double? val = Core.PowerConsumption(year, m.PowerMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                    }
                    // Twelve monthly readings are fetched, and each month goes to cooling or
                    // heating by its own season. Example: months 6 to 8 in cooling season at 10
                    // each, with the other nine at 5, add 30 to Cooling and 45 to Heating.
                    if (m.EnergyPurposeId == 3)
                        for (int i = 1; i <= 12; i++)
                        {
                            // One Core call per month, so every code-3 meter adds twelve reads to
                            // a yearly instance.
                            double? value = Core.PowerConsumption(year, i, m.PowerMeterId);
                            if (Core.IsCoolingSeason(m.BuildingId, i))
                            {
                                if (value != null) Cooling = (Cooling ?? 0) + (double)value;
                            }
                            else
                            {
                                // A month with a null reading adds nothing to either side, and the
                                // other months still count.
                                if (value != null) Heating = (Heating ?? 0) + (double)value;
                            }
                        }
                }

                foreach (GasMeter m in gasMeters)
                {
                    string name = Core.GetMeterName(m.GasMeterId);
                    double? val = Core.GasConsumption(year, m.GasMeterId);
                    _Consumers.Add(new Consumer(name, val));
                    switch (m.EnergyPurposeId)
                    {
                        case 1:
                            if (val != null) Cooling = (Cooling ?? 0) + (double)val; break;
                        case 2:
                            if (val != null) Heating = (Heating ?? 0) + (double)val; break;
                        case 4:
                            if (val != null) HotWaterSupply = (HotWaterSupply ?? 0) + (double)val; break;
                        case 8:
                            if (val != null) Ventilation = (Ventilation ?? 0) + (double)val; break;
                        case 16:
                            if (val != null) Lighting = (Lighting ?? 0) + (double)val; break;
                        case 32:
                            if (val != null) ElectricHeat = (ElectricHeat ?? 0) + (double)val; break;
                        case 64:
                            if (val != null) Transit = (Transit ?? 0) + (double)val; break;
                        case 128:
                            if (val != null) Other = (Other ?? 0) + (double)val; break;
                    }
                    // Code-3 gas meters are split monthly in the same way as code-3 power meters.
                    if (m.EnergyPurposeId == 3)
                        for (int i = 1; i <= 12; i++)
                        {
                            double? value = Core.GasConsumption(year, i, m.GasMeterId);
                            if (Core.IsCoolingSeason(m.BuildingId, i))
                            {
                                if (value != null) Cooling = (Cooling ?? 0) + (double)value;
                            }
                            else
                            {
                                if (value != null) Heating = (Heating ?? 0) + (double)value;
                            }
                        }
                }

                foreach (Calorimeter c in calorimeters)
                {
                    string name = Core.GetMeterName(c.CalorimeterId);
                    // Each calorimeter is read once for the year. The rate plan decides its side
                    // for the whole year, with no monthly split.
                    double? val = Core.CalorieToPower(Core.DistrictHeatingOrCoolingConsumption(year, c.CalorimeterId));
                    _Consumers.Add(new Consumer(name, val));
                    if (c.DistrictHeatingRatePlanId == 1 || c.DistrictHeatingRatePlanId == 3)
                    {
                        if (val != null) Heating = (Heating ?? 0) + (double)val;
                    }
                    else
                    {
                        if (val != null) Cooling = (Cooling ?? 0) + (double)val;
                    }
                }
            }
        }
        #endregion Constructors

        /// <summary>
        /// Power total for one hour. If any meter in the list has purpose code 0, only those meters
        /// are summed and the purpose-coded meters are left out; otherwise every meter is summed.
        /// Example: meters coded 0, 1 and 2 reading 100, 40 and 60 give 100. Without the code-0
        /// meter they give 40 + 60 = 100 as well. The method returns null for an empty list or when
        /// every reading is null.
        /// </summary>
        private double? GetPowerTotalConsumption(List<PowerMeter> meters, DateTime time)
        {
            double? value = null;

            // The choice is made once for the whole list, not per meter.
            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (PowerMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.PowerConsumption(time, meter.PowerMeterId);
                    // Null readings are skipped. value turns from null to a number only when the
                    // first real reading arrives.
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (PowerMeter meter in meters)
                {
                    double? val = Core.PowerConsumption(time, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Day version of the power total, with the same purpose-0 rule and a null result when
        /// nothing reports.
        /// </summary>
        private double? GetPowerTotalConsumption(List<PowerMeter> meters, int year, int month, int day)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (PowerMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.PowerConsumption(year, month, day, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (PowerMeter meter in meters)
                {
                    double? val = Core.PowerConsumption(year, month, day, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Month version of the power total, with the same purpose-0 rule and null handling.
        /// </summary>
        private double? GetPowerTotalConsumption(List<PowerMeter> meters, int year, int month)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (PowerMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.PowerConsumption(year, month, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (PowerMeter meter in meters)
                {
                    double? val = Core.PowerConsumption(year, month, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Year version of the power total. It sums the yearly readings directly, whereas the
        /// yearly breakdown splits code-3 meters by month.
        /// </summary>
        private double? GetPowerTotalConsumption(List<PowerMeter> meters, int year)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (PowerMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.PowerConsumption(year, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (PowerMeter meter in meters)
                {
                    double? val = Core.PowerConsumption(year, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Span version of the power total; each meter is read once over the whole range.
        /// </summary>
        private double? GetPowerTotalConsumption(List<PowerMeter> meters, DateTime fromTime, DateTime toTime)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (PowerMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.PowerConsumption(fromTime, toTime, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (PowerMeter meter in meters)
                {
                    double? val = Core.PowerConsumption(fromTime, toTime, meter.PowerMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Gas total for one hour with the same code-0 rule as the power totals. The choice is made
        /// per meter kind, so a code-0 power meter has no effect on which gas meters count.
        /// </summary>
        private double? GetGasTotalConsumption(List<GasMeter> meters, DateTime time)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (GasMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.GasConsumption(time, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (GasMeter meter in meters)
                {
                    double? val = Core.GasConsumption(time, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Day version of the gas total, with the same code-0 preference and a null result when
        /// nothing reports.
        /// </summary>
        private double? GetGasTotalConsumption(List<GasMeter> meters, int year, int month, int day)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (GasMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.GasConsumption(year, month, day, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (GasMeter meter in meters)
                {
                    double? val = Core.GasConsumption(year, month, day, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Month version of the gas total, with the same rules.
        /// </summary>
        private double? GetGasTotalConsumption(List<GasMeter> meters, int year, int month)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (GasMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.GasConsumption(year, month, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (GasMeter meter in meters)
                {
                    double? val = Core.GasConsumption(year, month, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Year version of the gas total, using each meter's yearly reading.
        /// </summary>
        private double? GetGasTotalConsumption(List<GasMeter> meters, int year)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (GasMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.GasConsumption(year, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (GasMeter meter in meters)
                {
                    double? val = Core.GasConsumption(year, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Span version of the gas total; each gas meter is read once over the range.
        /// </summary>
        private double? GetGasTotalConsumption(List<GasMeter> meters, DateTime fromTime, DateTime toTime)
        {
            double? value = null;

            if (meters.Any(a => a.EnergyPurposeId == 0))
            {
                foreach (GasMeter meter in meters.Where(w => w.EnergyPurposeId == 0))
                {
                    double? val = Core.GasConsumption(fromTime, toTime, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            else
            {
                foreach (GasMeter meter in meters)
                {
                    double? val = Core.GasConsumption(fromTime, toTime, meter.GasMeterId);
                    if (val != null)
                        value = (value ?? 0) + val;
                }
            }
            return value;
        }

        /// <summary>
        /// Sums raw calorimeter readings for one hour with no purpose filter, since calorimeters
        /// carry no purpose code. The caller converts the sum with CalorieToPower. The result is
        /// null when the list is empty or no meter reports.
        /// </summary>
        private double? GetDistrictHeatingTotalConsumption(List<Calorimeter> meters, DateTime time)
        {
            double? value = null;

            foreach (Calorimeter meter in meters)
            {
                double? val = Core.DistrictHeatingOrCoolingConsumption(time, meter.CalorimeterId);
                if (val != null)
                    value = (value ?? 0) + val;
            }
            return value;
        }

        /// <summary>
        /// Day version of the raw calorimeter sum, left unconverted for the caller.
        /// </summary>
        private double? GetDistrictHeatingTotalConsumption(List<Calorimeter> meters, int year, int month, int day)
        {
            double? value = null;

            foreach (Calorimeter meter in meters)
            {
                double? val = Core.DistrictHeatingOrCoolingConsumption(year, month, day, meter.CalorimeterId);
                if (val != null)
                    value = (value ?? 0) + val;
            }
            return value;
        }

        /// <summary>
        /// Month version of the raw calorimeter sum, left unconverted for the caller.
        /// </summary>
        private double? GetDistrictHeatingTotalConsumption(List<Calorimeter> meters, int year, int month)
        {
            double? value = null;

            foreach (Calorimeter meter in meters)
            {
                double? val = Core.DistrictHeatingOrCoolingConsumption(year, month, meter.CalorimeterId);
                if (val != null)
                    value = (value ?? 0) + val;
            }
            return value;
        }

        /// <summary>
        /// Year version of the raw calorimeter sum, left unconverted for the caller.
        /// </summary>
        private double? GetDistrictHeatingTotalConsumption(List<Calorimeter> meters, int year)
        {
            double? value = null;

            foreach (Calorimeter meter in meters)
            {
                double? val = Core.DistrictHeatingOrCoolingConsumption(year, meter.CalorimeterId);
                if (val != null)
                    value = (value ?? 0) + val;
            }
            return value;
        }

        /// <summary>
        /// Span version of the raw calorimeter sum. A null result passes straight into
        /// CalorieToPower in the span constructor.
        /// </summary>
        private double? GetDistrictHeatingTotalConsumption(List<Calorimeter> meters, DateTime fromTime, DateTime toTime)
        {
            double? value = null;

            foreach (Calorimeter meter in meters)
            {
                double? val = Core.DistrictHeatingOrCoolingConsumption(fromTime, toTime, meter.CalorimeterId);
                if (val != null)
                    value = (value ?? 0) + val;
            }
            return value;
        }
    }
}
