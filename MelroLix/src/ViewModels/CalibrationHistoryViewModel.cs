/*
 * Keeps the list of meter calibration records and adds, edits and deletes single records by their
 * CalibrationId. The constructor filters records by a search word in their remarks, oldest first.
 * Each change opens its own database context, saves at once and reports success or failure through
 * an ActionResult, with exceptions turned into ActionState.Other.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class CalibrationHistoryViewModel
    {
        public List<CalibrationHistory> CalibrationHistories { get; }

        public CalibrationHistoryViewModel(string searchWord = null)
        {
            CalibrationHistories = new List<CalibrationHistory>();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                // When the table holds no rows, the filtered query is skipped and the empty list
                // set above is kept.
                if (bemsEntities.CalibrationHistory.Any())
                    CalibrationHistories = bemsEntities.CalibrationHistory
                    .Where(w => string.IsNullOrEmpty(searchWord) || w.Remarks.Contains(searchWord))
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(CalibrationHistory history)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // No duplicate check is made here: any number of records may be added, each
                    // one built by history.NewCalibrationHistory() rather than taken from the
                    // passed object.
                    var entity = history.NewCalibrationHistory();

                    bemsEntities.CalibrationHistory.Add(entity);
                    bemsEntities.SaveChanges();
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Edit(CalibrationHistory history)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The record is located by CalibrationId alone; if the id is not found,
                    // nothing is saved and EntityNotFound is returned.
                    var entity = bemsEntities.CalibrationHistory.Where(w => w.CalibrationId == history.CalibrationId).SingleOrDefault();

                    if (entity != null)
                    {
                        // Only date, remarks, error rate and manager can change; the record keeps
                        // its id and creation time.
                        entity.CalibrationDate = history.CalibrationDate;
                        entity.Remarks = history.Remarks;
                        entity.ErrorRate = history.ErrorRate;
                        entity.Manager = history.Manager;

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

        public ActionResult Remove(int id)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = bemsEntities.CalibrationHistory.Where(w => w.CalibrationId == id).SingleOrDefault();

                    if (entity != null)
                    {
                        // Unlike buildings, calibration records are deleted outright, so a removed
                        // record cannot be brought back from the table.
                        bemsEntities.CalibrationHistory.Remove(entity);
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
