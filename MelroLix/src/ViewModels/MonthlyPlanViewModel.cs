/*
 * Loads and maintains monthly reduction targets for one building and year. A plan is identified by
 * four values: building, energy source, target year and target month. Add, Edit and both Remove
 * overloads find rows by that combination, not by a row id. Each method uses its own context and
 * returns an ActionResult whose State and Message are set only on failure. Exceptions become
 * ActionState.Other carrying the exception text and, unlike in the indoor unit and meter group
 * view models, are not passed to ViewModelExceptionHelper. Removal deletes the row outright.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class MonthlyPlanViewModel
    {
        public List<MonthlyPlan> Plans { get; }
        /// <summary>
        /// Each access calls Core again, so every read gets a fresh list.
        /// </summary>
        public static List<Building> Buildings => Core.GetBuildings(true);

        public MonthlyPlanViewModel(Guid buildingId, int year)
        {
            Plans = new List<MonthlyPlan>();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                // All energy sources for the building and year come back together, ordered by
                // creation time rather than by month.
                Plans = ctx.MonthlyPlan
                    .Where(w => w.BuildingId == buildingId)
                    .Where(w => w.TargetYear == year)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(MonthlyPlan plan)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The duplicate check uses the four-part key: a second plan with the same
                    // building, energy source, year and month is refused. The same month for
                    // another energy source is accepted.
                    var exists = ctx.MonthlyPlan
                        .Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .Where(w => w.TargetMonth == plan.TargetMonth)
                        .Any();
                    if (!exists)
                    {
                        ctx.MonthlyPlan.Add(plan.NewPlan());
                        ctx.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;
                        // The message reads plan.Building.BuildingName, so the passed plan needs
                        // its Building set for this branch. If Building is null, the exception is
                        // caught and the result is ActionState.Other instead of AlreadyExist.
                        result.Message = $"{Translation.ItemAlreadyMessage} '{plan.Building.BuildingName}'의 '{plan.TargetYearText} {plan.TargetMonthText}'";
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

        public ActionResult Edit(MonthlyPlan plan)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The key fields only select the row, and ReductionTarget is the only value
                    // written, so Edit cannot move a plan to another month or energy source.
                    // SingleOrDefault throws if the key matches several rows, which gives
                    // ActionState.Other.
                    var entity = ctx.MonthlyPlan
                        .Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .Where(w => w.TargetMonth == plan.TargetMonth)
                        .SingleOrDefault();
                    if (entity != null)
                    {
                        entity.ReductionTarget = plan.ReductionTarget;
                        ctx.SaveChanges();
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

        public ActionResult Remove(MonthlyPlan plan)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = ctx.MonthlyPlan
                        .Where(w => w.BuildingId == plan.BuildingId)
                        .Where(w => w.EnergySourceId == plan.EnergySourceId)
                        .Where(w => w.TargetYear == plan.TargetYear)
                        .Where(w => w.TargetMonth == plan.TargetMonth)
                        .SingleOrDefault();
                    if (entity != null)
                    {
                        // Plans are deleted rather than disabled, so a later Add for the same key
                        // succeeds.
                        ctx.MonthlyPlan.Remove(entity);
                        ctx.SaveChanges();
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
        /// Same as Remove(MonthlyPlan) but takes the key parts directly. The energy value is cast
        /// to int and compared with EnergySourceId, so the enum's numeric values must match the
        /// stored ids.
        /// </summary>
        public ActionResult Remove(Guid buildingId, Energy energy, int year, int month)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = ctx.MonthlyPlan
                        .Where(w => w.BuildingId == buildingId)
                        .Where(w => w.EnergySourceId == (int)energy)
                        .Where(w => w.TargetYear == year)
                        .Where(w => w.TargetMonth == month)
                        .SingleOrDefault();
                    if (entity != null)
                    {
                        ctx.MonthlyPlan.Remove(entity);
                        ctx.SaveChanges();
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
