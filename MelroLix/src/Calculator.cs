/*
 * Serializable binary arithmetic unit that combines two connected inputs. Each input is resolved
 * at call time through Program.SettingsManager, and missing or non-finite numbers become 0.
 */
using System;

namespace MelroLix
{
    [Serializable]
    public class Calculator : ICloneable
    {
        /// <summary>
        /// Get-only, so a clone made by MemberwiseClone keeps its source's ID.
        /// </summary>
        public Guid CalculatorId { get; }
        public CalculateFunction Function { get; set; }
        public IConnectionPoint InputZero { get; set; } = null;
        public IConnectionPoint InputOne { get; set; } = null;

        public Calculator()
        {
            CalculatorId = Guid.NewGuid();
            Function = CalculateFunction.Add;
        }

        /// <summary>
        /// Restores a known ID and leaves Function at the enum's default value rather than setting
        /// it explicitly.
        /// </summary>
        public Calculator(Guid calculatorId)
        {
            CalculatorId = calculatorId;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Shallow copy: the clone shares the same InputZero and InputOne objects as the original.
        /// </summary>
        public Calculator Clone()
        {
            return (Calculator)MemberwiseClone();
        }

        /// <summary>
        /// Returns 0 unless both inputs are set. Division by zero yields 0, and an unmatched
        /// Function leaves the result at 0. An overflow such as 1e200 * 1e200 = Infinity is caught
        /// by the final check and also returns 0.
        /// </summary>
        public double GetValue()
        {
            double result = 0;

            if (InputZero != null && InputOne != null)
            {
                double value0 = GetInputValue(InputZero);
                double value1 = GetInputValue(InputOne);

                switch (Function)
                {
                    case CalculateFunction.Add:
                        result = value0 + value1;
                        break;
                    case CalculateFunction.Subtract:
                        result = value0 - value1;
                        break;
                    case CalculateFunction.Multiply:
                        result = value0 * value1;
                        break;
                    case CalculateFunction.Division:
                        result = (value1 == 0) ? 0 : (value0 / value1);
                        break;
                }
            }

            if (double.IsNaN(result) || double.IsInfinity(result))
            {
                return 0;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a subclass of one of these point types falls
        /// through to 0. A CalculatorNodePoint calls the referenced calculator's GetValue, which
        /// lets calculators chain. A meter value is only null-coalesced, while the other branches
        /// go through NormalizeValue.
        /// </summary>
        private double GetInputValue(IConnectionPoint point)
        {
            Type type = point.GetType();
            Guid owner = point.Owner;

            if (type == typeof(DriverNodePoint))
            {
                DriverNodePoint driverValue = point as DriverNodePoint;
                return NormalizeValue(Program.SettingsManager.GetDriver(owner)?.GetPointValue(driverValue.PointIndex));
            }
            else if (type == typeof(MeterNodePoint))
            {
                return Program.SettingsManager.GetPresentValue(owner) ?? 0;
            }
            else if (type == typeof(DecimalValueNodePoint))
            {
                DecimalValue decimalValue = Program.SettingsManager.GetDecimalValue(owner);
                return NormalizeValue(decimalValue?.Value);
            }
            else if (type == typeof(CalculatorNodePoint))
            {
                Calculator calculator = Program.SettingsManager.GetCalculator(owner);
                return NormalizeValue(calculator?.GetValue());
            }

            return 0;
        }

        private double NormalizeValue(double? value)
        {
            if (value == null || double.IsNaN(value.Value) || double.IsInfinity(value.Value))
            {
                return 0;
            }
            else
            {
                return value.Value;
            }
        }
    }
}
