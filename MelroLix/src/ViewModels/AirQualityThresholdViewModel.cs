/*
 * Keeps one set of air quality limits per meter per target year. The pair of AirQualityMeterId and
 * TargetYear is the key for every lookup. The constructor loads the rows for one meter and year,
 * and Add refuses a second row for the same pair. Edit and both Remove overloads find the row by
 * that pair rather than by a row id, and removal deletes it outright. Errors become ActionResult
 * messages without being reported elsewhere, and the static helpers supply building and meter
 * lists for selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class AirQualityThresholdViewModel
    {
        public List<AirQualityThreshold> AirQualityThresholds { get; }

        /// <summary>
        /// Each read of this property calls Core.GetBuildings again; nothing is cached.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        public AirQualityThresholdViewModel(Guid meterId, int year)
        {
            AirQualityThresholds = new List<AirQualityThreshold>();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // Because Add enforces the meter-and-year key, this list normally holds zero or
                // one row, ordered by CreateTime.
                AirQualityThresholds = (from w in context.AirQualityThreshold
                                     where w.AirQualityMeterId == meterId && w.TargetYear == year
                                     orderby w.CreateTime
                                     select w).ToList();
            }
        }

        public ActionResult Add(AirQualityThreshold threshold)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The duplicate test looks only at meter and year, so limits for another year
                    // of the same meter are accepted.
                    if (!context.AirQualityThreshold.Where(w => w.AirQualityMeterId == threshold.AirQualityMeterId && w.TargetYear == threshold.TargetYear).Any())
                    {
                        // The object returned by NewThreshold is the one inserted.
                        context.AirQualityThreshold.Add(threshold.NewThreshold());
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;

                        // The message is Translation.ItemAlreadyMessage followed by the quoted
                        // building name, meter name and TargetYearText. All three come from the
                        // passed threshold, not from the stored row.
                        var sb = new System.Text.StringBuilder();
                        sb.Append(Translation.ItemAlreadyMessage + " ");
                        sb.Append("'" + threshold.BuildingName + "'의 ");
                        sb.Append("'" + threshold.AirQualityMeterName + "'의 ");
                        sb.Append("'" + threshold.TargetYearText + "'");

                        result.Message = sb.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the meter view models, this class does not pass exceptions to
                    // ViewModelExceptionHelper; only the message reaches the caller.
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Edit(AirQualityThreshold threshold)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Because the row is found by meter and year, Edit cannot move limits to
                    // another meter or year. Changing either value on the passed object makes the
                    // call target a different row or none.
                    var entity = context.AirQualityThreshold.Where(w => w.AirQualityMeterId == threshold.AirQualityMeterId && w.TargetYear == threshold.TargetYear).SingleOrDefault();
                    if (entity != null)
                    {
                        // Every limit value is overwritten from the passed object; the meter id,
                        // year and CreateTime stay as stored.
                        entity.TemperatureUpperLimit = threshold.TemperatureUpperLimit;
                        entity.TemperatureLowerLimit = threshold.TemperatureLowerLimit;
                        entity.HumidityUpperLimit = threshold.HumidityUpperLimit;
                        entity.HumidityLowerLimit = threshold.HumidityLowerLimit;
                        entity.CarbonDioxideUpperLimit = threshold.CarbonDioxideUpperLimit;
                        entity.FineDustGoodLimit = threshold.FineDustGoodLimit;
                        entity.FineDustNormalLimit = threshold.FineDustNormalLimit;
                        entity.FineDustBadLimit = threshold.FineDustBadLimit;
                        entity.UltraFineDustGoodLimit = threshold.UltraFineDustGoodLimit;
                        entity.UltraFineDustNormalLimit = threshold.UltraFineDustNormalLimit;
                        entity.UltraFineDustBadLimit = threshold.UltraFineDustBadLimit;
                        entity.HchoUpperLimit = threshold.HchoUpperLimit;
                        entity.TvocUpperLimit = threshold.TvocUpperLimit;
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(AirQualityThreshold threshold)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The row is deleted permanently and matched by meter and year only; the other
                    // values on the passed threshold are ignored.
                    var entity = context.AirQualityThreshold.Where(w => w.AirQualityMeterId == threshold.AirQualityMeterId && w.TargetYear == threshold.TargetYear).SingleOrDefault();
                    if (entity != null)
                    {
                        context.AirQualityThreshold.Remove(entity);
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Performs the same deletion as the overload above, for callers that hold only the meter
        /// id and year.
        /// </summary>
        public ActionResult Remove(Guid meterId, int year)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row shares the pair, and that throw
                    // surfaces as ActionState.Other.
                    var entity = context.AirQualityThreshold.Where(w => w.AirQualityMeterId == meterId && w.TargetYear == year).SingleOrDefault();
                    if (entity != null)
                    {
                        context.AirQualityThreshold.Remove(entity);
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public static List<AirQualityMeter> GetAirQualityMeters(Guid buildingId)
        {
            // The true argument is passed straight to Core.GetAirQualityMeters, the same call
            // AirQualityTrendViewModel makes.
            return Core.GetAirQualityMeters(buildingId, true);
        }
    }
}
