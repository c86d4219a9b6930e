/*
 * Manages the yearly gas rates of a building's gas meters, one row per billing year and gas meter.
 * That pair is the key every method uses. Add refuses a second row for it, Edit and Remove look
 * the row up by it rather than by a row id, and the constructor lists the rows for one building
 * and year through each price's gas meter. Each call uses its own BemsEntities context and reports
 * the outcome in an ActionResult, with exceptions returned as ActionState.Other and their message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class GasPriceViewModel
    {
        public List<GasPrice> GasPrices { get; }

        public GasPriceViewModel(Guid buildingId, int year)
        {
            GasPrices = new List<GasPrice>();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                // Filters on the building of the linked GasMeter, so prices for meters in other
                // buildings are left out.
                GasPrices = e.GasPrice
                    .Where(w => w.GasMeter.BuildingId == buildingId)
                    .Where(w => w.BillingYear == year)
                    .OrderBy(o => new { o.BillingYear, o.CreateTime }).ToList();
            }
        }

        public ActionResult Add(GasPrice gasPrice)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Existence is checked in the same context just before the insert. A pair
                    // already in use gives AlreadyExist, with the year and meter name in the
                    // message.
                    if (!e.GasPrice.Where(w => w.BillingYear == gasPrice.BillingYear)
                        .Where(w => w.GasMeterId == gasPrice.GasMeterId).Any())
                    {
                        // Inserts the object from NewGasPrice(), not the passed one.
                        e.GasPrice.Add(gasPrice.NewGasPrice());
                        e.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.AlreadyExist;
                        result.Message = ($"{Translation.ItemAlreadyMessage} '{gasPrice.BillingYear} - {gasPrice.GasMeterName}'");
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the meter view models, exceptions here are only returned, not passed
                    // to ViewModelExceptionHelper.
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Edit(GasPrice gasPrice)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Because the row is found by year and meter, Edit cannot move a price to
                    // another year or meter. Only the correction factor and the four rates are
                    // overwritten. More than one matching row makes SingleOrDefault throw, which
                    // ends as ActionState.Other.
                    var entity = e.GasPrice.Where(w => w.BillingYear == gasPrice.BillingYear)
                        .Where(w => w.GasMeterId == gasPrice.GasMeterId).SingleOrDefault();

                    if (entity != null)
                    {
                        entity.VolumeCorrectionFactor = gasPrice.VolumeCorrectionFactor;
                        entity.SummerRate = gasPrice.SummerRate;
                        entity.OtherRate = gasPrice.OtherRate;
                        entity.WinterRate = gasPrice.WinterRate;
                        entity.BatchRate = gasPrice.BatchRate;

                        e.SaveChanges();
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

        public ActionResult Remove(GasPrice gasPrice)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = e.GasPrice.Where(w => w.BillingYear == gasPrice.BillingYear)
                        .Where(w => w.GasMeterId == gasPrice.GasMeterId).SingleOrDefault();

                    if (entity != null)
                    {
                        // This is a hard delete, unlike meters, which are only disabled.
                        // Afterwards the year and meter pair is free for Add again.
                        e.GasPrice.Remove(entity);
                        e.SaveChanges();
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
        /// The same removal keyed directly by year and meter id, for callers that have no GasPrice
        /// object.
        /// </summary>
        public ActionResult Remove(int year, Guid gasMeterId)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = e.GasPrice.Where(w => w.BillingYear == year)
                        .Where(w => w.GasMeterId == gasMeterId).SingleOrDefault();

                    if (entity != null)
                    {
                        e.GasPrice.Remove(entity);
                        e.SaveChanges();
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
