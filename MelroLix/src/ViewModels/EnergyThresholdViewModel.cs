/*
 * Loads and maintains monthly energy-use upper limits, keyed by building, energy source, target
 * year and target month. The constructor reads one building's limits for a single month. Each
 * method that changes data opens its own short-lived EF context, finds the row by that four-part
 * key and saves. It reports the outcome as an ActionResult instead of throwing, so callers check
 * State and Message, and database exceptions come back as ActionState.Other with the exception
 * text.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class EnergyThresholdViewModel
    {
        /// <summary>
        /// Holds every energy source's limit for the building and month passed to the constructor,
        /// oldest first by CreateTime. It is a snapshot that Add, Edit and Remove do not refresh.
        /// </summary>
        public List<EnergyThreshold> EnergyThresholds { get; }

        /// <summary>
        /// Fetched anew from Core on each access, so repeated reads issue repeated queries.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        public EnergyThresholdViewModel(Guid buildingId, int year, int month)
        {
            EnergyThresholds = new List<EnergyThreshold>();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // ToList materializes the list before the context is disposed, so the entities can
                // still be read after the using block ends.
                EnergyThresholds = db.EnergyThreshold
                                    .Where(w => w.BuildingId == buildingId)
                                    .Where(w => w.TargetYear == year)
                                    .Where(w => w.TargetMonth == month)
                                    .OrderBy(o => o.CreateTime)
                                    .ToList();
            }
        }

        public ActionResult Add(EnergyThreshold threshold)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // A threshold is unique per building, energy source, year and month. A second
                    // limit for the same building and source in the same month is refused even if
                    // its UpperLimit differs.
                    var exist = db.EnergyThreshold.Where(w => w.BuildingId == threshold.BuildingId)
                                                  .Where(w => w.EnergySourceId == threshold.EnergySourceId)
                                                  .Where(w => w.TargetYear == threshold.TargetYear)
                                                  .Where(w => w.TargetMonth == threshold.TargetMonth)
                                                  .Any();
                    if (!exist)
                    {
                        // The entity produced by NewThreshold is what gets stored, not the object
                        // passed in.
                        db.EnergyThreshold.Add(threshold.NewThreshold());
                        db.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;

                        // Builds the message from the shared already-exists text, followed by the
                        // quoted building name, the target year and month text, and the energy
                        // source name.
                        var message = new System.Text.StringBuilder();
                        message.Append(Translation.ItemAlreadyMessage + " ");
                        message.Append("'" + threshold.BuildingName + "'의 ");
                        message.Append("'" + threshold.TargetYearText + " " + threshold.TargetMonthText + "'의 ");
                        message.Append("'" + threshold.EnergySourceName + "'");

                        result.Message = message.ToString();
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            // Left as constructed when the insert succeeds; only the duplicate and exception paths
            // set State and Message.
            return result;
        }

        public ActionResult Edit(EnergyThreshold threshold)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row matches the key; that exception
                    // lands in the catch below and is reported as ActionState.Other.
                    var entity = db.EnergyThreshold.Where(w => w.BuildingId == threshold.BuildingId)
                                                    .Where(w => w.EnergySourceId == threshold.EnergySourceId)
                                                    .Where(w => w.TargetYear == threshold.TargetYear)
                                                    .Where(w => w.TargetMonth == threshold.TargetMonth)
                                                    .SingleOrDefault();
                    if (entity != null)
                    {
                        // Only the limit value changes, because the key fields are used to find
                        // the row. Moving a threshold to another month therefore means Remove
                        // followed by Add.
                        entity.UpperLimit = threshold.UpperLimit;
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
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the row that matches the threshold's building, source, year and month; the rest
        /// of the passed object is ignored.
        /// </summary>
        public ActionResult Remove(EnergyThreshold threshold)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = db.EnergyThreshold.Where(w => w.BuildingId == threshold.BuildingId)
                                                    .Where(w => w.EnergySourceId == threshold.EnergySourceId)
                                                    .Where(w => w.TargetYear == threshold.TargetYear)
                                                    .Where(w => w.TargetMonth == threshold.TargetMonth)
                                                    .SingleOrDefault();
                    if(entity != null)
                    {
                        db.EnergyThreshold.Remove(entity);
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
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Performs the same deletion as the other overload, for callers that hold the key values
        /// rather than an EnergyThreshold.
        /// </summary>
        public ActionResult Remove(Guid buildingId, Energy energy, int year, int month)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The Energy enum is cast to its integer value to compare it against the
                    // stored EnergySourceId.
                    var entity = db.EnergyThreshold.Where(w => w.BuildingId == buildingId)
                                                    .Where(w => w.EnergySourceId == (int)energy)
                                                    .Where(w => w.TargetYear == year)
                                                    .Where(w => w.TargetMonth == month)
                                                    .SingleOrDefault();
                    if (entity != null)
                    {
                        db.EnergyThreshold.Remove(entity);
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
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }
    }
}
