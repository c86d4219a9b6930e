/*
 * Forecasts one period's consumption for a building from past periods, stores that forecast, and
 * scores it once actual use is known. Predict turns past samples into a result that carries only
 * the forecast and model fields. SaveAndValidate fills in the key fields, computes savings and
 * accuracy, and inserts or updates the row keyed by building, energy type, period type and target
 * range. EnergyPredictionExplanationBuilder recomputes the same regression from the same samples
 * to print each step. Its filter and arithmetic must match Predict's, or the text will disagree
 * with the stored value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MelroLix
{
    internal static class EnergyPredictionRepository
    {
        /// <summary>
        /// Returns the row for this key as it stands after saving: the new result when none
        /// existed, otherwise the stored row with fresh validation. Example: a stored row with
        /// model version 1.0 meeting a result of version 1.1 has its forecast and training fields
        /// overwritten, then its actual, target, savings and accuracy refreshed. With matching
        /// versions, only the validation columns change.
        /// </summary>
        public static EnergyPredictionResult SaveAndValidate(Guid buildingId, ZeroEnergy.Energy energy, SearchPeriod period,
                                                             DateTime targetFrom, DateTime targetTo, EnergyPredictionResult calculated,
                                                             double? actualValue, double? targetValue)
        {
            calculated.BuildingId = buildingId;
            calculated.EnergyType = energy.ToString();
            calculated.PeriodType = period.ToString();
            calculated.TargetFrom = targetFrom;
            calculated.TargetTo = targetTo;
            // Runs before the database is opened, so the result returned from the catch block
            // still carries actual, savings and accuracy.
            EnergyPredictionService.Validate(calculated, actualValue, targetValue);

            try
            {
                using (BemsEntities entities = new BemsEntities(Helper.ConnectionString))
                {
                    // The key is building, energy, period and the exact target range. Enum names
                    // are stored as text, so renaming an enum member stops old rows from matching.
                    EnergyPredictionResult existing = Find(entities, buildingId, energy, period, targetFrom, targetTo);
                    if (existing == null)
                    {
                        // The id and creation time are set only on the first insert; later calls
                        // keep the original row's id and time.
                        calculated.PredictionId = Guid.NewGuid();
                        calculated.CreatedTime = DateTime.Now;
                        entities.Database.ExecuteSqlCommand(@"
INSERT INTO dbo.EnergyPredictionResult
       (PredictionId, BuildingId, EnergyType, PeriodType, TargetFrom, TargetTo,
        PredictedValue, ActualValue, TargetValue, SavingsValue, AccuracyRate,
        ModelName, ModelVersion, SampleCount, TrainingStart, TrainingEnd,
        CreatedTime, ValidatedTime)
VALUES (@predictionId, @buildingId, @energyType, @periodType, @targetFrom, @targetTo,
        @predictedValue, @actualValue, @targetValue, @savingsValue, @accuracyRate,
        @modelName, @modelVersion, @sampleCount, @trainingStart, @trainingEnd,
        @createdTime, @validatedTime)",
                            Parameter("@predictionId", calculated.PredictionId),
                            Parameter("@buildingId", calculated.BuildingId),
                            Parameter("@energyType", calculated.EnergyType),
                            Parameter("@periodType", calculated.PeriodType),
                            Parameter("@targetFrom", calculated.TargetFrom),
                            Parameter("@targetTo", calculated.TargetTo),
                            Parameter("@predictedValue", calculated.PredictedValue),
                            Parameter("@actualValue", calculated.ActualValue),
                            Parameter("@targetValue", calculated.TargetValue),
                            Parameter("@savingsValue", calculated.SavingsValue),
                            Parameter("@accuracyRate", calculated.AccuracyRate),
                            Parameter("@modelName", calculated.ModelName),
                            Parameter("@modelVersion", calculated.ModelVersion),
                            Parameter("@sampleCount", calculated.SampleCount),
                            Parameter("@trainingStart", calculated.TrainingStart),
                            Parameter("@trainingEnd", calculated.TrainingEnd),
                            Parameter("@createdTime", calculated.CreatedTime),
                            Parameter("@validatedTime", calculated.ValidatedTime));
                        return calculated;
                    }

                    // A changed model version replaces the stored forecast and training window.
                    // With the same version, the first stored forecast is kept even if the samples
                    // have changed since.
                    if (existing.ModelVersion != calculated.ModelVersion)
                    {
                        existing.PredictedValue = calculated.PredictedValue;
                        existing.ModelName = calculated.ModelName;
                        existing.ModelVersion = calculated.ModelVersion;
                        existing.SampleCount = calculated.SampleCount;
                        existing.TrainingStart = calculated.TrainingStart;
                        existing.TrainingEnd = calculated.TrainingEnd;
                        entities.Database.ExecuteSqlCommand(@"
UPDATE dbo.EnergyPredictionResult
SET PredictedValue = @predictedValue,
    ModelName = @modelName,
    ModelVersion = @modelVersion,
    SampleCount = @sampleCount,
    TrainingStart = @trainingStart,
    TrainingEnd = @trainingEnd
WHERE PredictionId = @predictionId",
                            Parameter("@predictedValue", existing.PredictedValue),
                            Parameter("@modelName", existing.ModelName),
                            Parameter("@modelVersion", existing.ModelVersion),
                            Parameter("@sampleCount", existing.SampleCount),
                            Parameter("@trainingStart", existing.TrainingStart),
                            Parameter("@trainingEnd", existing.TrainingEnd),
                            Parameter("@predictionId", existing.PredictionId));
                    }

                    // Recomputed on the stored row because the earlier call only touched the
                    // caller's object, so savings and accuracy now rest on the stored forecast.
                    EnergyPredictionService.Validate(existing, actualValue, targetValue);
                    // Actual and target are always overwritten. A later call with no finite actual
                    // value clears a recorded one back to NULL, along with its savings, accuracy
                    // and validation time.
                    entities.Database.ExecuteSqlCommand(@"
UPDATE dbo.EnergyPredictionResult
SET ActualValue = @actualValue,
    TargetValue = @targetValue,
    SavingsValue = @savingsValue,
    AccuracyRate = @accuracyRate,
    ValidatedTime = @validatedTime
WHERE PredictionId = @predictionId",
                        Parameter("@actualValue", existing.ActualValue),
                        Parameter("@targetValue", existing.TargetValue),
                        Parameter("@savingsValue", existing.SavingsValue),
                        Parameter("@accuracyRate", existing.AccuracyRate),
                        Parameter("@validatedTime", existing.ValidatedTime),
                        Parameter("@predictionId", existing.PredictionId));
                    return existing;
                }
            }
            catch (Exception exception)
            {
                // Any database failure is reported, and the unsaved but already validated result
                // is returned, so forecasting continues without a stored row.
                ReportError(exception);
                return calculated;
            }
        }

        /// <summary>
        /// Takes the oldest matching row by CreatedTime when several exist, and returns null when
        /// none match. Columns map to EnergyPredictionResult properties by name.
        /// </summary>
        private static EnergyPredictionResult Find(BemsEntities entities, Guid buildingId, ZeroEnergy.Energy energy,
                                                   SearchPeriod period, DateTime targetFrom, DateTime targetTo)
        {
            return entities.Database.SqlQuery<EnergyPredictionResult>(@"
SELECT TOP 1 PredictionId, BuildingId, EnergyType, PeriodType, TargetFrom, TargetTo,
       PredictedValue, ActualValue, TargetValue, SavingsValue, AccuracyRate,
       ModelName, ModelVersion, SampleCount, TrainingStart, TrainingEnd,
       CreatedTime, ValidatedTime
FROM dbo.EnergyPredictionResult
WHERE BuildingId = @buildingId
  AND EnergyType = @energyType
  AND PeriodType = @periodType
  AND TargetFrom = @targetFrom
  AND TargetTo = @targetTo
ORDER BY CreatedTime",
                Parameter("@buildingId", buildingId), Parameter("@energyType", energy.ToString()),
                Parameter("@periodType", period.ToString()), Parameter("@targetFrom", targetFrom),
                Parameter("@targetTo", targetTo)).FirstOrDefault();
        }

        private static SqlParameter Parameter(string name, object value)
        {
            // ADO.NET sends SQL NULL only for DBNull.Value; a plain null would leave the parameter
            // without a value and the command would fail.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        private static void ReportError(Exception exception)
        {
            try
            {
                // Nothing is reported when AlarmManager is null, and any exception from reporting
                // is swallowed so it cannot escape SaveAndValidate's catch block.
                Program.AlarmManager?.Report(typeof(EnergyPredictionRepository), AlarmSource.DatabaseError,
                                             AlarmLevel.Error, "에너지 예측 이력 저장 실패: " + exception.Message);
            }
            catch
            {
                // 예측 계산 자체는 DB 기록 실패로 중단하지 않는다.
            }
        }
    }

    /// <summary>
    /// One stored forecast row; property names must match the table's columns because rows are read
    /// with SqlQuery. PredictedValue is null when there were no usable samples. ActualValue,
    /// SavingsValue, AccuracyRate and ValidatedTime stay null until a finite actual value is
    /// supplied.
    /// </summary>
    internal sealed class EnergyPredictionResult
    {
        public Guid PredictionId { get; set; }
        public Guid BuildingId { get; set; }
        public string EnergyType { get; set; }
        public string PeriodType { get; set; }
        public DateTime TargetFrom { get; set; }
        public DateTime TargetTo { get; set; }
        public double? PredictedValue { get; set; }
        public double? ActualValue { get; set; }
        public double? TargetValue { get; set; }
        public double? SavingsValue { get; set; }
        public double? AccuracyRate { get; set; }
        public string ModelName { get; set; }
        public string ModelVersion { get; set; }
        public int SampleCount { get; set; }
        public DateTime? TrainingStart { get; set; }
        public DateTime? TrainingEnd { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime? ValidatedTime { get; set; }
    }

    /// <summary>
    /// One past period's consumption; the time is used only for ordering and labels, and a null
    /// value is dropped by Predict and Build.
    /// </summary>
    internal sealed class EnergyPredictionSample
    {
        public EnergyPredictionSample(DateTime time, double? value)
        {
            Time = time;
            Value = value;
        }

        public DateTime Time { get; }
        public double? Value { get; }
    }

    internal static class EnergyPredictionService
    {
        /// <summary>
        /// Stored with each forecast; changing it makes SaveAndValidate overwrite the forecast of
        /// every existing row it next touches.
        /// </summary>
        public const string ModelVersion = "1.1";

        /// <summary>
        /// Fits a least-squares line through the usable values against their position after sorting
        /// by time (0, 1, 2, ...), ignoring gaps between the times, and evaluates it at the next
        /// position. Example: values 10, 12, 14 give xMean 1, yMean 12, numerator 4, denominator 2,
        /// slope 2 and intercept 10, so the forecast is 10 + 2 × 3 = 16.
        /// </summary>
        public static EnergyPredictionResult Predict(IEnumerable<EnergyPredictionSample> samples)
        {
            // Null, NaN, infinite and negative values are dropped before indexing, so x counts
            // only the samples that are kept.
            List<EnergyPredictionSample> usable = samples
                .Where(w => w.Value.HasValue && !double.IsNaN(w.Value.Value)
                         && !double.IsInfinity(w.Value.Value) && w.Value.Value >= 0)
                .OrderBy(o => o.Time)
                .ToList();

            EnergyPredictionResult result = new EnergyPredictionResult
            {
                ModelVersion = ModelVersion,
                SampleCount = usable.Count,
                TrainingStart = usable.Count > 0 ? usable.First().Time : (DateTime?)null,
                TrainingEnd = usable.Count > 0 ? usable.Last().Time : (DateTime?)null
            };
            // With no samples the forecast stays null, which later leaves savings and accuracy
            // null as well.
            if (usable.Count == 0)
            {
                result.ModelName = "학습 데이터 없음";
                return result;
            }

            // A single sample cannot define a slope, so its value is used as the forecast
            // directly.
            if (usable.Count == 1)
            {
                result.ModelName = "단일 이력 기준";
                result.PredictedValue = usable[0].Value.Value;
                return result;
            }

            double xMean = (usable.Count - 1) / 2.0;
            double yMean = usable.Average(a => a.Value.Value);
            double numerator = 0.0;
            double denominator = 0.0;
            for (int index = 0; index < usable.Count; index++)
            {
                double x = index - xMean;
                numerator += x * (usable[index].Value.Value - yMean);
                denominator += x * x;
            }

            double slope = denominator == 0.0 ? 0.0 : numerator / denominator;
            double intercept = yMean - slope * xMean;
            result.ModelName = "동일기간 선형회귀";
            // Evaluated at x = Count, one step past the last sample. A falling trend that ends
            // below zero is clamped to 0: values 10 and 4 give slope -6, intercept 10 and raw
            // value -2, which is stored as 0.
            result.PredictedValue = Math.Max(0.0, intercept + slope * usable.Count);
            return result;
        }

        /// <summary>
        /// Overwrites every validation field on each call. Non-finite actual or target values
        /// become null. Savings is predicted minus actual, so it is positive when less was used
        /// than forecast. The validation time is stamped only when an actual value exists. Example:
        /// predicted 100 and actual 90 give savings 10 and accuracy 90.
        /// </summary>
        public static void Validate(EnergyPredictionResult result, double? actualValue, double? targetValue)
        {
            result.ActualValue = IsFinite(actualValue) ? actualValue : null;
            result.TargetValue = IsFinite(targetValue) ? targetValue : null;
            result.SavingsValue = result.PredictedValue.HasValue && result.ActualValue.HasValue
                ? result.PredictedValue.Value - result.ActualValue.Value
                : (double?)null;
            result.AccuracyRate = GetAccuracyRate(result.PredictedValue, result.ActualValue);
            result.ValidatedTime = result.ActualValue.HasValue ? DateTime.Now : (DateTime?)null;
        }

        private static bool IsFinite(double? value)
        {
            return value.HasValue && !double.IsNaN(value.Value) && !double.IsInfinity(value.Value);
        }

        /// <summary>
        /// Accuracy is 100 minus the percentage error relative to the forecast, floored at 0:
        /// predicted 100 and actual 250 give an error of 150 and accuracy 0. A zero forecast has no
        /// relative error, so it scores 100 only when the actual value is also zero, and null
        /// otherwise.
        /// </summary>
        private static double? GetAccuracyRate(double? predictedValue, double? actualValue)
        {
            if (!IsFinite(predictedValue) || !IsFinite(actualValue))
                return null;
            if (Math.Abs(predictedValue.Value) < double.Epsilon)
                return Math.Abs(actualValue.Value) < double.Epsilon ? 100.0 : (double?)null;

            double errorRate = Math.Abs(actualValue.Value - predictedValue.Value) / Math.Abs(predictedValue.Value) * 100.0;
            return Math.Max(0.0, 100.0 - errorRate);
        }
    }

    internal static class EnergyPredictionExplanationBuilder
    {
        /// <summary>
        /// The final forecast printed is result.PredictedValue; the recomputed, clamped value is
        /// used only when the result holds none.
        /// </summary>
        public static string Build(IEnumerable<EnergyPredictionSample> samples, EnergyPredictionResult result,
                                   SearchPeriod period, string unit)
        {
            // Uses the same filter and ordering as Predict, so each x printed here is the x used
            // for the stored forecast.
            List<EnergyPredictionSample> usable = samples
                .Where(s => IsValid(s.Value))
                .OrderBy(s => s.Time)
                .ToList();

            StringBuilder text = new StringBuilder();
            text.AppendLine("학습 표본 상세");
            if (usable.Count == 0)
            {
                text.AppendLine("- 사용할 수 있는 과거 소비량이 없습니다.");
                return text.ToString();
            }

            for (int index = 0; index < usable.Count; index++)
            {
                text.AppendLine(string.Format("- x={0}: {1} = {2:N3} {3}",
                                              index, FormatTime(usable[index].Time, period), usable[index].Value.Value, unit));
            }

            text.AppendLine();
            text.AppendLine("선형회귀 계산");
            if (usable.Count == 1)
            {
                text.AppendLine(string.Format("유효 표본이 1개이므로 예측값 = {0:N3} {1}", usable[0].Value.Value, unit));
            }
            else
            {
                // Recomputed because the result holds only the final value, not the slope and
                // intercept.
                Regression regression = CalculateRegression(usable);
                double raw = regression.Intercept + regression.Slope * usable.Count;
                double corrected = Math.Max(0.0, raw);
                // The sign is printed separately and the slope as its absolute value, so a
                // negative slope reads "- b × x" rather than "+ -b × x".
                text.AppendLine(string.Format("회귀식: y = {0:N6} {1} {2:N6} × x",
                                              regression.Intercept, regression.Slope < 0 ? "-" : "+", Math.Abs(regression.Slope)));
                text.AppendLine(string.Format("다음 시점 x={0} 대입: {1:N6} {2} {3:N6} × {0}",
                                              usable.Count, regression.Intercept, regression.Slope < 0 ? "-" : "+",
                                              Math.Abs(regression.Slope)));
                text.AppendLine(string.Format("계산값: {0:N3} {1}", raw, unit));
                if (raw < 0)
                    text.AppendLine("음수 결과는 0으로 보정합니다.");
                text.AppendLine(string.Format("최종 예측값: {0:N3} {1}", result.PredictedValue.GetValueOrDefault(corrected), unit));
            }

            AppendValidation(text, result, unit);
            return text.ToString();
        }

        private static void AppendValidation(StringBuilder text, EnergyPredictionResult result, string unit)
        {
            text.AppendLine();
            text.AppendLine("실제값 비교");
            // Without an actual value, Validate leaves savings and accuracy null, so the
            // comparison ends here.
            if (!result.ActualValue.HasValue)
            {
                text.AppendLine("- 조회 기간의 실제 소비량이 확정되지 않아 정확도를 계산하지 않습니다.");
                return;
            }

            text.AppendLine(string.Format("실제 소비량: {0:N3} {1}", result.ActualValue.Value, unit));
            if (result.SavingsValue.HasValue)
            {
                text.AppendLine(string.Format("예상 대비 절감량: {0:N3} - {1:N3} = {2:N3} {3}",
                                              result.PredictedValue, result.ActualValue, result.SavingsValue, unit));
            }
            if (result.AccuracyRate.HasValue && result.PredictedValue.HasValue)
            {
                // Rebuilds the unclamped accuracy so the text can show it beside the stored,
                // floored value, for example -50.0% → 0.0%. For a zero forecast the stored rate is
                // reused, since there is no relative error to compute.
                double raw = Math.Abs(result.PredictedValue.Value) < double.Epsilon
                    ? result.AccuracyRate.Value
                    : 100.0 - Math.Abs(result.ActualValue.Value - result.PredictedValue.Value) / Math.Abs(result.PredictedValue.Value) * 100.0;
                text.AppendLine(string.Format("정확도: max(0, 100 - |{0:N3} - {1:N3}| / |{1:N3}| × 100)",
                                              result.ActualValue.Value, result.PredictedValue.Value));
                text.AppendLine(string.Format("정확도 계산값: {0:N1}% → 최종 {1:N1}%", raw, result.AccuracyRate.Value));
            }
            else
            {
                text.AppendLine("정확도: 산출할 수 없습니다.");
            }
        }

        /// <summary>
        /// Must stay identical to the arithmetic in Predict for the printed formula to reproduce
        /// the stored forecast.
        /// </summary>
        private static Regression CalculateRegression(IReadOnlyList<EnergyPredictionSample> samples)
        {
            double xMean = (samples.Count - 1) / 2.0;
            double yMean = samples.Average(s => s.Value.Value);
            double numerator = 0.0;
            double denominator = 0.0;
            for (int index = 0; index < samples.Count; index++)
            {
                double x = index - xMean;
                numerator += x * (samples[index].Value.Value - yMean);
                denominator += x * x;
            }

            double slope = denominator == 0.0 ? 0.0 : numerator / denominator;
            return new Regression { Slope = slope, Intercept = yMean - slope * xMean };
        }

        /// <summary>
        /// Monthly and yearly samples are labelled by month or by year; every other period shows
        /// the full date.
        /// </summary>
        private static string FormatTime(DateTime time, SearchPeriod period)
        {
            if (period == SearchPeriod.Monthly) return time.ToString("yyyy년 MM월");
            if (period == SearchPeriod.Yearly) return time.ToString("yyyy년");
            return time.ToString("yyyy-MM-dd");
        }

        private static bool IsValid(double? value)
        {
            return value.HasValue && !double.IsNaN(value.Value)
                && !double.IsInfinity(value.Value) && value.Value >= 0;
        }

        private sealed class Regression
        {
            public double Intercept { get; set; }
            public double Slope { get; set; }
        }
    }
}
