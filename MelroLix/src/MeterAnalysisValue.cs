/*
 * Formats one meter's consumption, its percentage change against the previous period and against
 * the year, energy in toe and carbon in tCO₂. The unit is fixed by the constructor and appended to
 * the consumption text even when the value is null.
 */
namespace MelroLix
{
    internal class MeterAnalysisValue
    {
        private string _Unit;

        public string Name { get; set; }

        public double? Consumption { get; set; }
        public string ConsumptionText
        {
            get
            {
                if(Consumption.HasValue)
                {
                    // Uses one decimal in the current culture; for example, 1234.56 with unit kWh
                    // gives "1,234.6kWh" where the culture groups with commas.
                    return $"{Consumption.Value:N1}{_Unit}";
                }

                return "-" + _Unit;
            }
        }

        public double? CompareToPrevious { get; set; }
        public string CompareToPreviousText
        {
            get
            {
                if(CompareToPrevious.HasValue)
                {
                    // Only an exact zero shows "0%". Otherwise the sign becomes an arrow and the
                    // magnitude is printed, so -3.24 gives "▼ 3.2%" and 0.01 gives "▲ 0.0%".
                    if(0 < CompareToPrevious.Value)
                    {
                        return $"▲ {CompareToPrevious.Value:N1}%";
                    }
                    else if(CompareToPrevious.Value < 0)
                    {
                        return $"▼ {(CompareToPrevious.Value * -1):N1}%";
                    }

                    return "0%";
                }

                return "-%";
            }
        }

        public double? CompareToYear { get; set; }
        public string CompareToYearText
        {
            get
            {
                if(CompareToYear.HasValue)
                {
                    // Same arrow rules as CompareToPreviousText, applied to the year comparison.
                    if(0 < CompareToYear.Value)
                    {
                        return $"▲ {CompareToYear.Value:N1}%";
                    }
                    else if(CompareToYear.Value < 0)
                    {
                        return $"▼ {(CompareToYear.Value * -1):N1}%";
                    }

                    return "0%";
                }

                return "-%";
            }
        }

        public double? Toe { get; set; }
        public string ToeText
        {
            get
            {
                if(Toe.HasValue)
                {
                    // Three decimals for toe and for tCO₂ below; a null value shows a dash before
                    // the unit.
                    return $"{Toe.Value:N3}toe";
                }

                return "-toe";
            }
        }

        public double? CarbonEmission { get; set; }
        public string CarbonEmissionText
        {
            get
            {
                if(CarbonEmission.HasValue)
                {
                    return $"{CarbonEmission.Value:N3}tCO₂";
                }

                return "-tCO₂";
            }
        }

        public string Unit { get { return _Unit; } }

        public MeterAnalysisValue(string unit)
        {
            _Unit = unit;
        }
    }
}
