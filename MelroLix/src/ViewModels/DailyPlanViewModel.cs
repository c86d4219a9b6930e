/*
 * Loads and changes a building's daily reduction plans. The constructor reads one calendar month
 * of plans for a building into Plans, ordered by creation time. Add, Edit and the two Remove
 * overloads each open their own BemsEntities context. Each finds a plan by building, energy source
 * and target date, makes the change and saves it, reporting the outcome through an ActionResult
 * instead of throwing. These calls don't refresh Plans, so reloading means creating a new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class DailyPlanViewModel
    {
        #region 속성 정의
        public List<DailyPlan> Plans { get; }
        public static List<Building> Buildings => Core.GetBuildings(true);
        #endregion

        #region 생성자 정의
        /// <summary>
        /// 일간 계획 뷰모델 클래스 생성자
        /// </summary>
        public DailyPlanViewModel(Guid buildingId, int year, int month)
        {
            Plans = new List<DailyPlan>();

            // The month window is half-open: from day 1 of the month up to, but not including, day
            // 1 of the next month, so plans at any time on the last day are included. AddMonths
            // rolls month 12 over to January of the next year. A month outside 1 to 12 makes the
            // DateTime constructor throw.
            DateTime startDate = new DateTime(year, month, 1);
            DateTime endDate = startDate.AddMonths(1);

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Chained Where calls combine with AND. The result is ordered by CreateTime, not
                // TargetDate, and is read into a list with ToList before the context is disposed.
                Plans = context.DailyPlan.Where(w => w.BuildingId == buildingId)
                                         .Where(w => w.TargetDate >= startDate)
                                         .Where(w => w.TargetDate < endDate)
                                         .OrderBy(o => o.CreateTime)
                                         .ToList();
            }
        }
        #endregion

        #region 추가, 수정 및 삭제
        /// <summary>
        /// 일간 계획을 추가하는 작업을 처리합니다.
        /// </summary>
        /// <param name="plan">DailyPlan 개체</param>
        public ActionResult Add(DailyPlan plan)
        {
            ActionResult actionResult = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // A plan's identity is its building, energy source and target date together,
                    // and an existing match blocks the insert. TargetDate is compared by exact
                    // equality, including any time part.
                    if (context.DailyPlan.Where(w => w.BuildingId == plan.BuildingId)
                                             .Where(w => w.EnergySourceId == plan.EnergySourceId)
                                             .Where(w => w.TargetDate == plan.TargetDate)
                                             .Any() == false)
                    {
                        // Inserts the object NewPlan returns, not plan itself, so plan is not
                        // attached to this context.
                        context.DailyPlan.Add(plan.NewPlan());
                        context.SaveChanges();
                    }
                    else
                    {
                        actionResult.State = ActionState.AlreadyExist;
                        // Reads plan.Building, so that navigation property has to be set on the
                        // passed plan. If it is null, the exception is caught below and reported
                        // as Other.
                        actionResult.Message = Translation.ItemAlreadyMessage + " '" + plan.Building.BuildingName + "'의 '" + plan.TargetDateText + "'";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, whether from the query, SaveChanges or building the message,
                    // becomes State Other with the exception's message; nothing is rethrown.
                    actionResult.State = ActionState.Other;
                    actionResult.Message = ex.Message;
                }
            }

            return actionResult;
        }

        /// <summary>
        /// 일간 계획을 수정하는 작업을 처리합니다.
        /// </summary>
        /// <param name="plan">DailyPlan 개체</param>
        public ActionResult Edit(DailyPlan plan)
        {
            ActionResult actionResult = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws when more than one row matches the key, and the catch
                    // reports that as Other.
                    DailyPlan item = context.DailyPlan.Where(w => w.BuildingId == plan.BuildingId)
                                                      .Where(w => w.EnergySourceId == plan.EnergySourceId)
                                                      .Where(w => w.TargetDate == plan.TargetDate)
                                                      .SingleOrDefault();

                    if (item != null)
                    {
                        // Only ReductionTarget is copied from plan. Every other column keeps its
                        // stored value, and the key fields can't be changed through Edit.
                        item.ReductionTarget = plan.ReductionTarget;

                        context.SaveChanges();
                    }
                    else
                    {
                        actionResult.State = ActionState.EntityNotFound;
                        actionResult.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    actionResult.State = ActionState.Other;
                    actionResult.Message = ex.Message;
                }
            }

            return actionResult;
        }

        /// <summary>
        /// 일간 계획을 삭제하는 작업을 처리합니다.
        /// </summary>
        /// <param name="plan">DailyPlan 개체</param>
        public ActionResult Remove(DailyPlan plan)
        {
            ActionResult actionResult = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Only plan's key fields are used to find the row; the rest of plan is
                    // ignored.
                    DailyPlan item = context.DailyPlan.Where(w => w.BuildingId == plan.BuildingId)
                                                      .Where(w => w.EnergySourceId == plan.EnergySourceId)
                                                      .Where(w => w.TargetDate == plan.TargetDate)
                                                      .SingleOrDefault();

                    if (item != null)
                    {
                        context.DailyPlan.Remove(item);
                        context.SaveChanges();
                    }
                    else
                    {
                        actionResult.State = ActionState.EntityNotFound;
                        actionResult.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    actionResult.State = ActionState.Other;
                    actionResult.Message = ex.Message;
                }
            }

            return actionResult;
        }

        /// <summary>
        /// 일간 계획을 삭제하는 작업을 처리합니다.
        /// </summary>
        /// <param name="buildingId">건물 ID</param>
        /// <param name="energy">에너지 원</param>
        /// <param name="date">계획 일자</param>
        public ActionResult Remove(Guid buildingId, Energy energy, DateTime date)
        {
            ActionResult actionResult = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The enum is cast to int to match EnergySourceId, so Energy values have to
                    // share their numbering with the stored ids.
                    DailyPlan item = context.DailyPlan.Where(w => w.BuildingId == buildingId)
                                                      .Where(w => w.EnergySourceId == (int)energy)
                                                      .Where(w => w.TargetDate == date)
                                                      .SingleOrDefault();

                    if (item != null)
                    {
                        context.DailyPlan.Remove(item);
                        context.SaveChanges();
                    }
                    else
                    {
                        actionResult.State = ActionState.EntityNotFound;
                        actionResult.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    actionResult.State = ActionState.Other;
                    actionResult.Message = ex.Message;
                }
            }

            return actionResult;
        }
        #endregion
    }
}
