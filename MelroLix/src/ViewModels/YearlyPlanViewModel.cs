/*
 * Loads and edits the yearly energy reduction targets of one building. The constructor reads every
 * plan of the given building, oldest first. Add, Edit and Remove each open their own short-lived
 * database context, find a plan by building, energy source and target year, save, and report the
 * outcome through an ActionResult instead of throwing. Database errors are caught and returned as
 * ActionState.Other with the exception message, so callers must check State.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class YearlyPlanViewModel
    {
        public List<YearlyPlan> Plans { get; }

        /// <summary>
        /// Calls Core.GetBuildings(true) again on every read, so each access gives a fresh list
        /// rather than a cached one.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        public YearlyPlanViewModel(Guid buildingId)
        {
            Plans = new List<YearlyPlan>();

            // The context is disposed as soon as the query has run, so Plans holds entities no
            // longer tracked by any context; changes made to them are saved only when passed back
            // to Add or Edit.
            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                Plans = bemsEntities.YearlyPlan
                    .Where(w => w.BuildingId == buildingId)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(YearlyPlan plan)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Building, energy source and target year together form the key of a plan; a
                    // second plan with the same three values is refused with AlreadyExist. This is
                    // what lets Edit and Remove rely on SingleOrDefault finding at most one row.
                    if (!bemsEntities.YearlyPlan.Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .Any())
                    {
                        // The result of plan.NewPlan() is what gets added, not the plan argument
                        // itself.
                        bemsEntities.YearlyPlan.Add(plan.NewPlan());
                        bemsEntities.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;
                        // Reads plan.Building, so the caller must pass a plan with its Building
                        // set; the message names that building and the target year text.
                        result.Message = $"{Translation.ItemAlreadyMessage} '{plan.Building.BuildingName}'의 '{plan.TargetYearText}'";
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

        public ActionResult Edit(YearlyPlan plan)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Only ReductionTarget is copied over; the three key values locate the row and
                    // cannot be changed through Edit, so moving a target to another year means
                    // Remove followed by Add. If more than one row matched, SingleOrDefault would
                    // throw and the catch would report Other.
                    var entity = bemsEntities.YearlyPlan.Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .SingleOrDefault();

                    if (entity != null)
                    {
                        entity.ReductionTarget = plan.ReductionTarget;
                        bemsEntities.SaveChanges();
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

        public ActionResult Remove(YearlyPlan plan)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = bemsEntities.YearlyPlan.Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .SingleOrDefault();

                    if (entity != null)
                    {
                        // This is a hard delete: the row leaves the table, unlike buildings, which
                        // BuildingViewModel only disables.
                        bemsEntities.YearlyPlan.Remove(entity);
                        bemsEntities.SaveChanges();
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
        /// Works like the other Remove overload but takes the key values directly; the Energy value
        /// is cast to int to compare with EnergySourceId.
        /// </summary>
        public ActionResult Remove(Guid buildingId, Energy energy, int year)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = bemsEntities.YearlyPlan.Where(w => w.BuildingId == buildingId)
                        .Where(w => w.EnergySourceId == (int)energy)
                        .Where(w => w.TargetYear == year)
                        .SingleOrDefault();

                    if (entity != null)
                    {
                        bemsEntities.YearlyPlan.Remove(entity);
                        bemsEntities.SaveChanges();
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
