/*
 * Loads and maintains district heating rates, which are stored per heat meter and billing year.
 * The constructor reads one building's rates for a year into a list once. Add, Edit and both
 * Remove overloads each open their own short-lived context and save at once, so they never refresh
 * that list. Every write finds its row by the pair of billing year and meter id, and Add keeps
 * that pair unique. No exception leaves a write method: each returns an ActionResult whose State
 * and Message report a duplicate, a missing row or a caught error.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class DistrictHeatingPriceViewModel
    {
        public List<DistrictHeatingPrice> DistrictHeatingPrices { get; }

        public DistrictHeatingPriceViewModel(Guid buildingId, int year)
        {
            // The query below replaces this list; if the query throws, the exception leaves the
            // constructor.
            DistrictHeatingPrices = new List<DistrictHeatingPrice>();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                // Rows are tied to the building through each meter's BuildingId, so a rate whose
                // meter belongs to another building is left out even when the year matches.
                DistrictHeatingPrices = entities.DistrictHeatingPrice
                    .Where(w => w.Calorimeter.BuildingId == buildingId)
                    .Where(w => w.BillingYear == year)
                    .OrderBy(o => new { o.BillingYear, o.CreateTime })
                    .ToList();
            }
        }

        public ActionResult Add(DistrictHeatingPrice price)
        {
            // A new ActionResult counts as success; only the duplicate branch and the exception
            // branch below change its State.
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The year and meter pair is the key for every write here; for example, a
                    // second rate for the same meter and year is refused with AlreadyExist rather
                    // than inserted.
                    if (!entities.DistrictHeatingPrice.Where(w => w.BillingYear == price.BillingYear).Where(w => w.CalorimeterId == price.CalorimeterId).Any())
                    {
                        entities.DistrictHeatingPrice.Add(price.NewDistrictHeatingPrice());
                        entities.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;
                        result.Message = $"{Translation.ItemAlreadyMessage} '{price.BillingYear} - {price.CalorimeterName}'";
                    }
                }
                catch (Exception ex)
                {
                    // Database errors, including a failed SaveChanges, are returned as State Other
                    // with the exception's message instead of being rethrown.
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Edit(DistrictHeatingPrice price)
        {
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row shares the pair, and the catch
                    // turns that into State Other.
                    var entity = entities.DistrictHeatingPrice.Where(w => w.BillingYear == price.BillingYear).Where(w => w.CalorimeterId == price.CalorimeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        // Only the two rates change; year and meter form the lookup key, so an
                        // edit cannot move a rate to another year or meter.
                        entity.SummerRate = price.SummerRate;
                        entity.OtherRate = price.OtherRate;
                        entities.SaveChanges();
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

        public ActionResult Remove(DistrictHeatingPrice price)
        {
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Only the key fields of the passed price are used, so this behaves like the
                    // overload that takes a year and a meter id.
                    var entity = entities.DistrictHeatingPrice.Where(w => w.BillingYear == price.BillingYear).Where(w => w.CalorimeterId == price.CalorimeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        entities.DistrictHeatingPrice.Remove(entity);
                        entities.SaveChanges();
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

        public ActionResult Remove(int year, Guid calorimeterId)
        {
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // A missing row gives EntityNotFound rather than an exception, so a second
                    // removal of the same pair reports not found.
                    var entity = entities.DistrictHeatingPrice.Where(w => w.BillingYear == year).Where(w => w.CalorimeterId == calorimeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        entities.DistrictHeatingPrice.Remove(entity);
                        entities.SaveChanges();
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
